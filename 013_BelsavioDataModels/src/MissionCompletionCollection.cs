/*
 * Describes the clear condition on collected points: RequiredPoint plus an optional resource kind.
 * Registration lists required_point at index 0 and resource_type at index 1. The object and Number
 * accessors map those indexes to the two properties, and the enum travels through Number as an
 * int.
 */
using System;

namespace Belsavio.DataModels
{ // Belsavio
  // MissionCompletionCollection
  

/// <summary>
/// ミッションクリア条件.収集ポイント
/// </summary>

public class MissionCompletionCollection : MissionCompletion
, GeneratedCommon.Reflection.IRecordAccessor
, GeneratedCommon.Reflection.IRecordNumberAccessor
  {
    

    #region Accessor

    /// <summary>
    /// ミッションクリア種別
    /// </summary>

    public override MissionCompletionType Discriminator => MissionCompletionType.Collection;

    /// <summary>
    /// 資源種別
    /// </summary>

    public Nullable<ResourceType> ResourceType { get; set; }

    #endregion

    #region Constructor

    public MissionCompletionCollection()
    {
    }

    public MissionCompletionCollection(long requiredPoint, Nullable<ResourceType> resourceType)
    {
      RequiredPoint = requiredPoint;
      ResourceType = resourceType;
    }

    #endregion

    #region TypeRepository

    // type repository
    static MissionCompletionCollection()
    {
      var t = typeof(MissionCompletionCollection);

      // The field order here fixes the indexes that the accessor switches use.
      GeneratedCommon.Reflection.TypeRepository.Register(t,
          new GeneratedCommon.Reflection.MergedChildTypeInfo(
            typeof(MissionCompletionCollection),
            new [] {
              new GeneratedCommon.Reflection.RecordFieldInfo(
                  typeof(long),
                  "required_point",
                  0,
                  true),
              new GeneratedCommon.Reflection.RecordFieldInfo(
                  typeof(Nullable<ResourceType>),
                  "resource_type",
                  1,
                  true),
            },
            -2023914172,
            () => new MissionCompletionCollection(),
            (int)MissionCompletionType.Collection,
            null)
      );
    }

    #endregion

    #region IReflection

    object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
    {
      switch (index) {
      case 0: return RequiredPoint;
      case 1: return ResourceType;

      default: return null;
      }
    }

    GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
    {
      switch (index) {
      case 0: return RequiredPoint;
      // The enum is cast to int? first because Number is converted from an integer, not from the
      // enum.
      case 1: return (int?)ResourceType;

      default: return default(GeneratedCommon.Serialization.Number);
      }
    }

    void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
    {
      switch (index) {
      case 0: RequiredPoint = (long)value; break;
      // Expects a boxed ResourceType or null. An unknown index is ignored.
      case 1: ResourceType = (ResourceType?)value; break;
      }
    }

    void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
    {
      switch (index) {
      case 0: RequiredPoint = (long)value; break;
      // Goes through int? because the Number converts to an integer. The enum cast then accepts
      // that integer without checking that it is a defined ResourceType value.
      case 1: ResourceType = (ResourceType?)(int?)value; break;
      }
    }

    #endregion
      
  }

} // Belsavio
