using System;

namespace GeneratedCommon.Serialization
{
    /// <summary>
    /// A member that the client serializes as well.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class ClientSerializeAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a class whose serialization code is generated.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public class GeneratedCommonSerializationAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Property)]
    public class ComplexTypeAttribute : Attribute
    {
        public bool IsPolymorph { get; set; }
    }

    /// <summary>
    /// A member serialized as a number.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class NumberTypeAttribute : Attribute
    {
    }

    public enum DiscriminatorField
    {
        NullIfDefault,
    }

    /// <summary>
    /// The integer member that tells a discriminated record's subtype.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class IntDiscriminatorFieldAttribute : Attribute
    {
        public DiscriminatorField Mode { get; }
        public bool DefaultIsNull { get; set; }

        public IntDiscriminatorFieldAttribute(DiscriminatorField mode)
        {
            Mode = mode;
        }
    }
}
