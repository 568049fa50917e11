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
        public int Index { get; }
        public bool IsNumber { get; }

        public RecordFieldInfo(Type type, string name, int index, bool isNumber = false)
        {
            Type = type;
            Name = name;
            Index = index;
            IsNumber = isNumber;
        }
    }
}
