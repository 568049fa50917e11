/*
 * Models a postwar job on the shared Job base, adding an IsVictory flag after the seven inherited
 * fields. Its static constructor registers eight indexed fields as a merged child type, together
 * with a factory for empty instances. Get and Set map the same indexes to properties, and index 7
 * carries the flag.
 */
using System;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class JobPostwar : Job, IRecordAccessor
	{
		public override JobType Discriminator
		{
			get
			{
				return JobType.Postwar;
			}
		}
		/// <summary>
		/// Serialized as field 7, "is_victory". It is false on a default-constructed instance until
		/// it is set.
		/// </summary>
		public Boolean IsVictory { get; set; }

		public JobPostwar()
		{
		}

		/// <summary>
		/// helpInfo is deep-cloned so the job does not share it with the caller, and a null
		/// helpInfo leaves HelpInfo unassigned. The other arguments are stored as given.
		/// </summary>
		public JobPostwar(Int32 originalId, DateTimeOffset startDate, DateTimeOffset finishDate, DateTimeOffset? originalFinishDate, JobCancelType? cancelTypeInternal, Boolean? canHelpRequest, AllianceHelpInfo helpInfo, Boolean isVictory)
		{
			OriginalId = originalId;
			StartDate = startDate;
			FinishDate = finishDate;
			OriginalFinishDate = originalFinishDate;
			CancelTypeInternal = cancelTypeInternal;
			CanHelpRequest = canHelpRequest;
			if (helpInfo != null)
				HelpInfo = helpInfo.DeepClone();
			IsVictory = isVictory;
		}
		
		/// <summary>
		/// The copy passes through the field constructor, so the copy's HelpInfo is a fresh deep
		/// clone while the flag and dates are copied by value.
		/// </summary>
		public JobPostwar(JobPostwar x) : this(x.OriginalId, x.StartDate, x.FinishDate, x.OriginalFinishDate, x.CancelTypeInternal, x.CanHelpRequest, x.HelpInfo, x.IsVictory) { }

		static JobPostwar()
		{
			// Index 0 is named "id" but holds OriginalId. The indexes 0 to 7 must match both
			// switches below.
			TypeRepository.Register(typeof(JobPostwar), new MergedChildTypeInfo(typeof(JobPostwar), new[] { new RecordFieldInfo(typeof(Int32), "id", 0), new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 1), new RecordFieldInfo(typeof(DateTimeOffset), "finish_date", 2), new RecordFieldInfo(typeof(DateTimeOffset?), "original_finish_date", 3), new RecordFieldInfo(typeof(JobCancelType?), "cancel_type", 4), new RecordFieldInfo(typeof(Boolean?), "can_help_request", 5), new RecordFieldInfo(typeof(AllianceHelpInfo), "help_info", 6), new RecordFieldInfo(typeof(Boolean), "is_victory", 7) }, 1549743752, () => new JobPostwar(), 10));
		}

		private static JobPostwar New() { return new JobPostwar(); }

		object IRecordAccessor.Get(Int32 index)
		{
			switch (index)
			{
				case 0: { return OriginalId; }
				case 1: { return StartDate; }
				case 2: { return FinishDate; }
				case 3: { return OriginalFinishDate; }
				case 4: { return CancelTypeInternal; }
				case 5: { return CanHelpRequest; }
				case 6: { return HelpInfo; }
				case 7: { return IsVictory; }
				// An index beyond 7 returns null.
				default: { return null; }
			}
		}
		void IRecordAccessor.Set(Int32 index, object value)
		{
			switch (index)
			{
				case 0: { OriginalId = (Int32)value; return; }
				case 1: { StartDate = (DateTimeOffset)value; return; }
				case 2: { FinishDate = (DateTimeOffset)value; return; }
				case 3: { OriginalFinishDate = (DateTimeOffset?)value; return; }
				case 4: { CancelTypeInternal = (JobCancelType?)value; return; }
				case 5: { CanHelpRequest = (Boolean?)value; return; }
				case 6: { HelpInfo = (AllianceHelpInfo)value; return; }
				// Needs a boxed Boolean: null throws when unboxed, and any other type throws an
				// InvalidCastException.
				case 7: { IsVictory = (Boolean)value; return; }
			}
		}
	}
}
