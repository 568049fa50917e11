/*
 * Describes the clear condition that counts help given within an alliance, using only the
 * inherited RequiredPoint. Its static constructor registers a child type entry holding the field
 * layout, a factory that builds an empty instance, and the AllianceHelp discriminator as an int.
 * The accessor methods read and write RequiredPoint at index 0.
 */
namespace Belsavio.DataModels
{ // Belsavio
  // MissionCompletionAllianceHelp
  

/// <summary>
/// ミッションクリア条件.同盟でのお手伝い回数
/// </summary>

public class MissionCompletionAllianceHelp : MissionCompletion
, GeneratedCommon.Reflection.IRecordAccessor
, GeneratedCommon.Reflection.IRecordNumberAccessor
  {
    

    #region Accessor

    /// <summary>
    /// ミッションクリア種別
    /// </summary>

    public override MissionCompletionType Discriminator => MissionCompletionType.AllianceHelp;

    #endregion

    #region Constructor

    public MissionCompletionAllianceHelp()
    {
    }

    public MissionCompletionAllianceHelp(long requiredPoint)
    {
      RequiredPoint = requiredPoint;
    }

    #endregion

    #region TypeRepository

    // type repository
    static MissionCompletionAllianceHelp()
    {
      var t = typeof(MissionCompletionAllianceHelp);

      // C# runs this static constructor on first use of the type, for example when the first
      // instance is created, so the entry exists only from then on. Taking typeof in the base's
      // children list does not trigger it.
      GeneratedCommon.Reflection.TypeRepository.Register(t,
          new GeneratedCommon.Reflection.MergedChildTypeInfo(
            typeof(MissionCompletionAllianceHelp),
            new [] {
              new GeneratedCommon.Reflection.RecordFieldInfo(
                  typeof(long),
                  "required_point",
                  0,
                  true),
            },
            -1163843780,
            () => new MissionCompletionAllianceHelp(),
            (int)MissionCompletionType.AllianceHelp,
            null)
      );
    }

    #endregion

    #region IReflection

    /// <summary>
    /// Because this class lists the interfaces again, calls through the interface on this type
    /// reach these methods instead of the base's. Only index 0 is known; other indexes return null.
    /// </summary>
    object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
    {
      switch (index) {
      case 0: return RequiredPoint;

      default: return null;
      }
    }

    GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
    {
      switch (index) {
      case 0: return RequiredPoint;

      default: return default(GeneratedCommon.Serialization.Number);
      }
    }

    void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
    {
      switch (index) {
      // Needs a boxed long, the same as the base; unknown indexes do nothing.
      case 0: RequiredPoint = (long)value; break;
      }
    }

    void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
    {
      switch (index) {
      case 0: RequiredPoint = (long)value; break;
      }
    }

    #endregion
      
  }

} // Belsavio
