/*
 * Facade classes over one shared SyncRepository, each taking the parent in an internal
 * constructor. They expose parts of its inventories with derived queries about the player's jobs
 * and city position, equipment and enhancer usage, valiants and the hero, and events. Most members
 * read the parent on every call. UsedEnhancers, Hero and CurrentEquipmentSuiteChanged keep their
 * first result in a field, and only UsedEnhancers is reset, whenever equipment changes.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Repository;
using WelneLio.Inventories;
using WelneLio.Exceptions;

namespace Belsavio.DataModels
{
    public class UserRepository
    {
        private readonly SyncRepository _parent;

        internal UserRepository(SyncRepository parent)
        {
            _parent = parent;
        }

        public INotifyItemChangedItem<User> User { get { return _parent.User; } }
        public INotifyItemChangedItem<Position> CityPosition { get { return _parent.CityPosition; } }
        public INotifyItemChangedItem<bool> IsPortableAccountRegistered { get { return _parent.IsPortableAccountRegistered; } }
        INotifyItemChangedInventory<Job> Jobs { get { return _parent.Jobs; } }

        /// <summary>
        /// A barrier is active while a boost job with the Barrier parameter code still has time
        /// remaining.
        /// </summary>
        public bool HasBarrier => Jobs.Items.OfType<JobBoost>().Where(x => x.Code.ParameterCode == ParameterCode.Barrier && x.RemainderTime > System.TimeSpan.Zero).Any();

        public bool HasJobCollection => Jobs.Items.OfType<JobCollection>().Any(x => x.Relationship == UserRelationship.Self);

        public bool HasEnemyMarchFor(MarchTargetType type)
        {
            // Counts only marches by users classed as Other, so own and allied marches are
            // skipped, and requires the march target flags to include the given type.
            return Jobs.Items.OfType<JobMarch>().Any(x => User.Item.GetRelationship(x.UserOutline) == UserRelationship.Other && MarchTargetTypeExtensions.HasFlag(x.MarchTargetType, type));
        }

        internal IEnumerable<IOperationalJob> GetOperationalJobSoldiers()
        {
            // Assumes every operational job also implements IBattleJob and IJobSoldier; otherwise
            // the casts throw InvalidCastException.
            return _parent.JobRepository.Jobs.Items.OfType<IOperationalJob>().Where(x => ((IBattleJob)x).User.Id == User.Item.Id && ((IJobSoldier)x).Soldiers != null);
        }

        public bool IsInCentral()
        {
            // Converts the city position to an area index; if no teleport area matches, the result
            // is not central.
            var area = (PositionIndex)CityPosition.Item;
            var r = _parent.WorldTerrain.TeleportAreas.GetAreaOrDefault(area);
            return r != null && r.IsCentral;
        }
    }

    public class EquipmentRepository : IEnhancerRepository
    {
        readonly SyncRepository _parent;

        internal EquipmentRepository(SyncRepository parent)
        {
            _parent = parent;
            // Clearing the cache on any equipment change makes the next UsedEnhancers read
            // recount.
            parent.Equipments.Changed.Subscribe(x => _usedEnhancers = null);
        }

        public INotifyItemChangedInventory<Equipment> Equipments { get { return _parent.Equipments; } }

        public INotifyItemChangedInventory<Enhancer> Enhancers { get { return _parent.Enhancers; } }

        public INotifyItemChangedItem<InventoryCapacity> EquipmentCapacity { get { return _parent.EquipmentCapacity; } }

        IEnumerable<Enhancer> _usedEnhancers;
        public IEnumerable<Enhancer> UsedEnhancers
        {
            get
            {
                if (_usedEnhancers == null)
                {
                    // Counts how many slots across all equipment hold each enhancer id, e.g. id 7
                    // in two slots and id 9 in one give Enhancer(7, 2) and Enhancer(9, 1), each
                    // given the masters and the sync repository.
                    _usedEnhancers = Equipments.Items.SelectMany(x => x.EnhancerSlots.Select(y => y.Id)).Values()
                        .GroupBy(x => x)
                        .Select(x => new Enhancer(x.Key, x.Count()).With(_parent.Masters).With(_parent)).ToArray();
                }
                return _usedEnhancers;
            }
        }

        public Equipment GetEquipment(int id)
        {
            return Equipments.GetItem(id);
        }

        public IEnumerable<Equipment> GetEquipments(int sort = 0)
        {
            return Equipments.GetItems(sort);
        }

        public IEnumerable<Equipment> GetEquipments(BodyPart part, int sort = 0)
        {
            return GetEquipments(sort).Filter(part);
        }

        public int TotalCount { get { return Equipments.Items.Count(); } }

        /// <summary>
        /// Capacity is lacking once the count reaches it, e.g. capacity 50 with 50 items is lacking
        /// with a remainder of 0, and more items than capacity give a negative remainder.
        /// </summary>
        public bool IsCapacityLack { get { return EquipmentCapacity.Item.Value <= TotalCount; } }

        public long CapacityRemainder { get { return EquipmentCapacity.Item.Value - TotalCount; } }
    }

    public class ValiantRepository
    {
        readonly SyncRepository _parent;

        internal ValiantRepository(SyncRepository parent)
        {
            _parent = parent;
        }

        public INotifyItemChangedInventory<Valiant> Valiants { get { return _parent.Valiants; } }

        public INotifyItemChangedInventory<ValiantHero> Heroes { get { return Valiants.Where(x => x.IsHero).Select(x => (ValiantHero)x); } }

        public IChangeable<Valiant> AsChangeable() { return _parent._Valiants; }

        INotifyItemChangedItem<Valiant> _hero;
        public INotifyItemChangedItem<Valiant> Hero
        {
            get
            {
                if (_hero == null)
                {
                    // Built on the first read and reused afterwards.
                    _hero = Valiants.GetItemHolder(v => v.IsHero);
                }
                return _hero;
            }
        }

        IObservable<int> _currentEquipmentSuiteChanged;
        public IObservable<int> CurrentEquipmentSuiteChanged
        {
            get
            {
                // Created once; each subscriber records the hero's suite id when it subscribes,
                // and is sent a new id only when a later hero change differs from the last id
                // seen.
                return _currentEquipmentSuiteChanged ?? (_currentEquipmentSuiteChanged = Observable.Create<int>(e =>
                {
                    var prevId = Hero.Item?.EquipmentSuiteId;
                    return Hero.SubscribeItemChanged(t => { if (prevId != t.EquipmentSuiteId) { prevId = t.EquipmentSuiteId; e.OnNext(t.EquipmentSuiteId); } });
                }));
            }
        }

        /// <summary>
        /// True only when a hero valiant exists and no own operational job carries it.
        /// </summary>
        public bool HeroInCity { get { return Valiants.Items.Any(x => x.IsHero) && GetHeroJob().Item == null; } }

        public IObservable<bool> HeroInCityChanged { get { return GetHeroJob().Changed.Select(x => x.Item == null); } }

        /// <summary>
        /// Builds a new holder on each call, so HeroInCityChanged gives a fresh stream on every
        /// read.
        /// </summary>
        InventoryItemHolder<Job> GetHeroJob() { return _parent.JobRepository.Jobs.GetItemHolder(x => IsHeroIn(x)); }

        bool IsHeroIn(Job j)
        {
            // A job carries the hero only if it is the player's own operational job, its valiant
            // belongs to the current user, and that valiant's master marks it as a hero.
            if (j.Relationship != UserRelationship.Self) return false;
            var opJob = j as IOperationalJob;
            if (opJob == null) return false;
            var valiant = ((IBattleJob)opJob).GetValiant();
            if (valiant == null) return false;
            if (valiant.OwnerUserId != _parent.User.Item?.Id) return false;
            return valiant.ValiantMaster.IsHero == true;
        }
    }

    public static class EnhancerRepositoryExtensions
    {
        public static Enhancer GetEnhancer(this IEnhancerRepository r, int id)
        {
            return r.Enhancers.GetItem(id);
        }

        public static IEnumerable<Enhancer> GetEnhancers(this IEnhancerRepository r)
        {
            return r.Enhancers.GetItems(0);
        }
    }

    public class EventRepository
    {
        readonly SyncRepository _parent;

        internal EventRepository(SyncRepository parent)
        {
            _parent = parent;
        }

        public SyncTime Time { get { return _parent.Time; } }

        public INotifyItemChangedInventory<RankingEventOutline> RankingEventOutlines { get { return _parent.RankingEventOutlines; } }

        public INotifyItemChangedInventory<WarEvent> WarEvents { get { return _parent.WarEvents; } }

        public InventoryItemHolder<WarEvent> GetWarEventLightModeHolder()
        {
            // Holder over war events whose discriminator is LightMode.
            return WarEvents.GetItemHolder(e => e.Discriminator==WarEventType.LightMode);
        }
    }
}
