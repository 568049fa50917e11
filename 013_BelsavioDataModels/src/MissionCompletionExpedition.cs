/*
 * Describes the clear condition for expeditions: RequiredPoint plus an optional destination kind
 * held as a plain nullable int. Registration lists required_point at index 0 and
 * expedition_destination_type at index 1, and the object and Number accessors switch on those same
 * indexes. Because the destination is not an enum here, no enum casts are involved when it passes
 * through Number.
 */
using System;

namespace Belsavio.DataModels
{ // Belsavio
  // MissionCompletionExpedition
  

/// <summary>
/// ミッションクリア条件.遠征
/// </summary>

public class MissionCompletionExpedition : MissionCompletion
, GeneratedCommon.Reflection.IRecordAccessor
, GeneratedCommon.Reflection.IRecordNumberAccessor
  {
    

    #region Accessor

    /// <summary>
    /// ミッションクリア種別
    /// </summary>

    public override MissionCompletionType Discriminator => MissionCompletionType.Expedition;

    /// <summary>
    /// 遠征先の目的地種別
    /// </summary>

    public Nullable<int> ExpeditionDestinationType { get; set; }

    #endregion

    #region Constructor

    public MissionCompletionExpedition()
    {
    }

    public MissionCompletionExpedition(long requiredPoint, Nullable<int> expeditionDestinationType)
    {
      RequiredPoint = requiredPoint;
      ExpeditionDestinationType = expeditionDestinationType;
    }

    #endregion

    #region TypeRepository

    // type repository
    static MissionCompletionExpedition()
    {
      var t = typeof(MissionCompletionExpedition);

      // The entry exists only after this type's first use. Its field order must match the index
      // switches below.
      GeneratedCommon.Reflection.TypeRepository.Register(t,
          new GeneratedCommon.Reflection.MergedChildTypeInfo(
            typeof(MissionCompletionExpedition),
            new [] {
              new GeneratedCommon.Reflection.RecordFieldInfo(
                  typeof(long),
                  "required_point",
                  0,
                  true),
              new GeneratedCommon.Reflection.RecordFieldInfo(
                  typeof(Nullable<int>),
                  "expedition_destination_type",
                  1,
                  true),
            },
            862044624,
            () => new MissionCompletionExpedition(),
            (int)MissionCompletionType.Expedition,
            null)
      );
    }

    #endregion

    #region IReflection

    object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
    {
      switch (index) {
      case 0: return RequiredPoint;
      // Boxes the nullable destination, so the result is null when it is unset.
      case 1: return ExpeditionDestinationType;

      default: return null;
      }
    }

    GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
    {
      switch (index) {
      case 0: return RequiredPoint;
      // Handed to Number without a cast because the property is already an int?.
      case 1: return ExpeditionDestinationType;

      default: return default(GeneratedCommon.Serialization.Number);
      }
    }

    void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
    {
      switch (index) {
      case 0: RequiredPoint = (long)value; break;
      // Unboxing to int? accepts null or a boxed int; other boxed types throw.
      case 1: ExpeditionDestinationType = (int?)value; break;
      }
    }

    void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
    {
      switch (index) {
      case 0: RequiredPoint = (long)value; break;
      // The Number converts straight to int?, and indexes other than 0 and 1 are ignored.
      case 1: ExpeditionDestinationType = (int?)value; break;
      }
    }

    #endregion
      
  }

} // Belsavio
