/*
 * Request record carrying one int id, registered with TypeRepository as field "id" at index 0.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
  public struct ReadCityBonusSneakerRequest : IRecordAccessor, IRecordNumberAccessor
  {
    public int Id { get; set; }
    
    public ReadCityBonusSneakerRequest(int id)
    {
      Id = id;
    }
    
    static ReadCityBonusSneakerRequest()
    {
      TypeRepository.Register(typeof(ReadCityBonusSneakerRequest), new ComplexTypeInfo(
        typeof(ReadCityBonusSneakerRequest),
        new RecordFieldInfo[]
        {
          new RecordFieldInfo(typeof(int), "id", 0, true),
        },
        369675519,
        () => new ReadCityBonusSneakerRequest(),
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
    /// Id is the only field and is numeric, so the object and Number accessors both map index 0 to
    /// it. Other indices give null or an empty Number, or are ignored on set.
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
    // Unboxing with (int) throws if value is not a boxed int, for example a boxed long.
    case 0: Id = (int)value; break;
    }
    }
    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
    switch(index)
    {
    case 0: Id = (int)value; break;
    }
    }
  }
}
