/*
 * Base for every kind of map tile detail, keyed by its position index. Position also serves as its
 * Id and its Identity. Its properties combine the tile's own data with the injected SyncRepository
 * (current user, city position, jobs, server time, rally attacks, events) to work out who is on
 * the tile, how far away it is, when it expires and whether it can be collected. New and the
 * static constructor map each FieldDetailType to a concrete subclass for deserialization. Both
 * repositories must be injected before any property that reads _inventories or _masters is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels {

    [KnownTypes(typeof(FieldDetailEmpire), typeof(FieldDetailResource), typeof(FieldDetailFieldBoss), typeof(FieldDetailCrystalCastle), typeof(FieldDetailObstacle), typeof(FieldDetailWarTrace), typeof(FieldDetailDriftingFieldBossTrace), typeof(FieldDetailNpcEmpire))]
    public abstract class FieldDetail
        : IExpiration,
          IIdentifiable,
          IServerSyncObject,
          IRecordAccessor,
          IRecordNumberAccessor,
          IDependent<SyncRepository>,
          IDependent<MasterRepository> {

        public int Id => this.Position.Value;

        /// <summary>
        /// Picks the user tied to the tile according to the subtype. This is the owner of an
        /// empire, the NPC user of an NPC empire, the victor of a war trace, or the domination
        /// alliance leader of an actual crystal castle. Other types return null.
        /// </summary>
        public IUser User {
            get {
                switch (this.Discriminator) {
                    case FieldDetailType.Empire:
                        return ((FieldDetailEmpire) this).Owner;

                    case FieldDetailType.NpcEmpire:
                        return ((FieldDetailNpcEmpire) this).NpcUser;

                    case FieldDetailType.Resource:
                        var res = this as IFieldResource;
                        // A resource tile has a user only while a collection is still running. For
                        // example, a job collection at Progress 0.4 returns its UserOutline, while
                        // one at 1.0, or no job collection at all, returns null.
                        return res.JobCollection == null || 1f <= res.JobCollection.Progress ? null : res.JobCollection.UserOutline;

                    case FieldDetailType.CrystalCastle:
                        var castle = ((FieldDetailCrystalCastle) this).CrystalCastle;
                        // Only an actual castle has a leader; a castle part returns null.
                        return castle.Discriminator == CrystalCastleType.Actual ? ((CrystalCastleActual) castle).DominationAllianceLeader : null;

                    case FieldDetailType.WarTrace:
                        return ((FieldDetailWarTrace) this).Victor;

                    default:
                        return null;
                }
            }
        }

        public double Distance {
            get {
                // Details that report an actual position, such as castle parts, are measured from
                // that position; all other details use their own Position.
                var actualPositioner = this as IFieldDetailActualPositioner;
                var actualPosition = actualPositioner == null ? this.Position : actualPositioner.ActualPosition;
                return PositionIndex.GetDistance((PositionIndex) this._inventories.CityPosition.Item, actualPosition);
            }
        }

        public DateTimeOffset ExpiredDate {
            // Calls GetExpiredDate once and caches the result, so later changes to what a subclass
            // would compute are not seen.
            get { return this._expiredData ?? (this._expiredData = this.GetExpiredDate()).Value; }
        }

        /// <summary>
        /// The base never expires; subclasses override this to give a finite date.
        /// </summary>
        protected virtual DateTimeOffset GetExpiredDate() {
            return ExpirationExtensions.Eternal;
        }

        protected SyncTime SyncTime => this._inventories.Time;

        public UserRelationship Relationship {
            get {
                var currentUser = this._inventories.User.Item;
                return currentUser.GetRelationship(this.User);
            }
        }

        private bool HasSelfMarch {
            // True when any job with Self relationship is headed for this position.
            get { return IsDestinated(this._inventories.Jobs.Items, UserRelationship.Self, this.Position); }
        }

        /// <summary>
        /// Collectable only means a resource tile that no Self job is already targeting and that
        /// has no user from an unfinished collection.
        /// </summary>
        public bool IsCollectable => this.Discriminator == FieldDetailType.Resource && !this.HasSelfMarch && this.User == null;

        private static bool IsDestinated(IEnumerable<Job> jobs, UserRelationship relationship, Position destination) {
            return jobs.Any(job => relationship == job.Relationship && job.IsDestinated(destination));
        }

        public virtual TimeSpan RemainderTime {
            get {
                // The result is clamped at zero. An expiry 30 seconds ahead gives 30 seconds, and
                // an expiry already past gives TimeSpan.Zero instead of a negative span; an
                // Eternal date leaves a very large remainder.
                var remainderTime = this.ExpiredDate - this.SyncTime.CurrentServerTime;
                if (remainderTime.Ticks <= 0L) {
                    return TimeSpan.Zero;
                }
                return remainderTime;
            }
        }

        public bool IsRemovedOnServer { get; set; }

        public bool IsAddedOnServer { get; set; }

        public bool IsUpdatedOnServer { get; set; }

        /// <summary>
        /// Resets all three server-change flags together, so callers that have handled an add,
        /// remove or update do not see it again.
        /// </summary>
        public void ClearOnServerFlag() {
            this.IsAddedOnServer = false;
            this.IsRemovedOnServer = false;
            this.IsUpdatedOnServer = false;
        }

        public virtual bool IsObjectPart => false;

        public virtual int? DisplayGrade => null;

        public virtual string DisplayName => null;

        /// <summary>
        /// Only empire tiles can report no-war; every other type is false no matter what the
        /// repository says.
        /// </summary>
        public bool IsNoWar => this.Discriminator == FieldDetailType.Empire && this._inventories.IsNoWar();



        /// <summary>
        /// Matches rally attacks whose destination is this tile's position, compared with ==
        /// between the two positions.
        /// </summary>
        public INotifyItemChangedInventory<RallyAttackInfo> RallyAttackInfos => this._inventories.RallyAttacks.Where(x=>x.Destination.Position == this.Position);

        /// <summary>
        /// Holds the rally attack whose promoter stands on this tile.
        /// </summary>
        public INotifyItemChangedItem<RallyAttackInfo> PromotedRallyAttackInfo => this._inventories.RallyAttacks.GetItemHolder(x=>x.Promoter.Position == this.Position);



        private bool IsOtherWorldUserInPresentWorld {
            get {
                var self = this._inventories.User.Item;
                // True when the tile's user is in the same present world as the current user but
                // comes from a different home world.
                return self.PresentWorldId == this.User?.PresentWorldId && self.HomeWorldId != this.User?.HomeWorldId;
            }
        }

        public bool IsOtherWorldUserInUniversalWar {
            get {
                var eventRepository = this._inventories.EventRepository;
                return this.IsOtherWorldUserInPresentWorld && eventRepository.IsUniversalWar;
            }
        }

        private bool IsSameWorldUserInPresentWorld {
            get{
                var self = this._inventories.User.Item;
                // The same check with matching home worlds, meaning a user from the current user's
                // own world.
                return self.PresentWorldId == this.User?.PresentWorldId && self.HomeWorldId == this.User?.HomeWorldId;
            }
        }

        public bool IsSameWorldUserInUniversalWar {
            get {
                var eventRepository = this._inventories.EventRepository;
                return this.IsSameWorldUserInPresentWorld && eventRepository.IsUniversalWar;
            }
        }

        /// <summary>
        /// The base returns the default FieldDetailType; every concrete subclass overrides it, and
        /// User, IsCollectable and IsNoWar branch on the value.
        /// </summary>
        public virtual FieldDetailType Discriminator => new FieldDetailType();
        public PositionIndex Position { get; set; }
        DateTimeOffset? _expiredData;
        protected SyncRepository _inventories;
        protected MasterRepository _masters;

        public FieldDetail() {
        }

        public FieldDetail(PositionIndex position) {
            this.Position = position;
        }

        /// <summary>
        /// Maps each discriminator to an empty subclass instance. Any value not listed falls back
        /// to FieldDetailEmpire instead of throwing.
        /// </summary>
        public static FieldDetail New(FieldDetailType disc) {
            switch (disc) {
                case FieldDetailType.Empire:
                    return new FieldDetailEmpire();

                case FieldDetailType.Resource:
                    return new FieldDetailResource();

                case FieldDetailType.FieldBoss:
                    return new FieldDetailFieldBoss();

                case FieldDetailType.CrystalCastle:
                    return new FieldDetailCrystalCastle();

                case FieldDetailType.Obstacle:
                    return new FieldDetailObstacle();

                case FieldDetailType.WarTrace:
                    return new FieldDetailWarTrace();

                case FieldDetailType.DriftingFieldBossTrace:
                    return new FieldDetailDriftingFieldBossTrace();

                case FieldDetailType.NpcEmpire:
                    return new FieldDetailNpcEmpire();
            }
            return new FieldDetailEmpire();
        }

        /// <summary>
        /// Registers position as field 0 for the base type, along with the same eight subclasses
        /// the KnownTypes attribute lists. Subclasses register position again at index 0 and add
        /// their own fields from index 1.
        /// </summary>
        static FieldDetail() {
            var recFields = new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(PositionIndex),
                    "position",
                    0,
                    true)
            };
            TypeRepository.Register(
                typeof(FieldDetail),
                new MergedBaseTypeInfo(
                    typeof(FieldDetail),
                    recFields,
                    1747353057,
                    new Type[] {
                        typeof(FieldDetailEmpire),
                        typeof(FieldDetailResource),
                        typeof(FieldDetailFieldBoss),
                        typeof(FieldDetailCrystalCastle),
                        typeof(FieldDetailObstacle),
                        typeof(FieldDetailWarTrace),
                        typeof(FieldDetailDriftingFieldBossTrace),
                        typeof(FieldDetailNpcEmpire)
                    },
                    null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.Position;
            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    // PositionIndex goes through int on its way to Number, and SetNumber reverses
                    // this through int as well.
                    return (Number) (int) this.Position;
            }
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.Position = ((PositionIndex) (value));
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    this.Position = ((PositionIndex) (int) (value));
                    break;
            }
        }

        /// <summary>
        /// The identity is derived from the position, so two details at the same position share an
        /// identity.
        /// </summary>
        Identity IIdentifiable.Id => this.Position.Value.ToIdentity();

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            this._inventories = repository;
        }

        protected MasterRepository MasterRepository => this._masters;

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
        }
    }
}
