using System;

namespace GeneratedCommon.Reflection
{
    /// <summary>
    /// Marks a generated record class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public class RecordAttribute : Attribute
    {
    }

    /// <summary>
    /// A record that is one subtype of a discriminated record: its schema hash, name, namespace
    /// and the release that brought it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ConcreteRecordAttribute : Attribute
    {
        public int Hash { get; }
        public string Name { get; set; }
        public string Namespace { get; set; }
        public string Release { get; set; }

        public ConcreteRecordAttribute(int hash)
        {
            Hash = hash;
        }
    }

    /// <summary>
    /// The discriminator value (an enum member) of a subtype.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class DiscriminatedTypeAttribute : Attribute
    {
        public object Value { get; }

        public DiscriminatedTypeAttribute(object value)
        {
            Value = value;
        }
    }

    public static class AbstractType
    {
        /// <summary>
        /// Marks the property that gives a subtype's discriminator.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)]
        public class DiscriminatorAttribute : Attribute
        {
        }
    }

    /// <summary>
    /// Names a record type of the assembly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class TypeRegistrationAttribute : Attribute
    {
        public Type Type { get; }

        public TypeRegistrationAttribute(Type type)
        {
            Type = type;
        }
    }
}
