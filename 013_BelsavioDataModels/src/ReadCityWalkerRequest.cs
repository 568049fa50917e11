/*
 * Request record with a single int id, registered as field "id" at index 0 and readable and
 * writable both as an object and as a Number.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
  public struct ReadCityWalkerRequest : IRecordAccessor, IRecordNumberAccessor
  {
    public int Id { get; set; }
    
    public ReadCityWalkerRequest(int id)
    {
      Id = id;
    }
    
    static ReadCityWalkerRequest()
    {
      TypeRepository.Register(typeof(ReadCityWalkerRequest), new ComplexTypeInfo(
        typeof(ReadCityWalkerRequest),
        new RecordFieldInfo[]
        {
          new RecordFieldInfo(typeof(int), "id", 0, true),
        },
        -1916196787,
        () => new ReadCityWalkerRequest(),
        null
      ));
    }

    object IRecordAccessor.Get(int index)
    {
    switch(index)
    {
    case 0: return Id;
    }
    return null;
    }
    /// <summary>
    /// Index 0 converts Id through Number's int conversion, and any other index returns a default
    /// Number rather than failing.
    /// </summary>
    Number IRecordNumberAccessor.GetNumber(int index)
    {
    switch(index)
    {
    case 0: return Id;
    }
    return new Number();
    }

    void IRecordAccessor.Set(int index, object value)
    {
    switch(index)
    {
    case 0: Id = (int)value; break;
    }
    }
    /// <summary>
    /// A Number converted to int is stored as it is, and unknown indices are ignored without error.
    /// </summary>
    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
    switch(index)
    {
    case 0: Id = (int)value; break;
    }
    }
  }
}
