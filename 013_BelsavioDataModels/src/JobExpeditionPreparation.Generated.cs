/*
 * Models the preparation stage of an expedition as a Job subtype with Discriminator
 * JobType.ExpeditionPreparation that adds no fields of its own. The static constructor registers
 * the seven shared job fields with TypeRepository as a MergedChildTypeInfo. The explicit accessor
 * methods map those indexes onto the inherited properties for the serializer.
 */
using System;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
	public class JobExpeditionPreparation : Job, IRecordAccessor, IRecordNumberAccessor
	{
		public override JobType Discriminator
		{
			get
			{
				return JobType.ExpeditionPreparation;
			}
		}

		public JobExpeditionPreparation()
		{
		}

		public JobExpeditionPreparation(Int32 originalId, DateTimeOffset startDate, DateTimeOffset finishDate, DateTimeOffset? originalFinishDate, JobCancelType? cancelTypeInternal, Boolean? canHelpRequest, AllianceHelpInfo helpInfo)
		{
			this.OriginalId = originalId;
			this.StartDate = startDate;
			this.FinishDate = finishDate;
			this.OriginalFinishDate = originalFinishDate;
			this.CancelTypeInternal = cancelTypeInternal;
			this.CanHelpRequest = canHelpRequest;
			this.HelpInfo = helpInfo;
		}

		static JobExpeditionPreparation()
		{
			// Layout and flags match indexes 0 to 6 of JobExpedition; the true flag marks the
			// fields reachable through GetNumber and SetNumber (0, 4 and 5).
			TypeRepository.Register(typeof(JobExpeditionPreparation), new MergedChildTypeInfo(typeof(JobExpeditionPreparation), new RecordFieldInfo[] {
		new RecordFieldInfo(typeof(Int32), "id", 0, true),
		new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 1, false),
		new RecordFieldInfo(typeof(DateTimeOffset), "finish_date", 2, false),
		new RecordFieldInfo(typeof(DateTimeOffset?), "original_finish_date", 3, false),
		new RecordFieldInfo(typeof(JobCancelType?), "cancel_type", 4, true),
		new RecordFieldInfo(typeof(Boolean?), "can_help_request", 5, true),
		new RecordFieldInfo(typeof(AllianceHelpInfo), "help_info", 6, false),
	}, -1771220237, () => new JobExpeditionPreparation(), 17));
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
				default:
					return null;
			}
		}
		/// <summary>
		/// Covers only the flagged fields. The nullable cancel type goes through Int32?, and the
		/// nullable bool converts straight to Number; dates and HelpInfo give default(Number).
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
				default:
					return default(Number);
			}
		}
		/// <summary>
		/// Unboxing casts throw on a mismatched type, or on null for the non-nullable Int32 and
		/// DateTimeOffset fields. An index outside 0 to 6 changes nothing.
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
			}
		}
		/// <summary>
		/// Mirrors GetNumber, turning a Number back into the field type; indexes without a numeric
		/// form are ignored.
		/// </summary>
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
			}
		}
	}
}
