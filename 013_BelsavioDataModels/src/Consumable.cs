/*
 * Consumable is a stackable inventory record that holds only a master id and a quantity.
 * Everything else it reports, such as the option UI for using the item and whether it can be used
 * straight from the inventory, comes from its ConsumableMaster. That master is looked up through a
 * MasterRepository supplied by the internal constructor or by SetRepository. The static
 * constructor registers the two-field record layout with TypeRepository, and the explicit accessor
 * methods read and write the same indexes: 0 for master id and 1 for quantity. The repository must
 * be set before ConsumableMaster, OptionType, CanUseInInventory or Create are used.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;
using System.Collections.Generic;
using static Belsavio.DataModels.ConsumableCode;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
  public class Consumable : IStackable<Consumable>, IStackable, IIdentifiable, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
  {
    #region ﾒﾝﾊﾞ

    /// <summary>
    /// Other-type indices that CanUseInInventory rejects. ValiantSkillReset and
    /// TransmigrateTeleporter have their own cases in OptionType but are not in this set, so
    /// CanUseInInventory returns true for them.
    /// </summary>
    static readonly HashSet<int> _expectedOtherTypes =
            new HashSet<int>
            {
        (int)OtherConsumableIndex.Teleporter,
        (int)OtherConsumableIndex.BeginnersTeleporter,
        (int)OtherConsumableIndex.SecondaryAreaTeleporter,
        (int)OtherConsumableIndex.PrimaryAreaTeleporter,
        (int)OtherConsumableIndex.RandomTeleporter,
        (int)OtherConsumableIndex.ColosseumTeleporter,
        (int)OtherConsumableIndex.AllianceTeleporter,
        (int)OtherConsumableIndex.MarchCancel,
        (int)OtherConsumableIndex.UserRenaming,
        (int)OtherConsumableIndex.EnhancerRemover,
        (int)OtherConsumableIndex.ValiantMetamorphosing,
            };

    /// <summary>
    /// Null after the parameterless and serialization constructors until SetRepository runs; every
    /// master lookup goes through it.
    /// </summary>
    protected MasterRepository _masters;
    #endregion

    #region ﾒｿｯﾄﾞ
    /// <summary>
    /// Copies only the id and repository from the master, so Quantity starts at 0.
    /// </summary>
    internal Consumable(ConsumableMaster master)
    {
      MasterId = master.Id;
      _masters = master.Masters;
    }

    /// <summary>
    /// Builds a new stack of the same master with the given quantity and passes this instance's
    /// repository on through With. It reads ConsumableMaster, so it needs the repository already
    /// set.
    /// </summary>
    public Consumable Create(long quantity)
      => new Consumable(ConsumableMaster.Id, quantity).With(_masters);
    #endregion

    #region ﾌﾟﾛﾊﾟﾃｨ
    public ItemUseOptionType OptionType //使用時に表示するUI
    {
      // Chooses the UI first by consumable type and, for Other, by sub-index; every path that
      // breaks falls through to None.
      get
      {
        var code = ConsumableMaster.Code;
        switch (code.Type)
        {
          case ConsumableType.Acquisition:
            // Only an acquisition whose parameter code is valiant gets a choice; any other
            // acquisition ends at None.
            if (code.ParameterCode.IsValiant) return ItemUseOptionType.Valiant;
            break;
          //1択
          case ConsumableType.Boost:
            break;
          case ConsumableType.Shortening:
          case ConsumableType.MarchShortening:
            return ItemUseOptionType.Job;
          case ConsumableType.Other:
            switch (code.OtherIndex)
            {
              case OtherConsumableIndex.Teleporter:
              case OtherConsumableIndex.BeginnersTeleporter:
              case OtherConsumableIndex.SecondaryAreaTeleporter:
              case OtherConsumableIndex.PrimaryAreaTeleporter:
                return ItemUseOptionType.Position;

              case OtherConsumableIndex.RandomTeleporter:
              case OtherConsumableIndex.ColosseumTeleporter:
              case OtherConsumableIndex.AllianceTeleporter:
                return ItemUseOptionType.None;

              case OtherConsumableIndex.MarchCancel:
                return ItemUseOptionType.Job;
              case OtherConsumableIndex.UserRenaming:
                return ItemUseOptionType.UserRename;
              case OtherConsumableIndex.EnhancerRemover:
                return ItemUseOptionType.RemoveEnhancer;
              case OtherConsumableIndex.ValiantMetamorphosing:
                return ItemUseOptionType.ValiantMetamorphose;
              case OtherConsumableIndex.ValiantSkillReset:
                return ItemUseOptionType.Valiant;
              case OtherConsumableIndex.TransmigrateTeleporter:
                return ItemUseOptionType.PlatformInfo;
              // Other indices not listed above, such as one added later to the enum, also end at
              // None.
              default:
                break;
            }
            break;

          case ConsumableType.Artifact:
          case ConsumableType.CaptureDummyValiant:
          default: break;
        }

        return ItemUseOptionType.None;

      }
    }

    /// <summary>
    /// ｲﾝﾍﾞﾝﾄﾘ内で使用できるか
    /// 個数の増減やﾘｿｰｽの増減、ｲﾍﾞﾝﾄﾕﾆｯﾄなど1度の使用で終わるものに限る
    /// </summary>
    public bool CanUseInInventory()
    {
      // Worked cases: Boost returns true; Shortening returns false; Other with MarchCancel returns
      // false because it is in _expectedOtherTypes; Other with ValiantSkillReset returns true; a
      // type not listed returns true.
      var code = ConsumableMaster.Code;
      switch (code.Type)
      {
        case ConsumableType.Boost:
        case ConsumableType.Acquisition:
        case ConsumableType.CaptureDummyValiant:
          return true;

        case ConsumableType.Shortening:
        case ConsumableType.MarchShortening:

        case ConsumableType.SummonFieldBoss:
        case ConsumableType.Artifact:
          return false;

        case ConsumableType.Other:
          //その他に定義されているものも上記に含め使用不可とする
          if (_expectedOtherTypes.Contains((int)code.OtherIndex)) return false;
          return true;

        default:
          return true;
      }
    }

    public long AvailableQuantity => Quantity;// マスタのｺﾝｼｭｰﾏﾌﾞﾙはｺﾝｼｭｰﾏﾌﾞﾙごとに1ﾚｺｰﾄﾞの為
    /// <summary>
    /// The explicit IStackable members forward to the public properties, so inventory code and
    /// callers see the same values.
    /// </summary>
    long IStackable.Quantity
    {
      get => Quantity;
      set => Quantity = value;
    }

    int IStackable.MasterId
    {
      get => MasterId;
      set => MasterId = value;
    }

    Consumable IStackable<Consumable>.Create(long quantity) => Create(quantity);

    public int MasterId { get; set; }

    public long Quantity { get; set; }

    /// <summary>
    /// Identity comes from MasterId alone, so two stacks of the same master share one identity.
    /// </summary>
    Identity IIdentifiable.Id => MasterId.ToIdentity();

    private MasterRepository MasterRepository => _masters;

    /// <summary>
    /// Looked up on each access and not cached, so it follows the current repository and MasterId.
    /// </summary>
    public ConsumableMaster ConsumableMaster => MasterRepository.GetConsumable(MasterId);
    #endregion

    #region ｼﾘｱﾗｲｽﾞ
    /// <summary>
    /// Used by the factory registered below; it leaves MasterId at 0 and no repository.
    /// </summary>
    public Consumable()
    {
    }

    public Consumable(int masterId, long quantity)
    {
      MasterId = masterId;
      Quantity = quantity;
    }

    static Consumable()
    {
      // Field order here must match the index switches below: 0 is master_id (int) and 1 is
      // quantity (long).
      TypeRepository.Register(typeof(Consumable), new ComplexTypeInfo(typeof(Consumable), new[]
      {
        new RecordFieldInfo(typeof(int), "master_id", 0, true),
        new RecordFieldInfo(typeof(long), "quantity", 1, true),
      }, -1402708566, () => new Consumable(), null));
    }

    object IRecordAccessor.Get(int index)
    {
      // An unknown index returns null rather than throwing.
      switch (index)
      {
        case 0: return MasterId;
        case 1: return Quantity;
      }
      return null;
    }

    Number IRecordNumberAccessor.GetNumber(int index)
    {
      switch (index)
      {
        case 0: return (Number)MasterId;
        case 1: return (Number)Quantity;
      }
      return default(Number);
    }

    void IRecordAccessor.Set(int index, object value)
    {
      // Unboxing needs the exact boxed type, int for index 0 and long for index 1, or it throws
      // InvalidCastException; an unknown index is ignored.
      switch (index)
      {
        case 0: MasterId = (int)value; break;
        case 1: Quantity = (long)value; break;
      }
    }

    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
      // Same indexes as Set, but converting from Number explicitly instead of unboxing.
      switch (index)
      {
        case 0: MasterId = (int)value; break;
        case 1: Quantity = (long)value; break;
      }
    }

    void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
      // Injection point for the repository when the record was built without a master.
      _masters = repository;
    }
    #endregion

  }

  //その他ｺﾝｼｭｰﾏﾌﾞﾙ列挙の拡張
  public static class OtherConsumableIndexExtension
  {
    //その他ｺﾝｼｭｰﾏﾌﾞﾙ列挙からﾃﾚﾎﾟｰﾀｰ種別に変換
    public static ConsumableCode.TeleporterType ToTeleporterType(this OtherConsumableIndex id)
    {
      // Maps each of the eight teleporter indices to its TeleporterType; any other index, for
      // example MarchCancel, throws an Exception whose message includes the index.
      switch (id)
      {
        case OtherConsumableIndex.RandomTeleporter:
          return ConsumableCode.TeleporterType.Random;
        case OtherConsumableIndex.BeginnersTeleporter:
          return ConsumableCode.TeleporterType.Beginners;
        case OtherConsumableIndex.PrimaryAreaTeleporter:
          return ConsumableCode.TeleporterType.PrimaryArea;
        case OtherConsumableIndex.SecondaryAreaTeleporter:
          return ConsumableCode.TeleporterType.SecondaryArea;
        case OtherConsumableIndex.Teleporter:
          return ConsumableCode.TeleporterType.Normal;
        case OtherConsumableIndex.AllianceTeleporter:
          return ConsumableCode.TeleporterType.Alliance;
        case OtherConsumableIndex.ColosseumTeleporter:
          return ConsumableCode.TeleporterType.Colosseum;
        case OtherConsumableIndex.TransmigrateTeleporter:
          return ConsumableCode.TeleporterType.Transmigrate;

        default:
          throw new System.Exception($"想定外のインデックス OtherConsumableIndex: {id}");
      }
    }
  }
}
