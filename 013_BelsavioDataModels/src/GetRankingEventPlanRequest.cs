/*
 * Carries three integer identifiers, slot, event and league, as an indexed record at indexes 0, 1
 * and 2 in that order. Every field can be read and written both as a boxed int and as a Number,
 * and the layout registered in the static constructor lists the same order.
 */
namespace Belsavio.DataModels {
  public struct GetRankingEventPlanRequest : global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor
  {
    public int SlotId { get; set; }
    public int EventId { get; set; }
    public int LeagueId { get; set; }
    public GetRankingEventPlanRequest(int slotId, int eventId, int leagueId)
    {
      SlotId = slotId;
      EventId = eventId;
      LeagueId = leagueId;
    }
    static GetRankingEventPlanRequest()
    {
      // Wire names slot_id, event_id and league_id map to indexes 0, 1 and 2, all flagged true.
      // Reordering them here without changing the four switch statements would put values into the
      // wrong property.
      global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetRankingEventPlanRequest), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(GetRankingEventPlanRequest), new global::GeneratedCommon.Reflection.RecordFieldInfo[] {new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "slot_id", 0, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "event_id", 1, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "league_id", 2, true)}, 2117335700, () => default(GetRankingEventPlanRequest), null));
    }
    object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
    {
      switch (index) {
        case 0: return SlotId;
        case 1: return EventId;
        case 2: return LeagueId;
      }
      return null;
    }
    global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
    {
      switch (index) {
        case 0: return (global::GeneratedCommon.Serialization.Number)SlotId;
        case 1: return (global::GeneratedCommon.Serialization.Number)EventId;
        case 2: return (global::GeneratedCommon.Serialization.Number)LeagueId;
      }
      return default(global::GeneratedCommon.Serialization.Number);
    }
    void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
    {
      switch (index) {
        // Unboxing with (int) throws when value is null or a boxed type other than int, such as a
        // long; indexes past 2 are silently ignored.
        case 0: SlotId = (int)value; break;
        case 1: EventId = (int)value; break;
        case 2: LeagueId = (int)value; break;
      }
    }
    void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
    {
      switch (index) {
        // This relies on Number's explicit conversion to int, so how a value outside int range is
        // treated depends on that operator, not on this switch.
        case 0: SlotId = (int)value; break;
        case 1: EventId = (int)value; break;
        case 2: LeagueId = (int)value; break;
      }
    }
  }
}
