/*
 * Returns a SyncDifference<DailyBarrierInfo> as the single record field daily_barrier_info at
 * index 0, read and written by index and registered with New in the static constructor.
 * ISyncDifferenceResponse.Items exposes it under the label DailyBarrierInfo. The
 * IDependent<SyncRepository> implementation stores a SyncRepository and passes it on to that
 * difference when the difference is present.
 */
using System;
using System.Collections.Generic;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
	public class UpdateDailyBarrierStartTimeResponse : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Repository.ISyncDifferenceResponse, GeneratedCommon.IDependent<SyncRepository>
	{
		/// <summary>
		/// Stays null until SetRepository is called.
		/// </summary>
		protected SyncRepository _inventories;

		public SyncDifference<DailyBarrierInfo> DailyBarrierInfo { get; set; }

		public UpdateDailyBarrierStartTimeResponse()
		{
		}

		public UpdateDailyBarrierStartTimeResponse(SyncDifference<DailyBarrierInfo> dailyBarrierInfo)
		{
			if (dailyBarrierInfo != null)
				this.DailyBarrierInfo = GeneratedCommon.Reflection.ClonerExtensions.DeepClone(dailyBarrierInfo);
		}

		public UpdateDailyBarrierStartTimeResponse(UpdateDailyBarrierStartTimeResponse x) : this(x.DailyBarrierInfo)
		{
		}

		static UpdateDailyBarrierStartTimeResponse()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(typeof(UpdateDailyBarrierStartTimeResponse), (RecordTypeInfo)new ComplexTypeInfo(typeof(UpdateDailyBarrierStartTimeResponse), (System.Collections.Generic.IEnumerable<RecordFieldInfo>)new RecordFieldInfo[1]
			{
				new RecordFieldInfo(typeof(SyncDifference<DailyBarrierInfo>), "daily_barrier_info", 0)
			}, -314635943, (System.Func<object>)New, (System.Func<object, IRecordAccessor>)null));
		}

		private static UpdateDailyBarrierStartTimeResponse New()
		{
			return new UpdateDailyBarrierStartTimeResponse();
		}

		object IRecordAccessor.Get(int index)
		{
			if (index != 0)
				return null;
			return this.DailyBarrierInfo;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			if (index != 0)
				return;
			this.DailyBarrierInfo = (SyncDifference<DailyBarrierInfo>)value;
		}

		System.Collections.Generic.IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				// At most one item is produced, and none when the difference is null.
				if (this.DailyBarrierInfo != null)
					yield return new SyncDifferenceItem("DailyBarrierInfo", this.DailyBarrierInfo);
			}
		}

		void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			// The repository is stored even when there is no difference to pass it to. A
			// difference assigned afterwards is not given it unless SetRepository runs again.
			_inventories = repository;
			if (this.DailyBarrierInfo != null)
				DependentExtensions.SetRepository(this.DailyBarrierInfo, repository);
		}
	}
}
