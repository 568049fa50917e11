/*
 * Carries a single integer Id as a record that generic serialization code reads and writes by
 * field index. The static constructor registers the field layout once in a type repository, and
 * the Id is exposed both as a boxed object and as a Number.
 */
namespace Belsavio.DataModels {
  public struct GetRankingEventDetailRequest : global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor
  {
    public int Id { get; set; }
    public GetRankingEventDetailRequest(int id)
    {
      Id = id;
    }
    static GetRankingEventDetailRequest()
    {
      // Registers one field, wire name "id" at index 0, with its flag true; that matches the fact
      // that the Number accessors below handle this field. The runtime runs this once, when it
      // first initializes the type.
      global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetRankingEventDetailRequest), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(GetRankingEventDetailRequest), new global::GeneratedCommon.Reflection.RecordFieldInfo[] {new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "id", 0, true)}, 1677583119, () => default(GetRankingEventDetailRequest), null));
    }
    object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
    {
      switch (index) {
        case 0: return Id;
      }
      return null;
    }
    global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
    {
      switch (index) {
        case 0: return (global::GeneratedCommon.Serialization.Number)Id;
      }
      return default(global::GeneratedCommon.Serialization.Number);
    }
    void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
    {
      switch (index) {
        case 0: Id = (int)value; break;
      }
    }
    void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
    {
      switch (index) {
        case 0: Id = (int)value; break;
      }
    }
  }
}
