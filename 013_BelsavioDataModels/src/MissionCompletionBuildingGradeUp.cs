/*
 * Describes the clear condition for raising a building's grade: RequiredPoint plus an optional
 * building master id. Registration lists both fields, required_point at index 0 and master_id at
 * index 1, and the index accessors map those same indexes to the properties. The BuildingMaster
 * property looks the id up through the master repository on every read, so SetRepository must have
 * stored one before it is read.
 */
using System;

namespace Belsavio.DataModels
{ // Belsavio
  // MissionCompletionBuildingGradeUp
  

/// <summary>
/// ミッションクリア条件.建物のグレード
/// </summary>

public class MissionCompletionBuildingGradeUp : MissionCompletion
, GeneratedCommon.Reflection.IRecordAccessor
, GeneratedCommon.Reflection.IRecordNumberAccessor
, GeneratedCommon.IDependent<MasterRepository>
  {
    

    #region Accessor

    /// <summary>
    /// ミッションクリア種別
    /// </summary>

    public override MissionCompletionType Discriminator => MissionCompletionType.BuildingGradeUp;

    /// <summary>
    /// マスターID: 建物
    /// </summary>

    public Nullable<int> MasterId { get; set; }

    #endregion

    #region Constructor

    public MissionCompletionBuildingGradeUp()
    {
    }

    public MissionCompletionBuildingGradeUp(long requiredPoint, Nullable<int> masterId)
    {
      RequiredPoint = requiredPoint;
      MasterId = masterId;
    }

    #endregion

    #region TypeRepository

    // type repository
    static MissionCompletionBuildingGradeUp()
    {
      var t = typeof(MissionCompletionBuildingGradeUp);

      // Index 0 repeats the base field. Index 1 must stay in step with the case 1 branches of
      // every accessor below.
      GeneratedCommon.Reflection.TypeRepository.Register(t,
          new GeneratedCommon.Reflection.MergedChildTypeInfo(
            typeof(MissionCompletionBuildingGradeUp),
            new [] {
              new GeneratedCommon.Reflection.RecordFieldInfo(
                  typeof(long),
                  "required_point",
                  0,
                  true),
              new GeneratedCommon.Reflection.RecordFieldInfo(
                  typeof(Nullable<int>),
                  "master_id",
                  1,
                  true),
            },
            -753316313,
            () => new MissionCompletionBuildingGradeUp(),
            (int)MissionCompletionType.BuildingGradeUp,
            null)
      );
    }

    #endregion

    #region IReflection

    object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
    {
      switch (index) {
      case 0: return RequiredPoint;
      case 1: return MasterId;

      default: return null;
      }
    }

    GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
    {
      switch (index) {
      case 0: return RequiredPoint;
      // The nullable id goes to Number's conversion unchanged, so a null id is not replaced by a
      // number here.
      case 1: return (int?)MasterId;

      default: return default(GeneratedCommon.Serialization.Number);
      }
    }

    void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
    {
      switch (index) {
      case 0: RequiredPoint = (long)value; break;
      // Unboxing to int? accepts null or a boxed int; any other boxed type, a long for example,
      // throws.
      case 1: MasterId = (int?)value; break;
      }
    }

    void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
    {
      switch (index) {
      case 0: RequiredPoint = (long)value; break;
      // The Number converts to int? here, so no boxing is involved.
      case 1: MasterId = (int?)value; break;
      }
    }

    #endregion
      
    #region TableReference

    /// <summary>
    /// マスターID: 建物
    /// </summary>

    public BuildingMaster BuildingMaster => MasterRepository.GetBuilding(MasterId);

    /// <summary>
    /// Writes the base field, so the BuildingMaster lookup reads whichever repository was set last.
    /// </summary>
    void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
      _masters = repository;
    }
    #endregion
    
  }

} // Belsavio
