/*
 * Models crystal castle protection as a Job subtype whose Discriminator is
 * JobType.CrystalCastleProtection. It carries only the inherited job fields. The static
 * constructor registers their seven-field layout with TypeRepository, and the explicit accessors
 * read and write the properties by those indexes during serialization.
 */
using System;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
	public class JobCrystalCastleProtection : Job, IRecordAccessor, IRecordNumberAccessor
	{
		public override JobType Discriminator
		{
			get
			{
				return JobType.CrystalCastleProtection;
			}
		}

		public JobCrystalCastleProtection()
		{
		}

		public JobCrystalCastleProtection(Int32 originalId, DateTimeOffset startDate, DateTimeOffset finishDate, DateTimeOffset? originalFinishDate, JobCancelType? cancelTypeInternal, Boolean? canHelpRequest, AllianceHelpInfo helpInfo)
		{
			this.OriginalId = originalId;
			this.StartDate = startDate;
			this.FinishDate = finishDate;
			this.OriginalFinishDate = originalFinishDate;
			this.CancelTypeInternal = cancelTypeInternal;
			this.CanHelpRequest = canHelpRequest;
			this.HelpInfo = helpInfo;
		}

		static JobCrystalCastleProtection()
		{
			// Uses the same field names, indexes and numeric flags as the other job subtypes shown
			// here, so code that reads index 2 as finish_date works for any of them.
			TypeRepository.Register(typeof(JobCrystalCastleProtection), new MergedChildTypeInfo(typeof(JobCrystalCastleProtection), new RecordFieldInfo[] {
		new RecordFieldInfo(typeof(Int32), "id", 0, true),
		new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 1, false),
		new RecordFieldInfo(typeof(DateTimeOffset), "finish_date", 2, false),
		new RecordFieldInfo(typeof(DateTimeOffset?), "original_finish_date", 3, false),
		new RecordFieldInfo(typeof(JobCancelType?), "cancel_type", 4, true),
		new RecordFieldInfo(typeof(Boolean?), "can_help_request", 5, true),
		new RecordFieldInfo(typeof(AllianceHelpInfo), "help_info", 6, false),
	}, -1906831232, () => new JobCrystalCastleProtection(), 11));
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
		/// Indexes 0, 4 and 5 are the numeric fields. The cancel type is cast through Int32? so a
		/// null enum stays null rather than becoming a number.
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
		/// The casts unbox value directly, so the caller must pass the exact field type. A boxed
		/// long for index 0, for example, throws InvalidCastException. Other indexes are skipped.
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
		/// Inverse of GetNumber: the Number is cast to Int32? before the enum cast for the cancel
		/// type, and straight to bool? for the help flag.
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
