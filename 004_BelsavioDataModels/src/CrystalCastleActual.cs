/*
 * Models a crystal castle's live state. Seven serialized fields hold the image, status, dominating
 * alliance and leader, protection job, domination finish date and next event start. Derived
 * properties turn these into a DominatingStatus and countdowns. DominatingStatus comes from
 * StatusType, the protection job and whether a domination war event is open. EndDate and StartDate
 * pick their sources by that status, and RemainderTime and Progress measure server time against
 * them. Both repositories must be injected through SetRepository before any derived property is
 * read, because the clock, the war event and master data all come from them.
 */
namespace Belsavio.DataModels
{
	using System;
	using System.Linq;
	using System.Runtime.Serialization;

	using GeneratedCommon;
	using GeneratedCommon.Dependency;
	using GeneratedCommon.Reflection;

	using WelneLio.Inventories;

	[DataContract, GeneratedCommon.Record]
	public class CrystalCastleActual : CrystalCastle, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.IDependent<MasterRepository>, GeneratedCommon.IDependent<SyncRepository>
	{
		/// <summary>
		/// Server clock used by every countdown here. It is read through _inventories, so it fails
		/// until the sync repository has been set.
		/// </summary>
		SyncTime Time { get { return this._inventories.Time; } }

		/// <summary>
		/// Time left until EndDate, floored at zero. With EndDate 12:00 and server time 11:45 it
		/// returns 15 minutes; at 12:10 it returns TimeSpan.Zero rather than a negative span. It is
		/// null when no end date can be derived.
		/// </summary>
		public TimeSpan? RemainderTime
		{
			get
			{
				if (this.EndDate == null)
        		{
        			return null;
        		}

				var remainder = this.EndDate.Value - this.Time.CurrentServerTime;

				return remainder.Ticks > 0 ? remainder : TimeSpan.Zero;
			}
		}

		/// <summary>
		/// End of the current phase, chosen by DominatingStatus: the protection job's finish when
		/// protecting, the event end when in Freedom, and the earlier of the domination finish date
		/// and event end when dominating.
		/// </summary>
		DateTimeOffset? EndDate
		{
			get
			{
				if (this.DominatingStatus == null)
				{
					return null;
				}
				else
				{
					switch (this.DominatingStatus.Value)
					{
						case DataModels.DominatingStatus.Protecting:
							return this.ProtectionJob?.FinishDate;
						case DataModels.DominatingStatus.Dominating:
							var eventEnd = this.WarEvent?.EndDate;
							if (this.DominatingFinishDate == null)
							{
								return eventEnd;
							}
							if (eventEnd == null)
							{
								return this.DominatingFinishDate;
							}
							// Takes the earlier deadline, so a finish date of 18:00 inside an
							// event ending at 17:00 yields 17:00. If either date is null, the
							// other one is used as is.
							return this.DominatingFinishDate.Value < eventEnd.Value ? this.DominatingFinishDate.Value : eventEnd.Value;
						case DataModels.DominatingStatus.Freedom:
							return this.WarEvent.EndDate;
					}
					return null;
				}
			}
		}
		
		/// <summary>
		/// Start of the current phase, using the same status switch as EndDate. Only Progress reads
		/// it; RemainderTime does not.
		/// </summary>
		DateTimeOffset? StartDate
		{
			get
			{
				if (this.DominatingStatus == null)
				{
					return null;
				}
				else
				{
					switch (this.DominatingStatus.Value)
					{
						case DataModels.DominatingStatus.Protecting:
							return this.ProtectionJob?.StartDate;
						case DataModels.DominatingStatus.Dominating:
							if (this.DominatingFinishDate == null || this.WarEvent == null)
							{
								return null;
							}
							// The domination start is worked back from the finish: a finish of
							// 18:00 with DominatingTimerSeconds 3600 gives 17:00. Both the finish
							// date and the war event are needed, otherwise the result is null.
							TimeSpan timerSpan = TimeSpan.FromSeconds(this.WarEvent.DominatingTimerSeconds);
							return this.DominatingFinishDate.Value- timerSpan;
						case DataModels.DominatingStatus.Freedom:
							return this.WarEvent.StartDate;
					}
					return null;
				}
			}
		}

		/// <summary>
		/// Places the server time within the StartDate–EndDate window as computed by Normalize. It
		/// returns 0 whenever either bound is missing.
		/// </summary>
		public float Progress
		{
			get
			{
				if (this.StartDate == null || this.EndDate == null)
				{
					return 0;
				}
				
				return Time.CurrentServerTime.Normalize(this.StartDate.Value, this.EndDate.Value);
			}
		}

		/// <summary>
		/// Maps the stored StatusType to a phase. A free castle is Protecting until a domination
		/// war event is open, then Freedom. A dominated castle, and any status not listed, counts
		/// as Protecting.
		/// </summary>
		public DominatingStatus? DominatingStatus
		{
			get
			{
				switch (this.StatusType)
				{
					case CrystalCastleStatus.Free:
						if (!this.IsOpeningCrystalCastleDominationEvent)
						{
							return DataModels.DominatingStatus.Protecting;
						}
						else
						{
							return DataModels.DominatingStatus.Freedom;
						}
					case CrystalCastleStatus.Dominating:
						// A castle in the Dominating status still reads as Protecting while its
						// protection job has not expired.
						return this.GetDominatingStatusBy(this.ProtectionJob);
					case CrystalCastleStatus.Dominated:
						return DataModels.DominatingStatus.Protecting;
				}

				return DataModels.DominatingStatus.Protecting;
			}
		}

		/// <summary>
		/// Returns Dominating when there is no protection job or it has expired against the server
		/// clock, otherwise Protecting.
		/// </summary>
		DominatingStatus? GetDominatingStatusBy(JobCrystalCastleProtection protectionJob)
		{
			if (protectionJob == null)
			{
				return DataModels.DominatingStatus.Dominating;
			}
			else if (protectionJob.IsExpired(_inventories.Time))
			{
				return DataModels.DominatingStatus.Dominating;
			}
			else
			{
				return DataModels.DominatingStatus.Protecting;
			}
		}

		public bool IsProtected { get { return this.DominatingStatus == DataModels.DominatingStatus.Protecting; } }
		/// <summary>
		/// True whenever the event repository holds a crystal-castle domination event. This alone
		/// switches a free castle from Protecting to Freedom.
		/// </summary>
		public bool IsOpeningCrystalCastleDominationEvent { get { return this.WarEvent != null; } }
		/// <summary>
		/// Each read scans the war events again and returns the first one with the
		/// CrystalCastleDomination discriminator. It is null if there is none, and the as-cast also
		/// yields null if that item is of another class.
		/// </summary>
		public WarEventCrystalCastleDomination WarEvent
		{
			get
			{
				return this._inventories.EventRepository.WarEvents.Items.FirstOrDefault(x => x.Discriminator == WarEventType.CrystalCastleDomination) as WarEventCrystalCastleDomination;
			}
		}
		public SmallMasterCrystalCastle SmallMasterCrystalCastle { get { return this._inventories.Masters.SmallMasterCrystalCastle; } }

		/// <summary>
		/// Countdown to the next domination event, floored at zero like RemainderTime. It is null
		/// when no start date was sent.
		/// </summary>
		public TimeSpan? NextDominationEventRemainderTime
		{
			get
			{
				if (this.NextWarEventDominationStartDate == null)
				{
					return null;
				}

				var remainder = this.NextWarEventDominationStartDate.Value - this.Time.CurrentServerTime;

				return remainder.Ticks > 0 ? remainder : TimeSpan.Zero;
			}
		}

		public override CrystalCastleType Discriminator { get { return CrystalCastleType.Actual; } }

		/// <summary>
		/// Field indexes 0–6 must match the RecordFieldInfo table in the static constructor and the
		/// Get/Set switches. Changing one without the others sends values to the wrong property.
		/// </summary>
		[DataMember(Order = 0), GeneratedCommon.RecordField(0)]
		public int ImageId { get; set; }

		[DataMember(Order = 1), GeneratedCommon.RecordField(1)]
		public CrystalCastleStatus StatusType { get; set; }

		[DataMember(Order = 2), GeneratedCommon.RecordField(2)]
		public AllianceOutline DominationAlliance { get; set; }

		[DataMember(Order = 3), GeneratedCommon.RecordField(3)]
		public UserOutline DominationAllianceLeader { get; set; }

		[DataMember(Order = 4), GeneratedCommon.RecordField(4)]
		public JobCrystalCastleProtection ProtectionJob { get; set; }

		[DataMember(Order = 5), GeneratedCommon.RecordField(5)]
		public DateTimeOffset? DominatingFinishDate { get; set; }

		[DataMember(Order = 6), GeneratedCommon.RecordField(6)]
		public DateTimeOffset? NextWarEventDominationStartDate { get; set; }

		public CrystalCastleActual()
		{
		}

		/// <summary>
		/// Reference-typed arguments are passed through DeepClone before being stored. A null
		/// argument leaves its property at null.
		/// </summary>
		public CrystalCastleActual(int imageId, CrystalCastleStatus statusType, AllianceOutline dominationAlliance, UserOutline dominationAllianceLeader, JobCrystalCastleProtection protectionJob, DateTimeOffset? dominatingFinishDate, DateTimeOffset? nextWarEventDominationStartDate)
		{
			this.ImageId = imageId;
			this.StatusType = statusType;
			if (dominationAlliance != null)
			{
				this.DominationAlliance = dominationAlliance.DeepClone();
			}
			if (dominationAllianceLeader != null)
			{
				this.DominationAllianceLeader = dominationAllianceLeader.DeepClone();
			}
			if (protectionJob != null)
			{
				this.ProtectionJob = protectionJob.DeepClone();
			}
			this.DominatingFinishDate = dominatingFinishDate;
			this.NextWarEventDominationStartDate = nextWarEventDominationStartDate;
		}

		/// <summary>
		/// Builds from another instance through the main constructor, so the same DeepClone
		/// handling applies to its nested objects.
		/// </summary>
		public CrystalCastleActual(CrystalCastleActual x)
			: this(x.ImageId, x.StatusType, x.DominationAlliance, x.DominationAllianceLeader, x.ProtectionJob, x.DominatingFinishDate, x.NextWarEventDominationStartDate)
		{
		}

		/// <summary>
		/// Registers the field table and the New factory with TypeRepository on first use of the
		/// type. The names and indexes here define the record layout used by the reflection
		/// accessors.
		/// </summary>
		static CrystalCastleActual()
		{
			var fields = new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(int), "image_id", 0),
				new RecordFieldInfo(typeof(CrystalCastleStatus), "status_type", 1),
				new RecordFieldInfo(typeof(AllianceOutline), "domination_alliance", 2),
				new RecordFieldInfo(typeof(UserOutline), "domination_alliance_leader", 3),
				new RecordFieldInfo(typeof(JobCrystalCastleProtection), "protection_job", 4),
				new RecordFieldInfo(typeof(DateTimeOffset?), "dominating_finish_date", 5),
				new RecordFieldInfo(typeof(DateTimeOffset?), "next_war_event_domination_start_date", 6),
			};

			TypeRepository.Register(typeof(CrystalCastleActual), new MergedChildTypeInfo(typeof(CrystalCastleActual), fields, 2139489828, New, 1, null));
		}

		static CrystalCastleActual New()
		{
			return new CrystalCastleActual();
		}

		/// <summary>
		/// Index-based read used by record reflection. An unknown index returns null.
		/// </summary>
		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.ImageId;
				case 1: return this.StatusType;
				case 2: return this.DominationAlliance;
				case 3: return this.DominationAllianceLeader;
				case 4: return this.ProtectionJob;
				case 5: return this.DominatingFinishDate;
				case 6: return this.NextWarEventDominationStartDate;
				default: return null;
			}
		}

		/// <summary>
		/// Index-based write. An unknown index is ignored, while a value of the wrong type, or null
		/// for ImageId or StatusType, throws on the cast.
		/// </summary>
		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.ImageId = (int)value; break;
				case 1: this.StatusType = (CrystalCastleStatus)value; break;
				case 2: this.DominationAlliance = (AllianceOutline)value; break;
				case 3: this.DominationAllianceLeader = (UserOutline)value; break;
				case 4: this.ProtectionJob = (JobCrystalCastleProtection)value; break;
				case 5: this.DominatingFinishDate = (DateTimeOffset?)value; break;
				case 6: this.NextWarEventDominationStartDate = (DateTimeOffset?)value; break;
			}
		}

		/// <summary>
		/// Stores the master repository and passes it on to whichever of the alliance and leader
		/// outlines are present. The protection job is not given it here.
		/// </summary>
		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			this._masters = repository;
			if (this.DominationAlliance != null)
			{
				DependentExtensions.SetRepository<MasterRepository>(this.DominationAlliance, repository);
			}
			if (this.DominationAllianceLeader != null)
			{
				DependentExtensions.SetRepository<MasterRepository>(this.DominationAllianceLeader, repository);
			}
		}

		/// <summary>
		/// Stores the sync repository that Time and WarEvent read from, and passes it on only to
		/// the leader outline.
		/// </summary>
		void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			this._inventories = repository;
			if (this.DominationAllianceLeader != null)
			{
				DependentExtensions.SetRepository<SyncRepository>(this.DominationAllianceLeader, repository);
			}
		}
	}
}
