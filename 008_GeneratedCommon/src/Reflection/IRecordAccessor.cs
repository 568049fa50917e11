using GeneratedCommon.Serialization;

namespace GeneratedCommon.Reflection
{
    /// <summary>
    /// Reads and writes a record's fields by the index it registered in TypeRepository.
    /// </summary>
    public interface IRecordAccessor
    {
        object Get(int index);
        void Set(int index, object value);
    }

    /// <summary>
    /// Numeric fields (those registered with isNumber) read and written without boxing.
    /// </summary>
    public interface IRecordNumberAccessor
    {
        Number GetNumber(int index);
        void SetNumber(int index, Number value);
    }
}
