using System;

namespace GeneratedCommon.Reflection
{
    /// <summary>
    /// One field of a record: its type, serialized name and accessor index. IsNumber fields go
    /// through IRecordNumberAccessor when the record has one.
    /// </summary>
    public class RecordFieldInfo
    {
        public Type Type { get; }
        public string Name { get; }
        /// <summary>
        /// -1 until the record type gives the field its position among the record's fields.
        /// </summary>
        public int Index { get; internal set; }
        public bool IsNumber { get; }

        /// <summary>
        /// Generated classes name the same values differently: fieldType, fieldName,
        /// serializeIndex and keyIndex stand for type, name and index, and the flags after them
        /// for isNumber.
        /// </summary>
        public RecordFieldInfo(Type type = null, string name = null, int index = -1, bool isNumber = false,
            Type fieldType = null, string fieldName = null, int serializeIndex = -1, int keyIndex = -1,
            bool optional = false, bool isOptional = false, bool nullable = false, bool isNullable = false, bool isDefinitelyAssigned = false)
        {
            Type = type ?? fieldType;
            Name = name ?? fieldName;
            Index = Math.Max(index, Math.Max(serializeIndex, keyIndex));
            IsNumber = isNumber || optional || isOptional || nullable || isNullable || isDefinitelyAssigned;
        }

        /// <summary>
        /// A field indexed by its position among the record's fields.
        /// </summary>
        public RecordFieldInfo(Type type, string name, RecordFieldFlags flags) : this(type, name)
        {
        }
    }

    public enum RecordFieldFlags
    {
        None,
    }
}
