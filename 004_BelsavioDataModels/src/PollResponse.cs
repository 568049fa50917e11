/*
 * Holds a response record that pairs sync differences with an optional interval in seconds. The
 * fields are registered in the order sync, then interval_seconds, and Get and Set mirror that
 * order by index. Both repository setters store the repository and forward it to Sync. Items
 * flattens the difference items of Sync for callers that treat this object as a sync difference
 * response.
 */
using System;
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
	public class PollResponse
		: IRecordAccessor
		, IDependent<MasterRepository>
		, IDependent<SyncRepository>
		, ISyncDifferenceResponse
	{
		protected MasterRepository _masters;
		protected SyncRepository _inventories;

		public SyncDifferences Sync { get; set; }

		public int? IntervalSeconds { get; set; }

		public PollResponse()
		{
		}

		/// <summary>
		/// Sync goes through DeepClone when it is present. The interval is copied as a value and
		/// may stay null.
		/// </summary>
		public PollResponse(SyncDifferences sync, int? intervalSeconds)
		{
			if (sync != null) Sync = sync.DeepClone();
			IntervalSeconds = intervalSeconds;
		}

		public PollResponse(PollResponse x)
			: this(x.Sync, x.IntervalSeconds)
		{
		}

		static PollResponse()
		{
			TypeRepository.Register(typeof(PollResponse), new ComplexTypeInfo(typeof(PollResponse), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(SyncDifferences), "sync", 0),
				new RecordFieldInfo(typeof(int?), "interval_seconds", 1),
			}, -959139902, New, (Func<object, IRecordAccessor>)null));
		}

		private static PollResponse New()
		{
			return new PollResponse();
		}

		/// <summary>
		/// Index 1 boxes the nullable, so an unset IntervalSeconds comes back as null, just like an
		/// unknown index.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Sync;
				case 1: return IntervalSeconds;
			}
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Sync = (SyncDifferences)value; break;
				// A null value clears the interval. A boxed value of another type, such as a long,
				// throws InvalidCastException.
				case 1: IntervalSeconds = (int?)value; break;
			}
		}

		/// <summary>
		/// This affects only the Sync present now, so set Sync before calling it.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Sync != null) DependentExtensions.SetRepository<MasterRepository>(Sync, repository);
		}

		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (Sync != null) DependentExtensions.SetRepository<SyncRepository>(Sync, repository);
		}

		/// <summary>
		/// Yields nothing when Sync is null. Sync is read lazily on the first MoveNext.
		/// </summary>
		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				if (Sync != null)
				{
					foreach(var item in ((ISyncDifferenceResponse)Sync).Items)
					{
						yield return item;
					}
				}
			}
		}
	}
}
