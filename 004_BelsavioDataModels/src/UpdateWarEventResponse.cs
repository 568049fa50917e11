/*
 * Carries the war-event and world-ability sync differences of one response and exposes them to a
 * generic record layer. The static constructor registers the two fields by name and index, and Get
 * and Set read and write them through those same indices. Items lists only the members that are
 * not null, and the two SetRepository methods store each repository and pass it down to the held
 * differences.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Repository;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class UpdateWarEventResponse : IRecordAccessor, ISyncDifferenceResponse, IDependent<MasterRepository>, IDependent<SyncRepository>
	{
		protected MasterRepository _masters;
		protected SyncRepository _inventories;
		
		public SyncDifference<WarEvent>[] WarEvents { get; set; }
		public SyncDifference<WorldAbility> WorldAbility { get; set; }
		
		public UpdateWarEventResponse() {}
		/// <summary>
		/// A null argument leaves the matching property null; otherwise the property is set from
		/// DeepClone, applied element by element to the war events and collected into a new array
		/// by ToArray.
		/// </summary>
		public UpdateWarEventResponse(IEnumerable<SyncDifference<WarEvent>> warEvents, SyncDifference<WorldAbility> worldAbility)
		{
			if(warEvents != null)this.WarEvents = warEvents.Select(difference => difference.DeepClone()).ToArray();
			if(worldAbility != null)this.WorldAbility = worldAbility.DeepClone();
		}
		/// <summary>
		/// Passing a null x throws NullReferenceException as soon as x.WarEvents is read.
		/// </summary>
		public UpdateWarEventResponse(UpdateWarEventResponse x) : this(x.WarEvents, x.WorldAbility) { }
		
		static UpdateWarEventResponse()
		{
			// The indices 0 and 1 registered here must match the cases in Get and Set, or the
			// record layer reads and writes the wrong property.
			TypeRepository.Register(typeof(UpdateWarEventResponse), new ComplexTypeInfo(typeof(UpdateWarEventResponse), new RecordFieldInfo[] { new RecordFieldInfo(typeof(SyncDifference<WarEvent>[]), "war_events", 0), new RecordFieldInfo(typeof(SyncDifference<WorldAbility>), "world_ability", 1) }, -692456318, New));
		}
		private static UpdateWarEventResponse New()
		{
			return new UpdateWarEventResponse();
		}
		
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return this.WarEvents;
				case 1: return this.WorldAbility;
				default: return null;
			}
		}
		/// <summary>
		/// An index other than 0 or 1 is ignored, and a value of the wrong type throws
		/// InvalidCastException from the cast.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0: this.WarEvents = (SyncDifference<WarEvent>[])value; break;
				case 1: this.WorldAbility = (SyncDifference<WorldAbility>)value; break;
			}
		}
		
		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				// Yields nothing when both are null, and WarEvents comes before WorldAbility
				// whenever both are set.
				if (this.WarEvents != null) yield return new SyncDifferenceItem("WarEvents", this.WarEvents);
				if (this.WorldAbility != null) yield return new SyncDifferenceItem("WorldAbility", this.WorldAbility);
			}
		}
		
		/// <summary>
		/// Only WorldAbility is handed the master repository here; the war-event array receives
		/// only the sync repository.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (this.WorldAbility != null) this.WorldAbility.SetRepository(repository);
		}
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (this.WarEvents != null) this.WarEvents.SetRepository(repository);
			if (this.WorldAbility != null) this.WorldAbility.SetRepository(repository);
		}
	}
}
