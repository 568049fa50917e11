/*
 * Models an expedition as a Job subtype whose Discriminator is JobType.Expedition, adding a
 * destination master id and a UserOutline to the fields shared with other jobs. The static
 * constructor registers a nine-field layout with TypeRepository as a MergedChildTypeInfo, and
 * every index-based accessor must follow that same numbering. The two SetRepository methods store
 * the sync and master repositories and pass them on to UserOutline. ExpeditionDestinationMaster
 * then resolves the destination through the master repository.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
	public class JobExpedition : Job, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
	{
		public override JobType Discriminator
		{
			get
			{
				return JobType.Expedition;
			}
		}

		public Int32 ExpeditionDestinationMasterId { get; set; }
		public UserOutline UserOutline { get; set; }

		public JobExpedition()
		{
		}

		/// <summary>
		/// Fills the inherited job fields first, then the two expedition-specific ones, in the same
		/// order as the registered layout.
		/// </summary>
		public JobExpedition(Int32 originalId, DateTimeOffset startDate, DateTimeOffset finishDate, DateTimeOffset? originalFinishDate, JobCancelType? cancelTypeInternal, Boolean? canHelpRequest, AllianceHelpInfo helpInfo, Int32 expeditionDestinationMasterId, UserOutline userOutline)
		{
			this.OriginalId = originalId;
			this.StartDate = startDate;
			this.FinishDate = finishDate;
			this.OriginalFinishDate = originalFinishDate;
			this.CancelTypeInternal = cancelTypeInternal;
			this.CanHelpRequest = canHelpRequest;
			this.HelpInfo = helpInfo;
			this.ExpeditionDestinationMasterId = expeditionDestinationMasterId;
			this.UserOutline = userOutline;
		}

		static JobExpedition()
		{
			// Indexes 0 to 6 repeat the layout of the other Job subtypes here, so the shared
			// fields keep their positions and the new fields start at 7. The true flag marks
			// exactly the fields GetNumber and SetNumber handle: 0, 4, 5 and 7. Field "id" maps to
			// OriginalId.
			TypeRepository.Register(typeof(JobExpedition), new MergedChildTypeInfo(typeof(JobExpedition), new RecordFieldInfo[] {
		new RecordFieldInfo(typeof(Int32), "id", 0, true),
		new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 1, false),
		new RecordFieldInfo(typeof(DateTimeOffset), "finish_date", 2, false),
		new RecordFieldInfo(typeof(DateTimeOffset?), "original_finish_date", 3, false),
		new RecordFieldInfo(typeof(JobCancelType?), "cancel_type", 4, true),
		new RecordFieldInfo(typeof(Boolean?), "can_help_request", 5, true),
		new RecordFieldInfo(typeof(AllianceHelpInfo), "help_info", 6, false),
		new RecordFieldInfo(typeof(Int32), "expedition_destination_master_id", 7, true),
		new RecordFieldInfo(typeof(UserOutline), "user_outline", 8, false),
	}, 818540920, () => new JobExpedition(), 16));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					return OriginalId;
				case 1:
					return StartDate;
				case 2:
					return FinishDate;
				case 3:
					return OriginalFinishDate;
				case 4:
					return CancelTypeInternal;
				case 5:
					return CanHelpRequest;
				case 6:
					return HelpInfo;
				case 7:
					return ExpeditionDestinationMasterId;
				case 8:
					return UserOutline;
				default:
					return null;
			}
		}
		/// <summary>
		/// The nullable enum is cast to Int32? before conversion to Number, so a null cancel type
		/// stays null on that path; SetNumber reverses it with (JobCancelType?)(Int32?).
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0:
					return OriginalId;
				case 4:
					return (Int32?)CancelTypeInternal;
				case 5:
					return CanHelpRequest;
				case 7:
					return ExpeditionDestinationMasterId;
				default:
					return default(Number);
			}
		}
		/// <summary>
		/// Each case unboxes value. A boxed value of another type throws InvalidCastException, and
		/// null for a non-nullable field such as StartDate throws NullReferenceException. Unknown
		/// indexes are ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					OriginalId = (Int32)value;
					break;
				case 1:
					StartDate = (DateTimeOffset)value;
					break;
				case 2:
					FinishDate = (DateTimeOffset)value;
					break;
				case 3:
					OriginalFinishDate = (DateTimeOffset?)value;
					break;
				case 4:
					CancelTypeInternal = (JobCancelType?)value;
					break;
				case 5:
					CanHelpRequest = (Boolean?)value;
					break;
				case 6:
					HelpInfo = (AllianceHelpInfo)value;
					break;
				case 7:
					ExpeditionDestinationMasterId = (Int32)value;
					break;
				case 8:
					UserOutline = (UserOutline)value;
					break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0:
					OriginalId = (Int32)value;
					break;
				case 4:
					CancelTypeInternal = (JobCancelType?)(Int32?)value;
					break;
				case 5:
					CanHelpRequest = (Boolean?)value;
					break;
				case 7:
					ExpeditionDestinationMasterId = (Int32)value;
					break;
			}
		}
		/// <summary>
		/// Only a UserOutline that is already non-null receives the repository. An outline assigned
		/// after this call is not wired until SetRepository runs again.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (UserOutline != null) DependentExtensions.SetRepository<SyncRepository>(UserOutline, repository);
		}
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (UserOutline != null) DependentExtensions.SetRepository<MasterRepository>(UserOutline, repository);
		}

		/// <summary>
		/// Looks the destination up on every read and caches nothing, so the master repository must
		/// be set before this is used.
		/// </summary>
		public ExpeditionDestinationMaster ExpeditionDestinationMaster => MasterRepository.GetExpeditionDestination(ExpeditionDestinationMasterId);
	}
}
