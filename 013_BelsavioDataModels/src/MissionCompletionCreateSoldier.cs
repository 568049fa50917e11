/*
 * Describes the clear condition for creating soldiers: RequiredPoint plus an optional soldier kind
 * and an optional tier. Registration lists required_point, type and tier at indexes 0, 1 and 2,
 * and each accessor switch maps the same three indexes. The soldier kind passes through Number as
 * an int, while the tier is already an int.
 */
using System;

namespace Belsavio.DataModels
{ // Belsavio
  // MissionCompletionCreateSoldier
  

/// <summary>
/// ミッションクリア条件.兵士生成
/// </summary>

public class MissionCompletionCreateSoldier : MissionCompletion
, GeneratedCommon.Reflection.IRecordAccessor
, GeneratedCommon.Reflection.IRecordNumberAccessor
  {
    

    #region Accessor

    /// <summary>
    /// ミッションクリア種別
    /// </summary>

    public override MissionCompletionType Discriminator => MissionCompletionType.CreateSoldier;

    /// <summary>
    /// 兵士の種類
    /// </summary>

    public Nullable<SoldierType> Type { get; set; }

    /// <summary>
    /// Tier
    /// </summary>

    public Nullable<int> Tier { get; set; }

    #endregion

    #region Constructor

    public MissionCompletionCreateSoldier()
    {
    }

    public MissionCompletionCreateSoldier(long requiredPoint, Nullable<SoldierType> type, Nullable<int> tier)
    {
      RequiredPoint = requiredPoint;
      Type = type;
      Tier = tier;
    }

    #endregion

    #region TypeRepository

    // type repository
    static MissionCompletionCreateSoldier()
    {
      var t = typeof(MissionCompletionCreateSoldier);

      // The order of the three fields sets the indexes used below; adding a field means adding a
      // case to all four accessors.
      GeneratedCommon.Reflection.TypeRepository.Register(t,
          new GeneratedCommon.Reflection.MergedChildTypeInfo(
            typeof(MissionCompletionCreateSoldier),
            new [] {
              new GeneratedCommon.Reflection.RecordFieldInfo(
                  typeof(long),
                  "required_point",
                  0,
                  true),
              new GeneratedCommon.Reflection.RecordFieldInfo(
                  typeof(Nullable<SoldierType>),
                  "type",
                  1,
                  true),
              new GeneratedCommon.Reflection.RecordFieldInfo(
                  typeof(Nullable<int>),
                  "tier",
                  2,
                  true),
            },
            -1043673748,
            () => new MissionCompletionCreateSoldier(),
            (int)MissionCompletionType.CreateSoldier,
            null)
      );
    }

    #endregion

    #region IReflection

    object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
    {
      switch (index) {
      case 0: return RequiredPoint;
      // Returns the enum boxed as SoldierType? rather than as an int.
      case 1: return Type;
      case 2: return Tier;

      default: return null;
      }
    }

    GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
    {
      switch (index) {
      case 0: return RequiredPoint;
      // The enum needs an explicit cast to int? before Number can take it; Tier on the next line
      // is already an int?.
      case 1: return (int?)Type;
      case 2: return Tier;

      default: return default(GeneratedCommon.Serialization.Number);
      }
    }

    void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
    {
      switch (index) {
      case 0: RequiredPoint = (long)value; break;
      // Expects a boxed SoldierType or null.
      case 1: Type = (SoldierType?)value; break;
      case 2: Tier = (int?)value; break;
      }
    }

    void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
    {
      switch (index) {
      case 0: RequiredPoint = (long)value; break;
      // The Number converts to int? first, and the enum cast then takes that integer without
      // checking that it is a defined SoldierType value.
      case 1: Type = (SoldierType?)(int?)value; break;
      case 2: Tier = (int?)value; break;
      }
    }

    #endregion
      
  }

} // Belsavio
