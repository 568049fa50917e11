/*
 * Describes the clear condition for crafting equipment: RequiredPoint plus an optional equipment
 * master id. Registration lists required_point at index 0 and master_id at index 1, and the index
 * accessors use those same indexes. The EquipmentMaster property asks the master repository for
 * the id on each read, so SetRepository must run before it is used.
 */
using System;

namespace Belsavio.DataModels
{ // Belsavio
  // MissionCompletionCraftEquipment
  

/// <summary>
/// ミッションクリア条件.武具生成
/// </summary>

public class MissionCompletionCraftEquipment : MissionCompletion
, GeneratedCommon.Reflection.IRecordAccessor
, GeneratedCommon.Reflection.IRecordNumberAccessor
, GeneratedCommon.IDependent<MasterRepository>
  {
    

    #region Accessor

    /// <summary>
    /// ミッションクリア種別
    /// </summary>

    public override MissionCompletionType Discriminator => MissionCompletionType.CraftEquipment;

    /// <summary>
    /// マスターID: 武具
    /// </summary>

    public Nullable<int> MasterId { get; set; }

    #endregion

    #region Constructor

    public MissionCompletionCraftEquipment()
    {
    }

    public MissionCompletionCraftEquipment(long requiredPoint, Nullable<int> masterId)
    {
      RequiredPoint = requiredPoint;
      MasterId = masterId;
    }

    #endregion

    #region TypeRepository

    // type repository
    static MissionCompletionCraftEquipment()
    {
      var t = typeof(MissionCompletionCraftEquipment);

      // Index 1 here and the case 1 branches below must agree, or reads and writes by index reach
      // the wrong property.
      GeneratedCommon.Reflection.TypeRepository.Register(t,
          new GeneratedCommon.Reflection.MergedChildTypeInfo(
            typeof(MissionCompletionCraftEquipment),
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
            1433347205,
            () => new MissionCompletionCraftEquipment(),
            (int)MissionCompletionType.CraftEquipment,
            null)
      );
    }

    #endregion

    #region IReflection

    object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
    {
      switch (index) {
      case 0: return RequiredPoint;
      // Returns the nullable id boxed, which is null when no id is set.
      case 1: return MasterId;

      default: return null;
      }
    }

    GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
    {
      switch (index) {
      case 0: return RequiredPoint;
      // The nullable id goes to Number's conversion unchanged.
      case 1: return (int?)MasterId;

      default: return default(GeneratedCommon.Serialization.Number);
      }
    }

    void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
    {
      switch (index) {
      case 0: RequiredPoint = (long)value; break;
      // Unboxing to int? accepts null or a boxed int; other boxed types throw.
      case 1: MasterId = (int?)value; break;
      }
    }

    void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
    {
      switch (index) {
      case 0: RequiredPoint = (long)value; break;
      // The Number converts straight to int?, and indexes other than 0 and 1 are ignored.
      case 1: MasterId = (int?)value; break;
      }
    }

    #endregion
      
    #region TableReference

    /// <summary>
    /// マスターID: 武具
    /// </summary>

    public EquipmentMaster EquipmentMaster => MasterRepository.GetEquipment(MasterId);

    /// <summary>
    /// Stores into the base field that the EquipmentMaster lookup reads through MasterRepository.
    /// </summary>
    void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
      _masters = repository;
    }
    #endregion
    
  }

} // Belsavio
