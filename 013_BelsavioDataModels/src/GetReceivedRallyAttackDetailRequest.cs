/*
 * Carries one integer, the rally attack id, as an indexed record whose single field is available
 * both as a boxed int and as a Number.
 */
namespace Belsavio.DataModels {
  public struct GetReceivedRallyAttackDetailRequest : global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor
  {
    public int RallyAttackId { get; set; }
    public GetReceivedRallyAttackDetailRequest(int rallyAttackId)
    {
      RallyAttackId = rallyAttackId;
    }
    static GetReceivedRallyAttackDetailRequest()
    {
      // Wire name rally_attack_id at index 0, flagged true to match the numeric accessors; the
      // factory's default instance has id 0.
      global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetReceivedRallyAttackDetailRequest), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(GetReceivedRallyAttackDetailRequest), new global::GeneratedCommon.Reflection.RecordFieldInfo[] {new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "rally_attack_id", 0, true)}, -450959698, () => default(GetReceivedRallyAttackDetailRequest), null));
    }
    object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
    {
      switch (index) {
        case 0: return RallyAttackId;
      }
      return null;
    }
    global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
    {
      switch (index) {
        case 0: return (global::GeneratedCommon.Serialization.Number)RallyAttackId;
      }
      return default(global::GeneratedCommon.Serialization.Number);
    }
    void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
    {
      switch (index) {
        // Unboxing requires exactly an int, so null or another boxed numeric type throws; any
        // index but 0 is ignored.
        case 0: RallyAttackId = (int)value; break;
      }
    }
    void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
    {
      switch (index) {
        // This uses Number's explicit conversion to int, so that operator decides what happens to
        // values outside int range.
        case 0: RallyAttackId = (int)value; break;
      }
    }
  }
}
