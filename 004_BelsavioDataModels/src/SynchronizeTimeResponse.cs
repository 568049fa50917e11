/*
 * Carries one server-time sync difference as a record with a single field at index 0. That field
 * can be read and written by index through IRecordAccessor and listed through
 * ISyncDifferenceResponse.Items. The static constructor registers the layout with TypeRepository,
 * pairing the name server_time with index 0 and New as the factory, so Get, Set and that
 * registration must keep the same index.
 */
using System;
using System.Collections.Generic;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
	public class SynchronizeTimeResponse : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Repository.ISyncDifferenceResponse
	{
		public SyncDifference<System.DateTimeOffset> ServerTime { get; set; }

		public SynchronizeTimeResponse()
		{
		}

		public SynchronizeTimeResponse(SyncDifference<System.DateTimeOffset> serverTime)
		{
			// A null argument is skipped, which leaves ServerTime null rather than handing null to
			// DeepClone.
			if (serverTime != null)
				ServerTime = GeneratedCommon.Reflection.ClonerExtensions.DeepClone(serverTime);
		}

		public SynchronizeTimeResponse(SynchronizeTimeResponse x) : this(x.ServerTime)
		{
		}

		static SynchronizeTimeResponse()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(typeof(SynchronizeTimeResponse), (RecordTypeInfo)new ComplexTypeInfo(typeof(SynchronizeTimeResponse), (System.Collections.Generic.IEnumerable<RecordFieldInfo>)new RecordFieldInfo[1]
			{
				new RecordFieldInfo(typeof(SyncDifference<System.DateTimeOffset>), "server_time", 0)
			}, -667965698, (System.Func<object>)New, (System.Func<object, IRecordAccessor>)null));
		}

		private static SynchronizeTimeResponse New()
		{
			return new SynchronizeTimeResponse();
		}

		object IRecordAccessor.Get(int index)
		{
			if (index != 0)
				return null;
			return ServerTime;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			if (index != 0)
				return;
			ServerTime = (SyncDifference<System.DateTimeOffset>)value;
		}

		System.Collections.Generic.IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				// Yields nothing when ServerTime is null and exactly one item, labelled
				// ServerTime, otherwise.
				if (ServerTime != null)
					yield return new SyncDifferenceItem("ServerTime", ServerTime);
			}
		}
	}
}
