using System;

namespace GeneratedCommon
{
    /// <summary>
    /// Marks a generated record class; its fields are registered with TypeRepository.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public class DataContractAttribute : Attribute
    {
    }

    /// <summary>
    /// A serialized member of a record: its name, order and when it is written.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class DataMemberAttribute : Attribute
    {
        public string Name { get; set; }
        public int Order { get; set; }
        public bool IsRequired { get; set; }
        public bool IsColumn { get; set; }
        public bool AllowArrayExclusiveType { get; set; }
        public SerializationTiming SerializationTiming { get; set; }
    }

    /// <summary>
    /// A member left out of serialization.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class DataMemberIgnoreAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public class SerializableAttribute : Attribute
    {
    }

    public enum SerializationTiming
    {
        Both,
    }

    /// <summary>
    /// A record field by its index, or by its serialized name and whether it is numeric; Key
    /// marks the fields that identify the record.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class RecordFieldAttribute : Attribute
    {
        public string Name { get; set; }
        public int OrderHint { get; set; }
        public bool Key { get; set; }
        public bool IsNumber { get; }

        public RecordFieldAttribute()
        {
        }

        public RecordFieldAttribute(int orderHint)
        {
            OrderHint = orderHint;
        }

        public RecordFieldAttribute(string name, bool isNumber)
        {
            Name = name;
            IsNumber = isNumber;
        }
    }
}
