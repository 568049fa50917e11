/*
 * Declares attributes that hold settings for records and their fields, either as constructor
 * values or as named properties. None of them has behavior of its own.
 */
using System;

namespace GeneratedCommon.Serialization
{
    // Markers that generated records carry; the fields themselves are registered in each record's
    // static constructor.

    public class SerializeFieldAttribute : Attribute
    {
        /// <summary>
        /// All four properties are optional named arguments; they stay null or false when not set.
        /// </summary>
        public string Name { get; set; }
        public bool NeedsNewObject { get; set; }
        public bool UseNull { get; set; }
        public object Value { get; set; }
    }

    public class MessagePackRequiredAttribute : Attribute
    {
    }

    public class KeyAttribute : Attribute
    {
    }

    public class ArrayConverterAttribute : Attribute
    {
        /// <summary>
        /// Every setting is named and optional. Unset settings are false or null.
        /// </summary>
        public bool UseCount { get; set; }
        public string Prefix { get; set; }
        public string Suffix { get; set; }
        public string Separator { get; set; }
    }

    /// <summary>
    /// A field at its index among the record's fields.
    /// </summary>
    public class AttributeAttribute : Attribute
    {
        /// <summary>
        /// Index can only be given through the constructor. IsOptional and DefaultValue are named
        /// arguments that default to false and null.
        /// </summary>
        public int Index { get; }
        public bool IsOptional { get; set; }
        public object DefaultValue { get; set; }

        public AttributeAttribute(int index)
        {
            Index = index;
        }
    }

    public class ConvertToClassAttribute : Attribute
    {
    }

    public class KnownTypesAttribute : Attribute
    {
        public Type[] Types { get; }

        /// <summary>
        /// Because of params, using the attribute with no types gives an empty array, not null.
        /// </summary>
        public KnownTypesAttribute(params Type[] types)
        {
            Types = types;
        }
    }

    public class MessagePackObjectAttribute : Attribute
    {
    }

    public class JsonNotMappedAttribute : Attribute
    {
    }

    public class DataInfoAttribute : Attribute
    {
        public string Name { get; }

        public DataInfoAttribute(string name)
        {
            Name = name;
        }
    }

    public class DataFieldAttribute : Attribute
    {
        public string Name { get; }
        /// <summary>
        /// The lowercase name is the property's actual name and must be written that way in named
        /// arguments.
        /// </summary>
        public bool nullable { get; set; }

        public DataFieldAttribute(string name)
        {
            Name = name;
        }
    }
}
