/*
 * Models the crystal-castle-protection kind of job. It adds no fields of its own and fills only
 * those inherited from the Job base. A static constructor registers the seven serialized fields as
 * a merged child type, along with a factory for empty instances. The explicit IRecordAccessor Get
 * and Set read and write the same fields by the index given there, so a reader can create a blank
 * instance through the factory and then fill it one index at a time.
 */
using System;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class JobCrystalCastleProtection : Job, IRecordAccessor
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
		/// <summary>
		/// All inherited Job fields are assigned from the arguments. helpInfo is deep-cloned so the
		/// new job never shares the caller's help object, and a null helpInfo leaves HelpInfo
		/// unassigned.
		/// </summary>
		public JobCrystalCastleProtection(Int32 originalId, DateTimeOffset startDate, DateTimeOffset finishDate, DateTimeOffset? originalFinishDate, JobCancelType? cancelTypeInternal, Boolean? canHelpRequest, AllianceHelpInfo helpInfo)
		{
			OriginalId = originalId;
			StartDate = startDate;
			FinishDate = finishDate;
			OriginalFinishDate = originalFinishDate;
			CancelTypeInternal = cancelTypeInternal;
			CanHelpRequest = canHelpRequest;
			if (helpInfo != null)
				HelpInfo = helpInfo.DeepClone();
		}
		
		/// <summary>
		/// The copy goes through the field constructor, so the copy gets a deep clone of HelpInfo
		/// rather than a shared reference.
		/// </summary>
		public JobCrystalCastleProtection(JobCrystalCastleProtection x) : this(x.OriginalId, x.StartDate, x.FinishDate, x.OriginalFinishDate, x.CancelTypeInternal, x.CanHelpRequest, x.HelpInfo) { }

		static JobCrystalCastleProtection()
		{
			// Index 0 is serialized as "id" but maps to OriginalId. These indexes must match the
			// Get and Set switches below, or reads and writes land on the wrong property.
			TypeRepository.Register(typeof(JobCrystalCastleProtection), new MergedChildTypeInfo(typeof(JobCrystalCastleProtection), new[] { new RecordFieldInfo(typeof(Int32), "id", 0), new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 1), new RecordFieldInfo(typeof(DateTimeOffset), "finish_date", 2), new RecordFieldInfo(typeof(DateTimeOffset?), "original_finish_date", 3), new RecordFieldInfo(typeof(JobCancelType?), "cancel_type", 4), new RecordFieldInfo(typeof(Boolean?), "can_help_request", 5), new RecordFieldInfo(typeof(AllianceHelpInfo), "help_info", 6) }, 1638448427, () => new JobCrystalCastleProtection(), 11));
		}

		private static JobCrystalCastleProtection New() { return new JobCrystalCastleProtection(); }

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
				// An index outside 0 to 6 returns null instead of throwing.
				default: { return null; }
			}
		}
		/// <summary>
		/// Each case casts or unboxes value to the property type. A null value for index 0, 1 or 2
		/// throws when unboxed, and a value of the wrong type throws an InvalidCastException.
		/// Unknown indexes are ignored silently.
		/// </summary>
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
			}
		}
	}
}
