/*
 * Request and response records for joining a rally attack. Each static constructor registers its
 * type with TypeRepository, listing field types, wire names and indices together with a factory.
 * IRecordAccessor Get and Set read and write fields by those same indices, so the registration and
 * the switch cases must stay in step. Repositories injected through IDependent are kept and passed
 * on to nested soldiers, jobs and sync data. The response also exposes its non-null differences as
 * a flat sequence through ISyncDifferenceResponse.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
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
	public class JoinRallyAttackRequest : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
	{
		#region Request members

		public int RallyAttackId { get; set; }

		public Soldier[] SendingSoldiers { get; set; }

		#endregion

		#region Constructor

		public JoinRallyAttackRequest()
		{
		}

		public JoinRallyAttackRequest(int rallyAttackId, IEnumerable<Soldier> sendingSoldiers)
		{
			RallyAttackId = rallyAttackId;
			// Each soldier is deep-cloned, so later changes to the caller's objects do not reach
			// the request. A null sequence leaves SendingSoldiers null, while an empty one gives
			// an empty array.
			if (sendingSoldiers != null) SendingSoldiers = sendingSoldiers.Select(a => a.DeepClone()).ToArray();
		}

		/// <summary>
		/// The copy constructor routes through the main constructor, so the soldiers are cloned
		/// again. A null argument throws on x.RallyAttackId.
		/// </summary>
		public JoinRallyAttackRequest(JoinRallyAttackRequest x) : this(x.RallyAttackId, x.SendingSoldiers)
		{
		}
		#endregion

		static JoinRallyAttackRequest()
		{
			// This runs once, before the type is first used. Index 0 is rally_attack_id and index
			// 1 is sending_soldiers, the same numbers Get and Set switch on.
			TypeRepository.Register(
				typeof(JoinRallyAttackRequest),
				new ComplexTypeInfo(
					typeof(JoinRallyAttackRequest), new RecordFieldInfo[]
					{
						new RecordFieldInfo(typeof(System.Int32), "rally_attack_id", 0),
						new RecordFieldInfo(typeof(Soldier[]), "sending_soldiers", 1),
					},
					2053756689, New, null));
		}

		/// <summary>
		/// This is the factory handed to the registration, so an empty instance can be created
		/// before its fields are filled through Set.
		/// </summary>
		private static JoinRallyAttackRequest New() => new JoinRallyAttackRequest();

		/// <summary>
		/// An index outside 0..1 returns null instead of throwing.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return RallyAttackId;
				case 1: return SendingSoldiers;
			}
			return null;
		}
		/// <summary>
		/// Casts are direct. A wrong value type throws InvalidCastException, a null value at index
		/// 0 throws when unboxed to Int32, and an unknown index is ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: RallyAttackId = (System.Int32)value; break;
				case 1: SendingSoldiers = (Soldier[])value; break;
			}
		}
		/// <summary>
		/// These fields are protected and only written here, so subclasses can reach the injected
		/// repositories.
		/// </summary>
		protected MasterRepository _masters;
		protected SyncRepository _inventories;
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			// The repository is passed to the soldiers only when the array exists, so a request
			// without soldiers skips that step.
			if (SendingSoldiers != null) SendingSoldiers.SetRepository(repository);
		}
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (SendingSoldiers != null) SendingSoldiers.SetRepository(repository);
		}
	}

	public class JoinRallyAttackResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse
	{
		#region Response members

		public SyncDifference<Job>[] Jobs { get; set; }

		public SyncDifference<Soldier>[] Soldiers { get; set; }

		public SyncDifferences Sync { get; set; }

		#endregion

		#region Constructor

		public JoinRallyAttackResponse()
		{
		}

		/// <summary>
		/// Every null argument leaves its property null. Otherwise job diffs, soldier diffs and
		/// sync are each deep-cloned, so the response owns its own copies.
		/// </summary>
		public JoinRallyAttackResponse(IEnumerable<SyncDifference<Job>> jobs, IEnumerable<SyncDifference<Soldier>> soldiers, SyncDifferences sync)
		{
			if (jobs != null) Jobs = jobs.Select(a => a.DeepClone()).ToArray();
			if (soldiers != null) Soldiers = soldiers.Select(a => a.DeepClone()).ToArray();
			if (sync != null) Sync = sync.DeepClone();
		}

		public JoinRallyAttackResponse(JoinRallyAttackResponse x) : this(x.Jobs, x.Soldiers, x.Sync)
		{
		}
		#endregion

		static JoinRallyAttackResponse()
		{
			// The fields are jobs at 0, soldiers at 1 and sync at 2, matching the Get and Set
			// cases below.
			TypeRepository.Register(
				typeof(JoinRallyAttackResponse),
				new ComplexTypeInfo(
					typeof(JoinRallyAttackResponse), new RecordFieldInfo[]
					{
						new RecordFieldInfo(typeof(SyncDifference<Job>[]), "jobs", 0),
						new RecordFieldInfo(typeof(SyncDifference<Soldier>[]), "soldiers", 1),
						new RecordFieldInfo(typeof(SyncDifferences), "sync", 2),
					},
					-30663251, New, null));
		}

		private static JoinRallyAttackResponse New() => new JoinRallyAttackResponse();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Jobs;
				case 1: return Soldiers;
				case 2: return Sync;
			}
			return null;
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Jobs = (SyncDifference<Job>[])value; break;
				case 1: Soldiers = (SyncDifference<Soldier>[])value; break;
				case 2: Sync = (SyncDifferences)value; break;
			}
		}
		protected MasterRepository _masters;
		protected SyncRepository _inventories;
		/// <summary>
		/// Every nested member that is not null gets the same repository. Both SetRepository
		/// overloads follow this pattern.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Jobs != null) Jobs.SetRepository(repository);
			if (Soldiers != null) Soldiers.SetRepository(repository);
			if (Sync != null) Sync.SetRepository(repository);
		}
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (Jobs != null) Jobs.SetRepository(repository);
			if (Soldiers != null) Soldiers.SetRepository(repository);
			if (Sync != null) Sync.SetRepository(repository);
		}
		/// <summary>
		/// Null members are skipped, and the rest are yielded in the order Jobs, Soldiers, then
		/// Sync's own items flattened in. For example, with Jobs null, Soldiers set and Sync
		/// holding two items, this yields "Soldiers" and then those two items. The labels are the
		/// property names.
		/// </summary>
		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				if (Jobs != null)
				{
					yield return new SyncDifferenceItem("Jobs", Jobs);
				}
				if (Soldiers != null)
				{
					yield return new SyncDifferenceItem("Soldiers", Soldiers);
				}
				if (Sync != null)
				{
					// The cast requires SyncDifferences to implement ISyncDifferenceResponse;
					// otherwise enumeration throws InvalidCastException here.
					foreach (var item in ((ISyncDifferenceResponse)Sync).Items)
					{
						yield return item;
					}
				}
			}
		}
	}
}
