/*
 * Defines the shared base for mission clear conditions. Every kind carries the points needed to
 * clear it, and a discriminator tells which kind a record is. New maps a discriminator to a
 * freshly built subclass. The static constructor registers the base's field layout and its list of
 * subclass types with the reflection type repository, so generic record code can read and write
 * fields by index through the accessor interfaces. A MasterRepository arrives through
 * SetRepository and is kept in a field that subclasses read for master table lookups, so it must
 * be set before any such lookup runs.
 */
namespace Belsavio.DataModels
{ // Belsavio
  // MissionCompletion
  

public abstract class MissionCompletion : GeneratedCommon.Reflection.IRecordAccessor
, GeneratedCommon.Reflection.IRecordNumberAccessor
, GeneratedCommon.IDependent<MasterRepository>
  {
    
    
    /// <summary>
    /// Null until SetRepository runs. Subclasses write it in their own SetRepository and read it
    /// through the MasterRepository property.
    /// </summary>
    protected MasterRepository _masters;

    /// <summary>
    /// ミッションクリア種別
    /// </summary>

    public virtual MissionCompletionType Discriminator => default(MissionCompletionType);

    /// <summary>
    /// 達成に必要なポイント
    /// </summary>

    public long RequiredPoint { get; set; }

    #region Constructor

    /// <summary>
    /// コンストラクタ
    /// </summary>

    public MissionCompletion()
    {
    }

    public MissionCompletion(long requiredPoint)
    {
      // Subclass constructors taking requiredPoint set the property themselves rather than
      // chaining to this one.
      RequiredPoint = requiredPoint;
    }

    #endregion

    #region Factory

    /// <summary>
    /// インスタンス生成
    /// </summary>

    public static MissionCompletion New(MissionCompletionType disc)
    {
      // Each case builds the subclass through its parameterless constructor. RequiredPoint
      // therefore starts at 0, subclass fields keep their defaults and no repository is set, so
      // callers must fill these in afterwards.
      switch (disc) {
      // ミッションクリア種別.建物のグレード
      case MissionCompletionType.BuildingGradeUp: return new MissionCompletionBuildingGradeUp();

      // ミッションクリア種別.研究度
      case MissionCompletionType.UpgradeResearch: return new MissionCompletionUpgradeResearch();

      // ミッションクリア種別.兵士生成
      case MissionCompletionType.CreateSoldier: return new MissionCompletionCreateSoldier();

      // ミッションクリア種別.フィールドボス討伐数
      case MissionCompletionType.DefeatFieldBoss: return new MissionCompletionDefeatFieldBoss();

      // ミッションクリア種別.収集ポイント
      case MissionCompletionType.Collection: return new MissionCompletionCollection();

      // ミッションクリア種別.武具生成
      case MissionCompletionType.CraftEquipment: return new MissionCompletionCraftEquipment();

      // ミッションクリア種別.同盟でのお手伝い回数
      case MissionCompletionType.AllianceHelp: return new MissionCompletionAllianceHelp();

      // ミッションクリア種別.アイテム使用数
      case MissionCompletionType.UseConsumable: return new MissionCompletionUseConsumable();

      // ミッションクリア種別.フィールドボス略奪量
      case MissionCompletionType.LootedResource: return new MissionCompletionLootedResource();

      // ミッションクリア種別.建物強さ
      case MissionCompletionType.BuildingPower: return new MissionCompletionBuildingPower();

      // ミッションクリア種別.研究強さ
      case MissionCompletionType.ResearchPower: return new MissionCompletionResearchPower();

      // ミッションクリア種別.遠征
      case MissionCompletionType.Expedition: return new MissionCompletionExpedition();

      // An unlisted value still yields a BuildingGradeUp instance, whose Discriminator then
      // reports BuildingGradeUp rather than the value passed in.
      default: return new MissionCompletionBuildingGradeUp();
      }
    }

    #endregion

    #region TypeRepository

    // type repository
    static MissionCompletion()
    {
      var t = typeof(MissionCompletion);

      // Lists the same twelve subclasses, in the same order, as the cases of New, so a new
      // subclass needs an entry in both places.
      var children = new [] {
        typeof(MissionCompletionBuildingGradeUp),
        typeof(MissionCompletionUpgradeResearch),
        typeof(MissionCompletionCreateSoldier),
        typeof(MissionCompletionDefeatFieldBoss),
        typeof(MissionCompletionCollection),
        typeof(MissionCompletionCraftEquipment),
        typeof(MissionCompletionAllianceHelp),
        typeof(MissionCompletionUseConsumable),
        typeof(MissionCompletionLootedResource),
        typeof(MissionCompletionBuildingPower),
        typeof(MissionCompletionResearchPower),
        typeof(MissionCompletionExpedition),
      };

      // Registers the base under its own type with one field, required_point at index 0. That
      // index is the one the accessor methods below switch on, and the numeric argument is passed
      // through as given.
      GeneratedCommon.Reflection.TypeRepository.Register(t,
          new GeneratedCommon.Reflection.MergedBaseTypeInfo(
            typeof(MissionCompletion),
            new [] {
              new GeneratedCommon.Reflection.RecordFieldInfo(
                  typeof(long),
                  "required_point",
                  0,
                  true),
            },
            1893854142,
            children,
            null)
    );
    }

    #endregion

    #region IReflection

    /// <summary>
    /// Explicit interface implementations are reachable only through the interface. Index 0 is
    /// RequiredPoint, and any other index gives null.
    /// </summary>
    object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
    {
      switch (index) {
      case 0: return RequiredPoint;

      default: return null;
      }
    }

    /// <summary>
    /// For index 0 the long converts to a Number; any other index gives a default Number.
    /// </summary>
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
      // The cast unboxes, so value must be a boxed long: a boxed int or a null throws. Unknown
      // indexes are ignored without error.
      case 0: RequiredPoint = (long)value; break;
      }
    }

    void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
    {
      switch (index) {
      // Uses the Number's explicit conversion to long; other indexes are ignored.
      case 0: RequiredPoint = (long)value; break;
      }
    }

    #endregion
      
    #region TableReference

    /// <summary>
    /// マスターテーブルリポジトリ
    /// </summary>

    protected MasterRepository MasterRepository => _masters;

    /// <summary>
    /// Subclasses that list IDependent again supply their own implementation, and it writes this
    /// same field.
    /// </summary>
    void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
      _masters = repository;
    }
    #endregion
    
  }

} // Belsavio
