/*
 * Request and response records for leaving an alliance. Both register their single field with
 * TypeRepository in a static constructor and expose it by index through IRecordAccessor. The
 * request carries only an int, so it takes no repositories. The response holds one
 * SyncDifferences, passes injected repositories on to it and yields that member's items through
 * ISyncDifferenceResponse.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Api;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using MasterView;
using SyncView;
using Belsavio.DataModels;

namespace Belsavio.DataModels
{
	public class LeaveAllianceRequest : IRecordAccessor
	{
		#region Request members

		public int AllianceId { get; set; }

		#endregion

		#region Constructor

		public LeaveAllianceRequest()
		{
		}

		/// <summary>
		/// Only the alliance id is stored; the default constructor leaves it at 0.
		/// </summary>
		public LeaveAllianceRequest(int allianceId)
		{
			AllianceId = allianceId;
		}

		public LeaveAllianceRequest(LeaveAllianceRequest x) : this(x.AllianceId)
		{
		}
		#endregion

		static LeaveAllianceRequest()
		{
			// alliance_id is registered at index 0, the only case Get and Set handle.
			TypeRepository.Register(
				typeof(LeaveAllianceRequest),
				new ComplexTypeInfo(
					typeof(LeaveAllianceRequest), new RecordFieldInfo[]
					{
						new RecordFieldInfo(typeof(System.Int32), "alliance_id", 0),
					},
					245043212, New, null));
		}

		private static LeaveAllianceRequest New() => new LeaveAllianceRequest();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return AllianceId;
			}
			return null;
		}
		/// <summary>
		/// Unboxing to Int32 throws on null or on a value of another type, and indices other than 0
		/// are ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: AllianceId = (System.Int32)value; break;
			}
		}
	}

	public class LeaveAllianceResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse
	{
		#region Response members

		public SyncDifferences Sync { get; set; }

		#endregion

		#region Constructor

		public LeaveAllianceResponse()
		{
		}

		public LeaveAllianceResponse(SyncDifferences sync)
		{
			// A null sync leaves the property null; otherwise the response keeps a deep clone, not
			// the caller's instance.
			if (sync != null) Sync = sync.DeepClone();
		}

		public LeaveAllianceResponse(LeaveAllianceResponse x) : this(x.Sync)
		{
		}
		#endregion

		static LeaveAllianceResponse()
		{
			TypeRepository.Register(
				typeof(LeaveAllianceResponse),
				new ComplexTypeInfo(
					typeof(LeaveAllianceResponse), new RecordFieldInfo[]
					{
						new RecordFieldInfo(typeof(SyncDifferences), "sync", 0),
					},
					-1476323327, New, null));
		}

		private static LeaveAllianceResponse New() => new LeaveAllianceResponse();

		/// <summary>
		/// Any index other than 0 returns null.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Sync;
			}
			return null;
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Sync = (SyncDifferences)value; break;
			}
		}
		protected MasterRepository _masters;
		protected SyncRepository _inventories;
		/// <summary>
		/// The repository is stored, and it is passed to Sync only when Sync is set.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Sync != null) Sync.SetRepository(repository);
		}
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (Sync != null) Sync.SetRepository(repository);
		}
		/// <summary>
		/// Yields nothing when Sync is null; otherwise it passes on Sync's own items unchanged and
		/// in order.
		/// </summary>
		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				if (Sync != null)
				{
					foreach (var item in ((ISyncDifferenceResponse)Sync).Items)
					{
						yield return item;
					}
				}
			}
		}
	}
}
