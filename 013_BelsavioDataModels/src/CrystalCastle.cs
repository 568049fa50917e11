/*
 * Models a crystal castle in two forms: an empty placeholder and an actual castle whose synced
 * fields are read and written by index for serialization. The actual castle works out its
 * domination status from StatusType, from the protection job and from whether a crystal castle
 * domination war event is listed in the event repository. It then picks start and end dates for
 * that status and uses them to compute remaining time and progress against the server clock. Both
 * repositories must be handed in through SetRepository before the time-based members or the master
 * lookup are read, since they reach through those fields.
 */
using System;
using System.Linq;
using WelneLio.Inventories;
using WelneLio;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	#region Empty

	partial class CrystalCastleEmpty : NonIdNamed
	{
	}
	#endregion

	#region Actual

	partial class CrystalCastleActual : IDependent<SyncRepository>, IDependent<MasterRepository>
	{
		/// <summary>
		/// Server clock shared by RemainderTime, Progress and NextDominationEventRemainderTime; it
		/// can only be read once the sync repository has been set.
		/// </summary>
		private SyncTime Time
		{
			get { return this._inventories.Time; }
		}

		/// <summary>
		/// 現在の終了日時までの残り時間。
		/// </summary>
		public TimeSpan? RemainderTime
		{
			get
			{
				if (this.EndDate == null)
					return null;
				else
				{
					// Negative spans are clamped, so an end of 10:00 read at 10:05 gives
					// TimeSpan.Zero rather than minus five minutes; the result is null only when
					// no end date applies.
					var rt = this.EndDate.Value - this.Time.CurrentServerTime;
					return rt.Ticks > 0 ? rt : TimeSpan.Zero;
				}
			}
		}
		/// <summary>
		/// 終了日時。
		/// データによって、保護・支配、自由化
		/// それぞれの終わりの時間が入る。
		/// </summary>
		private DateTimeOffset? EndDate
		{
			get
			{
				if (this.DominatingStatus == null) return null;

				switch (this.DominatingStatus.Value)
				{
					// Null when protecting without a protection job.
					case Belsavio.DataModels.DominatingStatus.Protecting: return this.ProtectionJob?.FinishDate;
					case Belsavio.DataModels.DominatingStatus.Dominating:
						// Domination is capped at the war event end, e.g. a finish at 20:00 with
						// an event ending at 18:00 yields 18:00. Without a finish date the event
						// end is used, and without either the end date is null.
						return this.WarEvent != null
							&& (this.DominatingFinishDate == null || this.DominatingFinishDate.Value >= this.WarEvent.EndDate)
							? this.WarEvent.EndDate
							: this.DominatingFinishDate;
					// Freedom is only reported while WarEvent is found, so the war event end
					// closes the free period.
					case Belsavio.DataModels.DominatingStatus.Freedom: return this.WarEvent.EndDate;
				}
				// Reached only for status values outside the three handled cases.
				return null;
			}
		}
		/// <summary>
		/// 開始日時。
		/// データによって、保護・支配、自由化
		/// それぞれの開始された時間が入る。
		/// </summary>
		private DateTimeOffset? StartDate
		{
			get
			{
				if (this.DominatingStatus == null) return null;

				switch (this.DominatingStatus.Value)
				{
					// Start of the protection job, or null when there is none.
					case Belsavio.DataModels.DominatingStatus.Protecting: return this.ProtectionJob?.StartDate;
					case Belsavio.DataModels.DominatingStatus.Dominating:
						if (this.WarEvent == null || this.DominatingFinishDate == null) return null;
						// The domination start is worked back from the finish: a finish at 20:00
						// with a timer of 3600 seconds gives 19:00.
						var ts = TimeSpan.FromSeconds(this.WarEvent?.DominatingTimerSeconds ?? 0);
						return this.DominatingFinishDate.Value - ts;

					// The free period runs from the war event start.
					case Belsavio.DataModels.DominatingStatus.Freedom: return this.WarEvent.StartDate;
				}
				return null;
			}
		}

		/// <summary>
		/// 進行度。
		/// EndDateとStartDateから算出。
		/// </summary>
		public float Progress
		{
			get
			{
				// A missing bound means there is no period to measure, so progress reads 0.
				if (this.StartDate == null
				|| this.EndDate == null)
					return 0;

				// Normalize places the current server time between the start and end dates.
				return this.Time.CurrentServerTime.Normalize(this.StartDate.Value, this.EndDate.Value);
			}
		}

		/// <summary>
		/// 支配状態。
		/// StatusTypeとProtectionJobから
		/// 算出。
		/// </summary>
		public DominatingStatus? DominatingStatus
		{
			get
			{
				// Free becomes Freedom during a domination war event and Protecting otherwise;
				// Dominating depends on the protection job; Dominated and any other value read as
				// Protecting. Every branch yields a value, so this never returns null.
				switch (this.StatusType)
				{
					case CrystalCastleStatus.Free:
						return this.IsOpeningCrystalCastleDominationEvent
							? Belsavio.DataModels.DominatingStatus.Freedom
							: Belsavio.DataModels.DominatingStatus.Protecting;
					case CrystalCastleStatus.Dominating:
						return GetDominatingStatusBy(this.ProtectionJob);
					case CrystalCastleStatus.Dominated:
						return Belsavio.DataModels.DominatingStatus.Protecting;

					default: return Belsavio.DataModels.DominatingStatus.Protecting;
				}
			}
		}

		/// <summary>
		/// A castle with no protection job, or with one expired by server time, is Dominating; a
		/// live job makes it Protecting. This needs the sync repository for the clock.
		/// </summary>
		DominatingStatus? GetDominatingStatusBy(JobCrystalCastleProtection protectionJob)
		{
			return protectionJob == null
				? Belsavio.DataModels.DominatingStatus.Dominating
				: (protectionJob.IsExpired(this._inventories.Time)
					? Belsavio.DataModels.DominatingStatus.Dominating
					: Belsavio.DataModels.DominatingStatus.Protecting);
		}
		/// <summary>
		/// 保護中かどうか。
		/// </summary>
		public bool IsProtected
		{
			// True for Protecting, which also covers Dominated, Free outside a war event and
			// unknown status types.
			get { return DominatingStatus == Belsavio.DataModels.DominatingStatus.Protecting; }
		}

		/// <summary>
		/// 解放戦中であるかどうか
		/// </summary>
		public bool IsOpeningCrystalCastleDominationEvent
		{
			get
			{
				return this.WarEvent != null;
			}
		}

		/// <summary>
		/// Re-queried on every access: the first war event with the crystal castle domination
		/// discriminator, or null when none is listed or that item is not a
		/// WarEventCrystalCastleDomination. EndDate, StartDate and Progress each read it several
		/// times per call.
		/// </summary>
		public WarEventCrystalCastleDomination WarEvent
		{
			get
			{
				// 現在進行中の水晶城解放戦を検索
				return this._inventories.EventRepository.WarEvents.Items
					.FirstOrDefault(x => x.Discriminator == WarEventType.CrystalCastleDomination)
					as WarEventCrystalCastleDomination
					;
			}
		}

		/// <summary>
		/// 次の支配可能日時
		/// </summary>
		public TimeSpan? NextDominationEventRemainderTime
		{
			get
			{
				if (this.NextWarEventDominationStartDate == null) return null;

				// Clamped at zero like RemainderTime once the next start has passed.
				var rt = this.NextWarEventDominationStartDate.Value - this.Time.CurrentServerTime;
				return rt.Ticks > 0 ? rt : TimeSpan.Zero;
			}
		}
	}

	public partial class CrystalCastleActual : CrystalCastle, IRecordAccessor, IRecordNumberAccessor
	{
		public override CrystalCastleType Discriminator => CrystalCastleType.Actual;

		public int Id { get; set; }
		public int ImageId { get; set; }
		public CrystalCastleStatus StatusType { get; set; }
		public AllianceOutline DominationAlliance { get; set; }
		public UserOutline DominationAllianceLeader { get; set; }
		public JobCrystalCastleProtection ProtectionJob { get; set; }
		public DateTimeOffset? DominatingFinishDate { get; set; }
		public DateTimeOffset? NextWarEventDominationStartDate { get; set; }

		public CrystalCastleActual()
		{
		}

		public CrystalCastleActual(int id, int imageId, CrystalCastleStatus statusType, AllianceOutline dominationAlliance, UserOutline dominationAllianceLeader, JobCrystalCastleProtection protectionJob, DateTimeOffset? dominatingFinishDate, DateTimeOffset? nextWarEventDominationStartDate)
		{
			Id = id;
			ImageId = imageId;
			StatusType = statusType;
			DominationAlliance = dominationAlliance;
			DominationAllianceLeader = dominationAllianceLeader;
			ProtectionJob = protectionJob;
			DominatingFinishDate = dominatingFinishDate;
			NextWarEventDominationStartDate = nextWarEventDominationStartDate;
		}

		static CrystalCastleActual()
		{
			// Registers serialization metadata with each field's type, wire name and index; the
			// indexes must stay in step with the cases in Get, Set, GetNumber and SetNumber below.
			TypeRepository.Register(typeof(CrystalCastleActual), new MergedChildTypeInfo(typeof(CrystalCastleActual), new[]
			{
				new RecordFieldInfo(typeof(int), "id", 0, true),
				new RecordFieldInfo(typeof(int), "image_id", 1, true),
				new RecordFieldInfo(typeof(CrystalCastleStatus), "status_type", 2, true),
				new RecordFieldInfo(typeof(AllianceOutline), "domination_alliance", 3, false),
				new RecordFieldInfo(typeof(UserOutline), "domination_alliance_leader", 4, false),
				new RecordFieldInfo(typeof(JobCrystalCastleProtection), "protection_job", 5, false),
				new RecordFieldInfo(typeof(DateTimeOffset?), "dominating_finish_date", 6, false),
				new RecordFieldInfo(typeof(DateTimeOffset?), "next_war_event_domination_start_date", 7, false),
			}, 1945172860, () => new CrystalCastleActual(), 1, (Func<object, IRecordAccessor>)null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Id;
				case 1: return ImageId;
				case 2: return StatusType;
				case 3: return DominationAlliance;
				case 4: return DominationAllianceLeader;
				case 5: return ProtectionJob;
				case 6: return DominatingFinishDate;
				case 7: return NextWarEventDominationStartDate;
				default: return null;
			}
		}

		/// <summary>
		/// Only fields 0 to 2 have a numeric form, with the enum going through int; every other
		/// index yields default(Number).
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0: return (Number)Id;
				case 1: return (Number)ImageId;
				case 2: return (Number)(int)StatusType;
				default: return default(Number);
			}
		}

		/// <summary>
		/// Indexes outside 0 to 7 are ignored; a value of the wrong type makes the cast throw.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Id = (int)value; break;
				case 1: ImageId = (int)value; break;
				case 2: StatusType = (CrystalCastleStatus)value; break;
				case 3: DominationAlliance = (AllianceOutline)value; break;
				case 4: DominationAllianceLeader = (UserOutline)value; break;
				case 5: ProtectionJob = (JobCrystalCastleProtection)value; break;
				case 6: DominatingFinishDate = (DateTimeOffset?)value; break;
				case 7: NextWarEventDominationStartDate = (DateTimeOffset?)value; break;
			}
		}

		/// <summary>
		/// Mirrors GetNumber for indexes 0 to 2; other indexes are ignored.
		/// </summary>
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0: Id = (int)value; break;
				case 1: ImageId = (int)value; break;
				case 2: StatusType = (CrystalCastleStatus)(int)value; break;
			}
		}
	}

	#region load & save
	partial class CrystalCastleActual
	{
		/// <summary>
		/// Only the leader outline receives the sync repository, while the alliance outline gets
		/// only the master repository below; null outlines are skipped.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			this._inventories = repository;
			this.DominationAllianceLeader?.SetRepository(repository);
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			this._masters = repository;
			this.DominationAlliance?.SetRepository(repository);
			this.DominationAllianceLeader?.SetRepository(repository);
		}
	}
	#endregion

	#region マスタ取得系
	partial class CrystalCastleActual
	{
		public CrystalCastleMaster CrystalCastleMaster
		{
			// Looked up by Id on every read rather than cached.
			get { return this.MasterRepository.GetCrystalCastle(this.Id); }
		}
	}
	#endregion
	#endregion
}
