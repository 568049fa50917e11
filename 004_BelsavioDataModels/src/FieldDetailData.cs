/*
 * Models what stands on one map position as an abstract base chosen by Discriminator, with
 * New(type) building the matching subclass for empire, resource, field boss, crystal castle or
 * obstacle. Answers about the spot are computed from the master and sync repositories, so both
 * SetRepository calls must come before those reads. These answers cover the occupying user,
 * distance from the player's city, expiry and time left, collectability and rallies aimed at it.
 * Position is the only serialized field and also serves as the identity.
 */
using System;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels {
	
	public abstract class FieldDetail: IExpiration, IIdentifiable, IServerSyncObject, IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository> {
		protected MasterRepository _masters;
		protected SyncRepository _inventories;

		/// <summary>
		/// Id reads Position.Value, and IIdentifiable.Id converts Position to int, so both
		/// identities come from the position.
		/// </summary>
		public int Id { get { return Position.Value; } }
		public UserOutline User {
			get {
				switch (Discriminator) {
					case FieldDetailType.Empire: return ((FieldDetailEmpire)this).Owner;
					case FieldDetailType.Resource: {
						var data = this as IFieldResource;
						// A resource counts as occupied only while its collection job exists and
						// its progress is below 1; a finished job yields no user.
						if (data.JobCollection == null || data.JobCollection.Progress >= 1) return null;
						return data.JobCollection.UserOutline;
					}
					case FieldDetailType.CrystalCastle: {
						var master = ((FieldDetailCrystalCastle)this).CrystalCastle;
						// Only an Actual crystal castle reports an alliance leader; any other kind
						// gives null.
						return master.Discriminator == CrystalCastleType.Actual ? ((CrystalCastleActual)master).DominationAllianceLeader : null;
					}
					case FieldDetailType.FieldBoss: {
						return null;
					}
				}
				return null;
			}
		}
		public double Distance {
			get {
				var p1 = (PositionIndex)_inventories.CityPosition.Item;
				var p2 = this.Position;
				var v = this as IFieldDetailActualPositioner;
				// Subtypes that implement IFieldDetailActualPositioner are measured from their
				// ActualPosition instead of the map Position.
				if (v != null) p2 = v.ActualPosition;
				return PositionIndex.GetDistance(p1, p2);
			}
		}
	
		/// <summary>
		/// GetExpiredDate runs once, on first read, and the result is kept; the base returns
		/// Eternal and subclasses may override it.
		/// </summary>
		public DateTimeOffset ExpiredDate { get { return _expiredData ?? (_expiredData = GetExpiredDate()).Value; } }
		protected virtual DateTimeOffset GetExpiredDate() { return ExpirationExtensions.Eternal; }

		protected SyncTime SyncTime { get { return _inventories.Time; } }
		private DateTimeOffset? _expiredData;

		public UserRelationship Relationship {
			get {
				var user = _inventories.User.Item;
				return user.GetRelationship(this.User);
			}
		}
		private bool HasSelfMarch {
			get { return IsDestinated(_inventories.Jobs.Items, UserRelationship.Self, (Position)this.Position); }
		}
		
		public bool IsCollectable {
			// A tile is collectable when it is a resource, nobody occupies it, and no job with the
			// Self relationship is already heading to it.
			get { return Discriminator == FieldDetailType.Resource && !HasSelfMarch && this.User == null; }
		}
		
		private static bool IsDestinated(System.Collections.Generic.IEnumerable<Job> jobs, UserRelationship relationship,
			Position destination) {
			return jobs.Any(job => job.Relationship == relationship && job.IsDestinated(destination));
		}
		/// <summary>
		/// Time left until ExpiredDate by server time, clamped so an expired tile reports zero
		/// rather than a negative span.
		/// </summary>
		public TimeSpan RemainderTime { get { var r = ExpiredDate - SyncTime.CurrentServerTime; if (r.Ticks <= 0) { return TimeSpan.Zero;} return r;} }

		public bool IsRemovedOnServer {
			get;
			set;
		}
		
		public bool IsAddedOnServer {
			get;
			set;
		}
		
		public bool IsUpdatedOnServer {
			get;
			set;
		}
		
		public void ClearOnServerFlag() {
			IsAddedOnServer = false;
			IsRemovedOnServer = false;
			IsUpdatedOnServer = false;
		}

		public virtual bool IsObjectPart {
			get { return false; }
		}

		public virtual int? DisplayGrade { get { return null; } }
		public virtual string DisplayName { get { return null; } }

		public bool IsNoWar { get {
				return this.Discriminator == FieldDetailType.Empire && _inventories.IsNoWar();
			} }
		public INotifyItemChangedInventory<RallyAttackInfo> RallyAttackInfos { get {
				// Keeps only the rallies from the sync repository whose destination is this
				// position.
				return _inventories.RallyAttacks.Where (x => x.Destination.Position == this.Position);
			}}
		public RallyAttackInfo GetPromotedRallyAttackInfo() {
			return RallyAttackInfos.Items.FirstOrDefault(x => x.IsPromoters);
		}

		public virtual FieldDetailType Discriminator { get { return default(FieldDetailType); } }
		public PositionIndex Position {
			get;
			set;
		}

		public FieldDetail() { }
		public FieldDetail(PositionIndex position) {
			Position = position;
		}
		public FieldDetail(FieldDetail x) : this(x.Position) {
		}

		/// <summary>
		/// Any type without its own case, Empire included, falls through to FieldDetailEmpire.
		/// </summary>
		public static FieldDetail New(FieldDetailType disc) {
			switch (disc) {
				case FieldDetailType.Resource: return new FieldDetailResource();
				case FieldDetailType.FieldBoss: return new FieldDetailFieldBoss();
				case FieldDetailType.CrystalCastle: return new FieldDetailCrystalCastle();
				case FieldDetailType.Obstacle: return new FieldDetailObstacle();
			}
			return new FieldDetailEmpire();
		}
		static FieldDetail() {
			TypeRepository.Register(typeof(FieldDetail), new MergedBaseTypeInfo(typeof(FieldDetail), new[]{new RecordFieldInfo(typeof(PositionIndex), "position", 0)}, 0x44782793, new[]{typeof(FieldDetailEmpire), typeof(FieldDetailResource), typeof(FieldDetailFieldBoss), typeof(FieldDetailCrystalCastle), typeof(FieldDetailObstacle)}, null));
		}

		private static FieldDetail New() {
			return null;
		}

		object IRecordAccessor.Get(int index) {
			switch (index) {
				case 0: return this.Position;
			}
			return null;
		}
		void IRecordAccessor.Set(int index, object value) {
			switch (index) {
				case 0: this.Position = (PositionIndex)value; break;
			}
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
			_masters = repository;
		}
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository) {
			_inventories = repository;
		}

		Identity IIdentifiable.Id { get { return (Identity)(int)this.Position; } }
	}


	public static class FieldResourceExtensions {
		/// <summary>
		/// Null when no collection job is running on the resource.
		/// </summary>
		public static TimeSpan? GetCollectionRemainderTime(this IFieldResource r) {
			if (r.JobCollection != null)
				return r.JobCollection.RemainderTime;
			return null;
		}
	}
}
