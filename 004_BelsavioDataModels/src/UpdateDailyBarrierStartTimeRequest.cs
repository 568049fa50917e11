/*
 * Carries a single TimeOfDay as the record field start_time at index 0. The static constructor
 * registers it together with New, so instances can be created empty and filled through
 * IRecordAccessor.Set.
 */
using System;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class UpdateDailyBarrierStartTimeRequest : GeneratedCommon.Reflection.IRecordAccessor
	{
		public TimeOfDay StartTime { get; set; }

		public UpdateDailyBarrierStartTimeRequest()
		{
		}

		public UpdateDailyBarrierStartTimeRequest(TimeOfDay startTime)
		{
			// A null startTime leaves StartTime unset; a non-null one is passed through DeepClone
			// before it is stored.
			if (startTime != null)
				StartTime = GeneratedCommon.Reflection.ClonerExtensions.DeepClone(startTime);
		}

		public UpdateDailyBarrierStartTimeRequest(UpdateDailyBarrierStartTimeRequest x) : this(x.StartTime)
		{
		}

		static UpdateDailyBarrierStartTimeRequest()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(typeof(UpdateDailyBarrierStartTimeRequest), (RecordTypeInfo)new ComplexTypeInfo(typeof(UpdateDailyBarrierStartTimeRequest), (System.Collections.Generic.IEnumerable<RecordFieldInfo>)new RecordFieldInfo[1]
			{
				new RecordFieldInfo(typeof(TimeOfDay), "start_time", 0)
			}, -497828412, (System.Func<object>)New, (System.Func<object, IRecordAccessor>)null));
		}

		private static UpdateDailyBarrierStartTimeRequest New()
		{
			return new UpdateDailyBarrierStartTimeRequest();
		}

		object IRecordAccessor.Get(int index)
		{
			if (index != 0)
				return null;
			return StartTime;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			// Any index but 0 is ignored, so Set never fails on an unknown index.
			if (index != 0)
				return;
			StartTime = (TimeOfDay)value;
		}
	}
}
