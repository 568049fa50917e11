/*
 * Pairs a watchtower ability value with a battle attendee as a two-field record. Only the
 * watchtower has a numeric form, which is sent through its int value. The attendee is handled as
 * an object and is the only field that receives the sync and master repositories.
 */
namespace Belsavio.DataModels {
  public struct GetReceivedRallyAttackDetailResponse : global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor, global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>, global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>
  {
    public global::Belsavio.DataModels.WatchtowerAbility Watchtower { get; set; }
    public global::Belsavio.DataModels.BattleAttendee Attendee { get; set; }
    public GetReceivedRallyAttackDetailResponse(global::Belsavio.DataModels.WatchtowerAbility watchtower, global::Belsavio.DataModels.BattleAttendee attendee)
    {
      Watchtower = watchtower;
      Attendee = attendee;
    }
    static GetReceivedRallyAttackDetailResponse()
    {
      // Index 0, watchtower, is flagged true and index 1, attendee, false, matching the indexes
      // the Number accessors handle.
      global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetReceivedRallyAttackDetailResponse), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(GetReceivedRallyAttackDetailResponse), new global::GeneratedCommon.Reflection.RecordFieldInfo[] {new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.WatchtowerAbility), "watchtower", 0, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.BattleAttendee), "attendee", 1, false)}, -818496543, () => default(GetReceivedRallyAttackDetailResponse), null));
    }
    object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
    {
      switch (index) {
        case 0: return Watchtower;
        // An unset attendee and an index outside 0 and 1 both return null.
        case 1: return Attendee;
      }
      return null;
    }
    global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
    {
      switch (index) {
        // Converted through int, so a watchtower whose int form is 2 is written as (Number)2;
        // index 1 falls through to the default Number.
        case 0: return (global::GeneratedCommon.Serialization.Number)(int)Watchtower;
      }
      return default(global::GeneratedCommon.Serialization.Number);
    }
    void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
    {
      switch (index) {
        case 0: Watchtower = (global::Belsavio.DataModels.WatchtowerAbility)value; break;
        // Index 0 expects a WatchtowerAbility and index 1 a BattleAttendee; a value of the wrong
        // type throws, and other indexes are ignored.
        case 1: Attendee = (global::Belsavio.DataModels.BattleAttendee)value; break;
      }
    }
    void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
    {
      switch (index) {
        // Reverses the read path, Number to int to WatchtowerAbility, so a Number of 2 stores the
        // watchtower whose int form is 2. The attendee cannot be set by number.
        case 0: Watchtower = (global::Belsavio.DataModels.WatchtowerAbility)(int)value; break;
      }
    }
    void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>.SetRepository(global::Belsavio.DataModels.SyncRepository repository)
    {
      // Watchtower is not given a repository, and a null Attendee skips the call.
      if (Attendee != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<global::Belsavio.DataModels.SyncRepository>(Attendee, repository);
    }
    void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>.SetRepository(global::Belsavio.DataModels.MasterRepository repository)
    {
      if (Attendee != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<global::Belsavio.DataModels.MasterRepository>(Attendee, repository);
    }
  }
}
