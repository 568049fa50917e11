/*
 * Declares attributes that only hold values: names, descriptions, indices, an element type and a
 * parent type. Each value is set once through a constructor, except OmittedInDdl, which is a
 * settable named property. None of the classes has behavior of its own.
 */
using System;

namespace GeneratedCommon.Reflection
{
    // Markers that the API generator leaves on generated records.

    public enum ElementType
    {
        /// <summary>
        /// Integer is 0, so it is the default of ApiElementAttribute.Type.
        /// </summary>
        Integer,
        Boolean,
    }

    public class ApiElementAttribute : Attribute
    {
        public string Name { get; }
        public ElementType Type { get; }
        public string Description { get; }

        /// <summary>
        /// With this constructor, Type stays ElementType.Integer and Description stays null.
        /// </summary>
        public ApiElementAttribute(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Chains to the one-argument constructor, so Name is set first and then the other two
        /// values.
        /// </summary>
        public ApiElementAttribute(string name, ElementType type, string description) : this(name)
        {
            Type = type;
            Description = description;
        }
    }

    /// <summary>
    /// Has no members, so only its presence on a target carries meaning; the same holds for the
    /// other empty attributes here.
    /// </summary>
    public class DataKeyAttribute : Attribute
    {
    }

    public class EquatableByValuesAttribute : Attribute
    {
    }

    public class ChildClassAttribute : Attribute
    {
        public Type Parent { get; }

        public ChildClassAttribute(Type parent)
        {
            Parent = parent;
        }
    }

    public class ClientApiAttribute : Attribute
    {
        public string Name { get; }
        public string Description { get; }
        public string Remarks { get; }

        public ClientApiAttribute(string name, string description, string remarks)
        {
            Name = name;
            Description = description;
            Remarks = remarks;
        }
    }

    public class ResponseAttribute : Attribute
    {
        public string Name { get; }

        public ResponseAttribute(string name)
        {
            Name = name;
        }
    }

    /// <summary>
    /// This is the only attribute here that may appear several times on one class. The others have
    /// no AttributeUsage, so they take the .NET default: any target, at most once each, inherited.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class SubTypeAttribute : Attribute
    {
        public string Name { get; }

        public SubTypeAttribute(string name)
        {
            Name = name;
        }
    }

    public class CategoryAttribute : Attribute
    {
        public string Name { get; }

        public CategoryAttribute(string name)
        {
            Name = name;
        }
    }

    public class ReferableAttribute : Attribute
    {
    }

    public class PropertyIndexAttribute : Attribute
    {
        public int Index { get; }
        /// <summary>
        /// Index can only come from the constructor. OmittedInDdl is an optional named argument and
        /// is false unless set.
        /// </summary>
        public bool OmittedInDdl { get; set; }

        public PropertyIndexAttribute(int index)
        {
            Index = index;
        }
    }

    public class ClientMethodAttribute : Attribute
    {
        public string Name { get; }
        public string Description { get; }

        public ClientMethodAttribute(string name, string description)
        {
            Name = name;
            Description = description;
        }
    }

    public class ConstructorIndexAttribute : Attribute
    {
        public int Index { get; }

        public ConstructorIndexAttribute(int index)
        {
            Index = index;
        }
    }

    public class TypeLoaderAttribute : Attribute
    {
    }
}
