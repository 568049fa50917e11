/*
 * Describes the clear condition on building strength, carried only by the inherited RequiredPoint.
 * Its static constructor registers a child entry with required_point at index 0, a factory
 * producing an empty instance, and the BuildingPower discriminator as an int. The re-implemented
 * accessors read and write that single field by index.
 */
namespace Belsavio.DataModels
{ // Belsavio
  // MissionCompletionBuildingPower
  

/// <summary>
/// ミッションクリア条件.建物強さ
/// </summary>

public class MissionCompletionBuildingPower : MissionCompletion
, GeneratedCommon.Reflection.IRecordAccessor
, GeneratedCommon.Reflection.IRecordNumberAccessor
  {
    

    #region Accessor

    /// <summary>
    /// ミッションクリア種別
    /// </summary>

    public override MissionCompletionType Discriminator => MissionCompletionType.BuildingPower;

    #endregion

    #region Constructor

    public MissionCompletionBuildingPower()
    {
    }

    public MissionCompletionBuildingPower(long requiredPoint)
    {
      RequiredPoint = requiredPoint;
    }

    #endregion

    #region TypeRepository

    // type repository
    static MissionCompletionBuildingPower()
    {
      var t = typeof(MissionCompletionBuildingPower);

      // Runs on first use of this type, not when the base lists it among its children, so the
      // entry appears only once the type has been touched.
      GeneratedCommon.Reflection.TypeRepository.Register(t,
          new GeneratedCommon.Reflection.MergedChildTypeInfo(
            typeof(MissionCompletionBuildingPower),
            new [] {
              new GeneratedCommon.Reflection.RecordFieldInfo(
                  typeof(long),
                  "required_point",
                  0,
                  true),
            },
            1920683381,
            () => new MissionCompletionBuildingPower(),
            (int)MissionCompletionType.BuildingPower,
            null)
      );
    }

    #endregion

    #region IReflection

    /// <summary>
    /// Reached through the interface in place of the base's version. Index 0 is RequiredPoint and
    /// anything else returns null.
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
      // The value must be a boxed long; a null or another boxed numeric type throws when unboxed.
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
