/*
 * Holds a request record with a destination, an optional id, an array of soldiers and a duration
 * master id. These are exposed as four indexed fields that match the registration order. Only the
 * soldier array takes part in repository wiring. Both SetRepository methods store the repository
 * and forward it to the soldiers present at call time, so fill the array first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class PromoteRallyAttackRequest
		: IRecordAccessor
		, IDependent<MasterRepository>
		, IDependent<SyncRepository>
	{
		protected MasterRepository _masters;
		protected SyncRepository _inventories;

		public PositionIndex Destination { get; set; }

		public int? ValiantId { get; set; }

		public Soldier[] SendingSoldiers { get; set; }

		public int DurationMasterId { get; set; }

		public PromoteRallyAttackRequest()
		{
		}

		/// <summary>
		/// Only sendingSoldiers goes through DeepClone into a new array. The destination and the
		/// two ids are assigned as given.
		/// </summary>
		public PromoteRallyAttackRequest(PositionIndex destination, int? valiantId, IEnumerable<Soldier> sendingSoldiers, int durationMasterId)
		{
			Destination = destination;
			ValiantId = valiantId;
			if (sendingSoldiers != null) SendingSoldiers = sendingSoldiers.Select(a => a.DeepClone()).ToArray();
			DurationMasterId = durationMasterId;
		}

		/// <summary>
		/// Copying through the main constructor gives the copy its own soldier array rather than
		/// the array of x.
		/// </summary>
		public PromoteRallyAttackRequest(PromoteRallyAttackRequest x)
			: this(x.Destination, x.ValiantId, x.SendingSoldiers, x.DurationMasterId)
		{
		}

		static PromoteRallyAttackRequest()
		{
			TypeRepository.Register(typeof(PromoteRallyAttackRequest), new ComplexTypeInfo(typeof(PromoteRallyAttackRequest), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(PositionIndex), "destination", 0),
				new RecordFieldInfo(typeof(int?), "valiant_id", 1),
				new RecordFieldInfo(typeof(Soldier[]), "sending_soldiers", 2),
				new RecordFieldInfo(typeof(int), "duration_master_id", 3),
			}, -1966669774, New, (Func<object, IRecordAccessor>)null));
		}

		private static PromoteRallyAttackRequest New()
		{
			return new PromoteRallyAttackRequest();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Destination;
				case 1: return ValiantId;
				case 2: return SendingSoldiers;
				// Boxes the int, so index 3 always returns a non-null value. Only indexes outside
				// 0 to 3 yield null.
				case 3: return DurationMasterId;
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Destination = (PositionIndex)value; break;
				case 1: ValiantId = (int?)value; break;
				case 2: SendingSoldiers = (Soldier[])value; break;
				// Unboxing needs a boxed int. Null throws NullReferenceException, and a boxed long
				// or other numeric type throws InvalidCastException.
				case 3: DurationMasterId = (int)value; break;
			}
		}

		/// <summary>
		/// Forwards the repository to the soldiers only; Destination gets none.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (SendingSoldiers != null) DependentExtensions.SetRepository<Soldier, MasterRepository>(SendingSoldiers, repository);
		}

		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (SendingSoldiers != null) DependentExtensions.SetRepository<Soldier, SyncRepository>(SendingSoldiers, repository);
		}
	}
}
