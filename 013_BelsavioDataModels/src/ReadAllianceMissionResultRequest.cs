/*
 * Request record carrying the ids of the alliance mission results to read. It is registered with
 * TypeRepository as a single int array field at index 0.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
  public struct ReadAllianceMissionResultRequest : IRecordAccessor, IRecordNumberAccessor
  {
    public int[] Ids { get; set; }
    
    public ReadAllianceMissionResultRequest(int[] ids)
    {
      Ids = ids;
    }
    
    static ReadAllianceMissionResultRequest()
    {
      TypeRepository.Register(typeof(ReadAllianceMissionResultRequest), new ComplexTypeInfo(
        typeof(ReadAllianceMissionResultRequest),
        new RecordFieldInfo[]
        {
          new RecordFieldInfo(typeof(int[]), "ids", 0, false),
        },
        449065021,
        () => new ReadAllianceMissionResultRequest(),
        null
      ));
    }

    object IRecordAccessor.Get(int index)
    {
    switch(index)
    {
    case 0: return Ids;
    }
    return null;
    }
    /// <summary>
    /// The only field is an array, so the Number accessors handle no index: GetNumber always
    /// returns an empty Number and SetNumber does nothing.
    /// </summary>
    Number IRecordNumberAccessor.GetNumber(int index)
    {
    switch(index)
    {
    }
    return new Number();
    }

    /// <summary>
    /// Because this is a struct, Set called through the interface changes the boxed copy that the
    /// caller holds.
    /// </summary>
    void IRecordAccessor.Set(int index, object value)
    {
    switch(index)
    {
    case 0: Ids = (int[])value; break;
    }
    }
    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
    switch(index)
    {
    }
    }
  }
}
