/*
 * Maps the device clock onto server time and answers game-state queries over a shared
 * SyncRepository. SyncTime stores one server/client time pair and derives a fixed lag, which later
 * readings add to the local clock. UserRepository, EquipmentRepository, ValiantRepository and
 * VipRepository each keep the parent SyncRepository and filter its inventories on demand rather
 * than copying them. EquipmentRepository and ValiantRepository cache some derived values, and the
 * equipment cache is cleared by a change subscription. The Bind extension in 仮 passes every API
 * response body into both the sync inventories and the master repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon;
using GeneratedCommon.Api;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Tasks;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
  public class SyncTime
  {
    /// <summary>
    /// Device "now" as a DateTimeOffset carrying the current zone's offset for that moment.
    /// </summary>
    private static DateTimeOffset LocalDateTime
    {
      get
      {
        var now = DateTime.Now;
        var timezoneOffset = TimeZone.CurrentTimeZone.GetUtcOffset(now);
        // DateTimeOffset rejects a Local-kind DateTime whose offset differs from the system zone,
        // so the kind is cleared and the explicit offset is used as given.
        var kindDateTime = DateTime.SpecifyKind(now, DateTimeKind.Unspecified);
        return new DateTimeOffset(kindDateTime, timezoneOffset);
      }
    }

    /// <summary>
    /// Example: synced at server 10:00:05 and client 10:00:00 gives a lag of 5 s, so a local
    /// reading of 10:01:00 reports server 10:01:05.
    /// </summary>
    public DateTimeOffset CurrentServerTime => LocalDateTime + TimeLag;
    public DateTimeOffset LastSynchronizedServerTime { get; private set; }
    public DateTimeOffset LastSynchronizedClientTime { get; private set; }
    public TimeSpan TimeLag { get; private set; }

    /// <summary>
    /// Measured on the local clock only, so it does not depend on the lag.
    /// </summary>
    public TimeSpan ElapsedTimeSpan => LocalDateTime - LastSynchronizedClientTime;

    public SyncTime(DateTimeOffset lastSynchronizedServerTime) : this(lastSynchronizedServerTime, LocalDateTime) { }

    public SyncTime(DateTimeOffset servetTime, DateTimeOffset clientTime)
    {
      this.Synchronize(servetTime, clientTime);
    }
    internal void Synchronize(DateTimeOffset servetTime, DateTimeOffset clientTime)
    {
      LastSynchronizedClientTime = clientTime;
      LastSynchronizedServerTime = servetTime;
      // The lag is fixed here and reused until the next Synchronize call, so drift in the device
      // clock after syncing is not corrected.
      TimeLag = LastSynchronizedServerTime - LastSynchronizedClientTime;
    }

    public float GetProgress(DateTimeOffset beginServerDate, DateTimeOffset endServerDate)
      => MyMath.Normalize(CurrentServerTime, beginServerDate, endServerDate);

    /// <summary>
    /// Completes when the server clock reaches serverTime, with the wait measured on the local
    /// clock through the stored lag.
    /// </summary>
    public Task AwaitFor(DateTimeOffset serverTime, CancellationToken ct)
    {
      var delta = serverTime - CurrentServerTime;
      // A target already in the past completes at once, without scheduling a delay.
      if (delta.Ticks < 0) return Task.CompletedTask;
      // Task.Delay rejects waits longer than Int32.MaxValue milliseconds (about 24.8 days), so
      // such waits go to ct.ToTaskWithCanceled() instead of a timer.
      if (delta.TotalMilliseconds > Int32.MaxValue) return ct.ToTaskWithCanceled();
      return Task.Delay(delta, ct);
    }
  }

  public class UserRepository
  {
    private readonly SyncRepository _parent;

    internal UserRepository(SyncRepository parent)
    {
      _parent = parent;
    }

    public INotifyItemChangedItem<User> User => _parent.User;

    public INotifyItemChangedItem<Position> CityPosition => _parent.CityPosition;

    public INotifyItemChangedItem<bool> IsPortableAccountRegistered => _parent.IsPortableAccountRegistered;

    private INotifyItemChangedInventory<Job> Jobs => _parent.Jobs;

    /// <summary>
    /// Only boost jobs with the Barrier parameter code and time still remaining count.
    /// </summary>
    public bool HasBarrier => Jobs.Items
        .OfType<JobBoost>()
        .Where(x => x.Code.ParameterCode == ParameterCode.Barrier && x.RemainderTime > TimeSpan.Zero)
        .Any();

    public bool HasJobCollection => Jobs.Items
        .OfType<JobCollection>()
        .Where(x => x.Relationship == UserRelationship.Self)
        .Any();

    /// <summary>
    /// True when any march comes from another user (relative to the current user) and its target
    /// flags include the given type.
    /// </summary>
    public bool HasEnemyMarchFor(MarchTargetType type) => Jobs.Items
        .OfType<JobMarch>()
        .Where(x => User.Item.GetRelationship(x.UserOutline) == UserRelationship.Other && MarchTargetTypeExtensions.HasFlag(x.MarchTargetType, type))
        .Any();

    /// <summary>
    /// Reads JobRepository.Jobs rather than the parent's Jobs, keeping only operational jobs owned
    /// by the current user that carry soldiers.
    /// </summary>
    internal IEnumerable<IOperationalJob> GetOperationalJobSoldiers()
      => _parent.JobRepository.Jobs.Items
      .OfType<IOperationalJob>()
      .Where(x => x.User.Id == User.Item.Id && x.Soldiers != null);

    public bool IsInCentral()
    {
      var position = CityPosition.Item;
      // A city position with no teleport area counts as outside the centre.
      var area = _parent.WorldTerrain.TeleportAreas.GetAreaOrDefault((PositionIndex)position);
      return area != null && area.IsCentral;
    }
  }

  public class EquipmentRepository : IEnhancerRepository
  {
    private readonly SyncRepository _parent;

    private IEnumerable<Enhancer> _usedEnhancers;

    internal EquipmentRepository(SyncRepository parent)
    {
      _parent = parent;

      // Any change to the equipment inventory drops the cached list, so the next UsedEnhancers
      // read rebuilds it.
      parent.Equipments.Changed.Subscribe(x => _usedEnhancers = null);
    }

    public INotifyItemChangedInventory<Equipment> Equipments => _parent.Equipments;
    public INotifyItemChangedInventory<Enhancer> Enhancers => _parent.Enhancers;
    public INotifyItemChangedItem<InventoryCapacity> EquipmentCapacity => _parent.EquipmentCapacity;
    public IEnumerable<Enhancer> UsedEnhancers
    {
      get
      {
        // Rebuilt lazily: groups every available slot id across all equipment (after Values()) and
        // counts repeats. Example: slots with ids 5, 5 and 7 yield Enhancer(5, 2) and Enhancer(7,
        // 1).
        if (this._usedEnhancers == null)
        {
          // equipmentが改修された際に改修済みスロットを記録し、改修済みマスターデータIDごとの権利を所有しているという印にする
          _usedEnhancers = Equipments.Items
            .SelectMany(x => x.AvailableEnhancerSlots.Select(y => (int?)y.Id))
            .Values()
            .GroupBy(x => x)
            .Select(x => new Enhancer(x.Key, x.LongCount()).With(_parent.Masters).With(_parent))
            .ToArray();
        }
        return _usedEnhancers;
      }
    }

    public Equipment GetEquipment(int id)
      => Equipments.GetItem(id.ToIdentity());

    public IEnumerable<Equipment> GetEquipments(int sort = 0)
      => Equipments.GetItems(sort);

    public IEnumerable<Equipment> GetEquipments(BodyPart part, int sort = 0)
      => this.GetEquipments(sort).Filter(part);

    public int TotalCount => Equipments.Items.Count();

    /// <summary>
    /// True once the item count reaches capacity: with capacity 100 and 100 items this is true and
    /// CapacityRemainder is 0.
    /// </summary>
    public bool IsCapacityLack => EquipmentCapacity.Item.Value <= TotalCount;

    /// <summary>
    /// Goes negative when the count exceeds capacity.
    /// </summary>
    public long CapacityRemainder => EquipmentCapacity.Item.Value - TotalCount;
  }

  public static class EnhancerRepositoryExtensions
  {
    public static Enhancer GetEnhancer(this IEnhancerRepository r, int id)
      => r.Enhancers.GetItem(id.ToIdentity());
    public static IEnumerable<Enhancer> GetEnhancers(this IEnhancerRepository r)
      => r.Enhancers.GetItems(0);
  }

  public static class ValiantRepositoryExtensions
  {
    public static Valiant GetValiant(this ValiantRepository r, int id)
      => r.Valiants.GetItem(id.ToIdentity());

    public static IEnumerable<Valiant> GetValiants(this ValiantRepository r)
      => r.Valiants.GetItems(0);

    public static bool HasHero(this ValiantRepository r) => r.Valiants.Items.Any();
  }

  public class ValiantRepository
  {
    private readonly SyncRepository _parent;
    private INotifyItemChangedItem<Valiant> _hero;
    private IObservable<int> _currentEquipmentSuiteChanged;

    internal ValiantRepository(SyncRepository parent)
    {
      _parent = parent;
    }

    public INotifyItemChangedInventory<Valiant> Valiants => _parent.Valiants;
    public INotifyItemChangedInventory<ValiantHero> Heroes => Valiants.Where(x => x.IsHero).Select(x => (ValiantHero)x);

    public IChangeable<Valiant> AsChangeable() => _parent._Valiants;

    public INotifyItemChangedItem<Valiant> Hero
    {
      get
      {
        if (this._hero == null)
        {
          // The holder is created once and reused on later reads.
          this._hero = Valiants.GetItemHolder(v => v.IsHero);
        }
        return _hero;
      }
    }

    /// <summary>
    /// Cached observable, but Observable.Create runs per subscriber, so each subscriber captures
    /// its own starting suite id. The current id is not emitted; only later changes are.
    /// </summary>
    public IObservable<int> CurrentEquipmentSuiteChanged
      => this._currentEquipmentSuiteChanged ?? (this._currentEquipmentSuiteChanged = Observable.Create<int>(e =>
      {
        int? prevId = Hero.Item?.EquipmentSuiteId;
        return this.Hero.SubscribeItemChanged(t =>
        {
          if (prevId != t.EquipmentSuiteId)
          {
            prevId = t.EquipmentSuiteId;
            e.OnNext(t.EquipmentSuiteId);
          }
        });
      }));

    /// <summary>
    /// Requires that a hero exists and that no job of the current user is using that hero.
    /// </summary>
    public bool HeroInCity => this.Valiants.Items.Any(x => x.IsHero) && GetHeroJob().Item == null;

    /// <summary>
    /// Unlike HeroInCity, this does not check that a hero exists.
    /// </summary>
    public IObservable<bool> HeroInCityChanged
      => GetHeroJob().Changed.Select(x => x.Item == null);


    /// <summary>
    /// Builds a new holder on each call, so each caller observes its own holder.
    /// </summary>
    private InventoryItemHolder<Job> GetHeroJob()
      => this._parent.JobRepository.Jobs.GetItemHolder(x => IsHeroIn(x));

    private bool IsHeroIn(Job j)
    {
      // Only the current user's operational jobs whose valiant belongs to the current user and is
      // marked as a hero count; a null IsHero counts as not a hero.
      if (j.Relationship != UserRelationship.Self) return false;

      var battleIJob = j as IOperationalJob;
      if (battleIJob == null) return false;

      if (battleIJob.GetValiant() is ValiantInfo valiant)
        if (valiant.OwnerUserId == this._parent.User.Item?.Id)
          if (valiant.ValiantMaster.IsHero ?? false)
            return true;

      return false;
    }

    public bool IsUnlocked(int templateId)
    {
      // A template counts as unlocked exactly when an unlock record exists for its id.
      return _parent.ValiantTemplateUnlockInformations.GetItem(templateId.ToIdentity()) != null;
    }

    public bool IsUnlockedSkin(int templateId, int skinTemplateId)
    {
      return _parent.ValiantTemplateUnlockInformations.GetItem(templateId.ToIdentity())?.IsUnlockedSkin(skinTemplateId) ?? false;
    }
  }

  public class VipRepository
  {
    private readonly SyncRepository _parent;

    private INotifyItemChangedInventory<Consumable> UsedVipConsumables => _parent.UsedVipConsumables;
    public IEnumerable<VipRankMaster> VipRankMasters => _parent.Masters.VipRanks;
    public bool HasActivatingVip => ActivatingVipJob != null;
    /// <summary>
    /// The first value is read when this property is accessed, not at subscription. Each Jobs
    /// change re-evaluates it, and repeated equal values are suppressed.
    /// </summary>
    public IObservable<bool> HasActivatingVipChanged
      => Observable.Return(HasActivatingVip)
      .Concat(_parent.Jobs.Changed.Select(_ => HasActivatingVip))
      .DistinctUntilChanged();
    public JobBoost ActivatingVipJob => _parent.Jobs.Items
      .OfType<JobBoost>()
      .Where(x => x.Code.ParameterCode == ParameterCode.ActivateVip)
      .FirstOrDefault();
    /// <summary>
    /// Null while no VIP boost is active, even though a point-based rank still exists.
    /// </summary>
    public int? VipRank => this.HasActivatingVip ? (int?)this.VipRankFromPoint : null;
    public int VipRankFromPoint => this.CurrentVipRankMaster.Rank;
    public VipRankMaster CurrentVipRankMaster => GetVipRankMasterFromPoint(_parent.VipPoint.Item);
    /// <summary>
    /// Same pattern as HasActivatingVipChanged, driven by VipPoint changes.
    /// </summary>
    public IObservable<int> VipRankFromPointChanged
      => Observable.Return(VipRankFromPoint)
      .Concat(_parent.VipPoint.Changed.Select(_ => VipRankFromPoint))
      .DistinctUntilChanged();

    internal VipRepository(SyncRepository parent)
    {
      _parent = parent;
    }

    public VipRankMaster GetVipRankMasterFromRank(int rank) => _parent.Masters.GetVipRank(rank);
    public VipRankMaster GetVipRankMasterFromPoint(long vipPoint) => _parent.Masters.GetVipRankMasterFromPoint(vipPoint);

    public ILevelParameter GetVipRankParameter(long? vipPoint = null)
      => new VipRankParameter(_parent.Masters, vipPoint ?? _parent.Current.VipPoint.Item);

    public IObservable<Badge> DeliveredVipRankRewardBadgeChanged
    {
      get
      {
        // Without a stored badge, a VipRankReward badge with value 0 is emitted first.
        var initialItem = _parent.Badges.GetItem(BadgeType.VipRankReward.ToIdentity()) ?? new Badge(BadgeType.VipRankReward, 0);
        var vipChanged = _parent.Badges.ItemChanged().Where(x => x.Type == BadgeType.VipRankReward);
        return Observable.Concat(Observable.Return(initialItem), vipChanged);
      }
    }

    public IEnumerable<Consumable> GetVipConsumables()
    {
      var master = this.CurrentVipRankMaster;
      if (master.Consumables == null)
        return Enumerable.Empty<Consumable>();

      var result = master.Consumables.Select(x => CreateVipConsumable(x.MasterId, x.Quantity)).ToArray();
      // Sorted by ascending MasterId through ItemSortHelper.
      Array.Sort(result, (x, y) => ItemSortHelper.AscendingOrder(x.MasterId, y.MasterId));
      return result;
    }
    private Consumable CreateVipConsumable(int masterId, long maxQuantity)
    {
      var usedItem = UsedVipConsumables.GetItem(masterId.ToIdentity());
      // The remaining amount is the rank's maximum minus the recorded use. Example: maximum 5 with
      // 2 used gives 3. An unused item gets the full maximum.
      Consumable c = (usedItem != null) ? usedItem.Create(maxQuantity - usedItem.Quantity) : new Consumable(masterId, maxQuantity);
      c.SetRepository(this._parent.Masters);
      return c;
    }

    public Consumable GetVipConsumable(int masterId)
    {
      var master = this.CurrentVipRankMaster;
      if (master.Consumables == null)
        return null;

      var rewardConsumable = master.Consumables.FirstOrDefault(x => x.MasterId == masterId);
      // A masterId not granted by the current rank gets a maximum of 0, so its remaining amount is
      // 0 minus any recorded use.
      long quantity = rewardConsumable?.Quantity ?? 0;

      return this.CreateVipConsumable(masterId, quantity);
    }
  }

  public static class 仮
  {
    public static IDisposable Bind(this IApi api, SyncRepository inventories, MasterRepository masters)
    {
      // Disposing the returned subscription stops forwarding. Responses without content are
      // skipped, and each message reaches the inventories before the masters.
      return api.Responded
        .Subscribe(x =>
        {
          if (x.ResponseContent == null) return;
          var msg = x.ResponseContent;
          inventories.SetMessage(msg, masters);
          masters.SetMessage(msg, inventories);
        });
    }
  }
}
