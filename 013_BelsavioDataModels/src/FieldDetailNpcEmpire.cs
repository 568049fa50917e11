/*
 * Models an NPC empire placed on a field position: its NPC owner, type, grade, power, optional
 * barrier deadline and the window between appearing and vanishing. It answers the field-job and
 * scouting interfaces from these values. The static constructor registers ten indexed record
 * fields, and the Get/Set and GetNumber/SetNumber switches must keep the same indices. Scout and
 * rally costs are looked up by grade in the master repository, so the MasterRepository
 * SetRepository call has to happen before those costs are read; that call also passes the
 * repository on to NpcUser.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class FieldDetailNpcEmpire : FieldDetail, IFieldJob, IFieldScoutable, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
	{
		/// <summary>
		/// _masters is assigned only in IDependent&lt;MasterRepository&gt;.SetRepository below, so
		/// reading either cost before that call has no repository to query.
		/// </summary>
		ParameterIndexedValue IFieldScoutable.ScoutCost => _masters.Operation.GetScoutCost(Grade);
		ParameterIndexedValue IFieldScoutable.RallyAttackCost => _masters.Operation.GetRallyAttackCost(Grade);
		PositionIndex IFieldScoutable.Position => Position;
		FieldDetailScoutProperTargetValidation IFieldScoutable.Validate() => FieldDetailScoutProperTargetValidation.None;

		/// <summary>
		/// A null BarrierDeactivateDate means there is no barrier; otherwise the empire stays
		/// barriered only while server time is strictly before the deadline.
		/// </summary>
		bool IFieldJob.IsBarriered => BarrierDeactivateDate != null && SyncTime.CurrentServerTime < BarrierDeactivateDate;
		/// <summary>
		/// The internal bool converts to a bool? that is never null, so HasAnyEnabledJob always
		/// returns true for this type.
		/// </summary>
		bool? IFieldJob.IsVictory => IsVictory;
		/// <summary>
		/// NPC empires expose no job collection, so only the barrier and victory state are reported
		/// through IFieldJob.
		/// </summary>
		JobCollection IFieldJob.JobCollection => null;

		override public int? DisplayGrade => Grade;
		override public string DisplayName => NpcUser.NpcEmpireDisplayMaster.Name;
		/// <summary>
		/// The record expires when the empire vanishes.
		/// </summary>
		protected override DateTimeOffset GetExpiredDate() => VanishDate;

		/// <summary>
		/// Gives the share of the appear-to-vanish window still left; if Normalize yields 0.25 a
		/// quarter of the way through, the rate is 0.75.
		/// </summary>
		public float RemainderRate => 1f - MyMath.Normalize(SyncTime.CurrentServerTime, AppearDate, VanishDate);
		public TimeSpan BarrierRemainderTime
		{
			get
			{
				// With no barrier the remaining time is zero rather than null.
				if (BarrierDeactivateDate == null) return TimeSpan.Zero;
				var remainderTime = BarrierDeactivateDate.Value - SyncTime.CurrentServerTime;
				// Clamps an elapsed deadline to zero so callers never get a negative span.
				return remainderTime.Ticks <= 0 ? TimeSpan.Zero : remainderTime;
			}
		}
		/// <summary>
		/// Barrier progress is measured from AppearDate to the barrier deadline, not from some
		/// separate barrier start; with no barrier the rate is 0.
		/// </summary>
		public float BarrierRemainderRate => BarrierDeactivateDate == null ? 0f : 1f - MyMath.Normalize(SyncTime.CurrentServerTime, AppearDate, BarrierDeactivateDate.Value);

		public int Id { get; set; }
		public NpcUser NpcUser { get; set; }
		public NpcEmpireType NpcEmpireType { get; set; }
		public int Grade { get; set; }
		public long Power { get; set; }
		public DateTimeOffset? BarrierDeactivateDate { get; set; }
		public DateTimeOffset AppearDate { get; set; }
		public DateTimeOffset VanishDate { get; set; }
		public override FieldDetailType Discriminator => FieldDetailType.NpcEmpire;

		/// <summary>
		/// Serialized as record field 9 and seen by outside callers through IFieldJob.IsVictory.
		/// </summary>
		internal bool IsVictory { get; set; }

		public FieldDetailNpcEmpire() { }
		public FieldDetailNpcEmpire(PositionIndex position, int id, NpcUser npcUser, NpcEmpireType npcEmpireType, int grade, long power, DateTimeOffset? barrierDeactivateDate, DateTimeOffset appearDate, DateTimeOffset vanishDate, bool isVictory)
		{
			Position = position;
			Id = id;
			NpcUser = npcUser;
			NpcEmpireType = npcEmpireType;
			Grade = grade;
			Power = power;
			BarrierDeactivateDate = barrierDeactivateDate;
			AppearDate = appearDate;
			VanishDate = vanishDate;
			IsVictory = isVictory;
		}


		#region Record Implements

		/// <summary>
		/// The entries flagged true are exactly the ones GetNumber/SetNumber handle (0, 1, 3, 4, 5,
		/// 9), while NpcUser and the three dates go through Get/Set only.
		/// </summary>
		static FieldDetailNpcEmpire()
		{
			TypeRepository.Register(typeof(FieldDetailNpcEmpire), new MergedChildTypeInfo(typeof(FieldDetailNpcEmpire), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(PositionIndex), "position", 0, true),
				new RecordFieldInfo(typeof(int), "id", 1, true),
				new RecordFieldInfo(typeof(NpcUser), "npc_user", 2),
				new RecordFieldInfo(typeof(NpcEmpireType), "npc_empire_type", 3, true),
				new RecordFieldInfo(typeof(int), "grade", 4, true),
				new RecordFieldInfo(typeof(long), "power", 5, true),
				new RecordFieldInfo(typeof(DateTimeOffset?), "barrier_deactivate_date", 6),
				new RecordFieldInfo(typeof(DateTimeOffset), "appear_date", 7),
				new RecordFieldInfo(typeof(DateTimeOffset), "vanish_date", 8),
				new RecordFieldInfo(typeof(bool), "is_victory", 9, true),
			}, 94238603, () => new FieldDetailNpcEmpire(), revision: 13));
		}

		/// <summary>
		/// Returns boxed values keyed by registered index; an unknown index gives null instead of
		/// throwing.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Position;
				case 1: return Id;
				case 2: return NpcUser;
				case 3: return NpcEmpireType;
				case 4: return Grade;
				case 5: return Power;
				case 6: return BarrierDeactivateDate;
				case 7: return AppearDate;
				case 8: return VanishDate;
				case 9: return IsVictory;
				default: return null;
			}
		}
		/// <summary>
		/// Enums go out as their int values; non-numeric or unknown indices fall back to
		/// default(Number).
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0: return (int)Position;
				case 1: return Id;
				case 3: return (int)NpcEmpireType;
				case 4: return Grade;
				case 5: return Power;
				case 9: return IsVictory;
				default: return default(Number);
			}
		}
		/// <summary>
		/// Each value is cast straight to the field type, so a value of the wrong type throws;
		/// unknown indices are ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Position = (PositionIndex)value; break;
				case 1: Id = (int)value; break;
				case 2: NpcUser = (NpcUser)value; break;
				case 3: NpcEmpireType = (NpcEmpireType)value; break;
				case 4: Grade = (int)value; break;
				case 5: Power = (long)value; break;
				case 6: BarrierDeactivateDate = (DateTimeOffset?)value; break;
				case 7: AppearDate = (DateTimeOffset)value; break;
				case 8: VanishDate = (DateTimeOffset)value; break;
				case 9: IsVictory = (bool)value; break;
				default: break;
			}
		}
		/// <summary>
		/// Enums are rebuilt through int, mirroring how GetNumber writes them.
		/// </summary>
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0: Position = (PositionIndex)(int)value; break;
				case 1: Id = (int)value; break;
				case 3: NpcEmpireType = (NpcEmpireType)(int)value; break;
				case 4: Grade = (int)value; break;
				case 5: Power = (long)value; break;
				case 9: IsVictory = (bool)value; break;
				default: break;
			}
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;

			// A null NpcUser is skipped, so one assigned later gets no repository unless this runs
			// again.
			if (NpcUser != null) NpcUser.SetRepository(repository);
		}
		#endregion Record Implements
	}
}
