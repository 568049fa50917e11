/*
 * Describes the clear condition for defeating field bosses: RequiredPoint, optional grade,
 * awakened flag and boss kind, plus an array of target field boss ids. Registration lists five
 * fields at indexes 0 to 4. The array at index 4 is read and written only through the object
 * accessors; the Number accessors cover only the scalar fields 0 to 3. The FieldBossMaster
 * property projects the id array through the master repository lazily. Evaluating it with a null
 * array throws at once, and each enumeration repeats the lookups using whatever repository is set
 * at that time.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{ // Belsavio
  // MissionCompletionDefeatFieldBoss
  

/// <summary>
/// ミッションクリア条件.フィールドボス討伐数
/// </summary>

public class MissionCompletionDefeatFieldBoss : MissionCompletion
, GeneratedCommon.Reflection.IRecordAccessor
, GeneratedCommon.Reflection.IRecordNumberAccessor
, GeneratedCommon.IDependent<MasterRepository>
  {
    

    #region Accessor

    /// <summary>
    /// ミッションクリア種別
    /// </summary>

    public override MissionCompletionType Discriminator => MissionCompletionType.DefeatFieldBoss;

    /// <summary>
    /// ボス等級
    /// </summary>

    public Nullable<int> Grade { get; set; }

    /// <summary>
    /// 覚醒済みフラグ
    /// ボスは等級ごとに通常と覚醒済み状態を持つ
    /// </summary>

    public Nullable<bool> IsAwakening { get; set; }

    /// <summary>
    /// ボス種別
    /// </summary>

    public Nullable<int> BossType { get; set; }

    /// <summary>
    /// 対象のフィールドボス
    /// </summary>

    public int[] FieldBossObjectIds { get; set; }

    #endregion

    #region Constructor

    public MissionCompletionDefeatFieldBoss()
    {
    }

    public MissionCompletionDefeatFieldBoss(long requiredPoint, Nullable<int> grade, Nullable<bool> isAwakening, Nullable<int> bossType, int[] fieldBossObjectIds)
    {
      RequiredPoint = requiredPoint;
      Grade = grade;
      IsAwakening = isAwakening;
      BossType = bossType;
      FieldBossObjectIds = fieldBossObjectIds;
    }

    #endregion

    #region TypeRepository

    // type repository
    static MissionCompletionDefeatFieldBoss()
    {
      var t = typeof(MissionCompletionDefeatFieldBoss);

      // The array field is registered under the name field_boss_master_ids, which differs from the
      // property name, and with false as the last argument where every other field passes true.
      GeneratedCommon.Reflection.TypeRepository.Register(t,
          new GeneratedCommon.Reflection.MergedChildTypeInfo(
            typeof(MissionCompletionDefeatFieldBoss),
            new [] {
              new GeneratedCommon.Reflection.RecordFieldInfo(
                  typeof(long),
                  "required_point",
                  0,
                  true),
              new GeneratedCommon.Reflection.RecordFieldInfo(
                  typeof(Nullable<int>),
                  "grade",
                  1,
                  true),
              new GeneratedCommon.Reflection.RecordFieldInfo(
                  typeof(Nullable<bool>),
                  "is_awakening",
                  2,
                  true),
              new GeneratedCommon.Reflection.RecordFieldInfo(
                  typeof(Nullable<int>),
                  "boss_type",
                  3,
                  true),
              new GeneratedCommon.Reflection.RecordFieldInfo(
                  typeof(int[]),
                  "field_boss_master_ids",
                  4,
                  false),
            },
            -1896492443,
            () => new MissionCompletionDefeatFieldBoss(),
            (int)MissionCompletionType.DefeatFieldBoss,
            null)
      );
    }

    #endregion

    #region IReflection

    object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
    {
      switch (index) {
      case 0: return RequiredPoint;
      case 1: return Grade;
      case 2: return IsAwakening;
      case 3: return BossType;
      // Returns the stored array itself, so the caller can change this record's contents through
      // it.
      case 4: return FieldBossObjectIds;

      default: return null;
      }
    }

    /// <summary>
    /// There is no case for index 4, so asking for the array as a number yields a default Number.
    /// </summary>
    GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
    {
      switch (index) {
      case 0: return RequiredPoint;
      case 1: return (int?)Grade;
      // The nullable flag goes to Number's bool conversion, so a null flag is not turned into a
      // number here.
      case 2: return (bool?)IsAwakening;
      case 3: return (int?)BossType;

      default: return default(GeneratedCommon.Serialization.Number);
      }
    }

    void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
    {
      switch (index) {
      case 0: RequiredPoint = (long)value; break;
      case 1: Grade = (int?)value; break;
      case 2: IsAwakening = (bool?)value; break;
      case 3: BossType = (int?)value; break;
      // A reference cast, so null is accepted and the array is kept as is, not copied; an object
      // of any other type throws.
      case 4: FieldBossObjectIds = (int[])value; break;
      }
    }

    /// <summary>
    /// Index 4 is not handled, so it is silently skipped when values are set by number.
    /// </summary>
    void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
    {
      switch (index) {
      case 0: RequiredPoint = (long)value; break;
      case 1: Grade = (int?)value; break;
      case 2: IsAwakening = (bool?)value; break;
      case 3: BossType = (int?)value; break;
      }
    }

    #endregion
      
    #region TableReference

    /// <summary>
    /// The FieldBossMaster projection reads MasterRepository inside its lambda. The repository must
    /// therefore be set before the result is enumerated, not merely before the property is read.
    /// </summary>
    void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
      _masters = repository;
    }
    #endregion
    
    #region IReferenceResolutions

    /// <summary>
    /// 対象のフィールドボス
    /// </summary>

    public IEnumerable<FieldBossMaster> FieldBossMaster => FieldBossObjectIds.Select(x => MasterRepository.GetFieldBoss(x));

    #endregion

  }

} // Belsavio
