/*
 * Identifies one player mission by a selection master id and a mission id. The static constructor
 * registers the field names and indices with TypeRepository, and the record accessors read and
 * write the same indices, 0 and 1, either boxed as objects or as Number values.
 */
namespace Belsavio.DataModels {
  /// <summary>
  /// Names one player mission: the selection it was drawn from (index 0) and the mission (index 1).
  /// </summary>
  public class PlayerMissionIdentity : global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor
  {
    public int SelectionMasterId { get; set; }
    public int MissionId { get; set; }
    public PlayerMissionIdentity() { }
    public PlayerMissionIdentity(int selectionMasterId, int missionId)
    {
      SelectionMasterId = selectionMasterId;
      MissionId = missionId;
    }
    static PlayerMissionIdentity()
    {
      // The indices 0 and 1 registered here must match the switch cases in Get, GetNumber, Set and
      // SetNumber below. The factory uses the parameterless constructor.
      global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(PlayerMissionIdentity), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(PlayerMissionIdentity), new global::GeneratedCommon.Reflection.RecordFieldInfo[] {new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "selection_master_id", 0, false), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "mission_id", 1, false)}, 0, () => new PlayerMissionIdentity(), null));
    }
    object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
    {
      // Returns a boxed int; any index other than 0 or 1 gives null.
      switch (index) {
        case 0: return SelectionMasterId;
        case 1: return MissionId;
      }
      return null;
    }
    global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
    {
      switch (index) {
        case 0: return (global::GeneratedCommon.Serialization.Number)SelectionMasterId;
        case 1: return (global::GeneratedCommon.Serialization.Number)MissionId;
      }
      // Any index other than 0 or 1 gives default(Number) rather than throwing.
      return default(global::GeneratedCommon.Serialization.Number);
    }
    void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
    {
      // Unboxing with (int) needs a boxed int exactly, so a boxed long or short throws
      // InvalidCastException. Unknown indices are ignored.
      switch (index) {
        case 0: SelectionMasterId = (int)value; break;
        case 1: MissionId = (int)value; break;
      }
    }
    void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
    {
      // Converts through Number's explicit conversion to int. Unknown indices change nothing.
      switch (index) {
        case 0: SelectionMasterId = (int)value; break;
        case 1: MissionId = (int)value; break;
      }
    }
  }
}
