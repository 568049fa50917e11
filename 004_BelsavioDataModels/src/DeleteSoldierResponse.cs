/*
 * Carries the result of deleting a soldier as two sync differences, one for soldiers and one for
 * recoverable value sets. It is registered with TypeRepository so a record serializer can build it
 * through New and fill it through the index-based Get and Set. Repositories arrive through the two
 * SetRepository implementations, which store them and pass them on to whichever differences are
 * already present. Items then exposes the non-null differences under fixed labels.
 */
using System.Collections;
using System.Collections.Generic;

using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;


namespace Belsavio.DataModels
{
	public class DeleteSoldierResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse
	{
		protected MasterRepository _masters;
		protected SyncRepository _inventories;


		public SyncDifference<Soldier> Soldiers { get; set; }

		public SyncDifference<RecoverableValueSet> Resources { get; set; }


		public DeleteSoldierResponse()
		{
		}

		/// <summary>
		/// Deep-clones each non-null argument so the response doesn't share difference objects with
		/// the caller; a null argument leaves its property null.
		/// </summary>
		public DeleteSoldierResponse(SyncDifference<Soldier> soldiers, SyncDifference<RecoverableValueSet> resources)
		{
			if (soldiers != null) Soldiers = soldiers.DeepClone();
			if (resources != null) Resources = resources.DeepClone();
		}

		public DeleteSoldierResponse(DeleteSoldierResponse x) : this(x.Soldiers, x.Resources) { }


		static DeleteSoldierResponse()
		{
			TypeRepository.Register(typeof(DeleteSoldierResponse), new ComplexTypeInfo(typeof(DeleteSoldierResponse),
				new[] {
					new RecordFieldInfo(typeof(SyncDifference<Soldier>), "soldiers", 0),
					new RecordFieldInfo(typeof(SyncDifference<RecoverableValueSet>), "resources", 1)
				},
				1619512539, New, null));
		}

		private static DeleteSoldierResponse New()
		{
			return new DeleteSoldierResponse();
		}


		object IRecordAccessor.Get(int index)
		{
			switch (index) {
				case 0: return Soldiers;
				case 1: return Resources;
			}
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index) {
				case 0: Soldiers = (SyncDifference<Soldier>)value; break;
				case 1: Resources = (SyncDifference<RecoverableValueSet>)value; break;
			}
		}

		/// <summary>
		/// Reaches only the Soldiers difference present at call time; a difference assigned later
		/// through Set gets no repository until this is called again.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Soldiers != null) Soldiers.SetRepository(repository);
		}

		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (Soldiers != null) Soldiers.SetRepository(repository);
			if (Resources != null) Resources.SetRepository(repository);
		}

		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				if (Soldiers != null) { yield return new SyncDifferenceItem("Soldiers", Soldiers); }
				if (Resources != null) { yield return new SyncDifferenceItem("Resources", Resources); }
			}
		}
	}
}
