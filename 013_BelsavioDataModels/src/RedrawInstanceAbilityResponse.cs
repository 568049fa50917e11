/*
 * A response carrying three typed difference sets for resources, materials and badges, plus a
 * general SyncDifferences. A static constructor registers the four fields with TypeRepository, so
 * generic code can create the class and set its fields by index. When a repository is injected,
 * the class keeps its own reference to it and forwards it to the parts that take that repository.
 * Items exposes the named difference sets, then the items from Sync, as one lazy sequence.
 */
namespace Belsavio.DataModels
{
	using global::GeneratedCommon.Dependency;
	using global::GeneratedCommon.Repository;
	using global::GeneratedCommon.Reflection;
	using global::GeneratedCommon.Serialization;
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Diagnostics.CodeAnalysis;
	
	// RedrawInstanceAbilityResponse
	public class RedrawInstanceAbilityResponse
		: global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor, global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>, global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>, global::GeneratedCommon.Repository.ISyncDifferenceResponse
	{
		// _inventories
		protected global::Belsavio.DataModels.SyncRepository _inventories;
	
		// _masters
		protected global::Belsavio.DataModels.MasterRepository _masters;
	
		// Resources
		public SyncDifference<global::Belsavio.DataModels.RecoverableValueSet> Resources { get; set; }
	
		// Materials
		public SyncDifference<global::Belsavio.DataModels.Material> Materials { get; set; }
	
		// Badges
		public SyncDifference<global::Belsavio.DataModels.Badge> Badges { get; set; }
	
		// Sync
		public global::Belsavio.DataModels.SyncDifferences Sync { get; set; }
	
		// コンストラクタ
		public RedrawInstanceAbilityResponse()
		{
		}
	
		// コンストラクタ
		public RedrawInstanceAbilityResponse(global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.RecoverableValueSet> resources, global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Material> materials, global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Badge> badges, global::Belsavio.DataModels.SyncDifferences sync)
		{
			Resources = resources;
			Materials = materials;
			Badges = badges;
			Sync = sync;
		}
	
		// static
		static RedrawInstanceAbilityResponse()
		{
			// Indexes 0 to 3 here must match the cases in Get and Set. Every flag is false because
			// no field is numeric, so GetNumber and SetNumber handle no index.
			global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(global::Belsavio.DataModels.RedrawInstanceAbilityResponse), new global::GeneratedCommon.Reflection.ComplexTypeInfo(
				typeof(global::Belsavio.DataModels.RedrawInstanceAbilityResponse),
				new RecordFieldInfo[]
				{
					new RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.RecoverableValueSet>), "resources", 0, false),
					new RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Material>), "materials", 1, false),
					new RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Badge>), "badges", 2, false),
					new RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncDifferences), "sync", 3, false),
				},
				-2083007167, 
				() => new RedrawInstanceAbilityResponse(),
				null
			));
		}
		
		// IRecordAccessor
		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			// An unknown index yields null.
			switch (index)
			{
				case 0: return this.Resources;
				case 1: return this.Materials;
				case 2: return this.Badges;
				case 3: return this.Sync;
			}
			return null;
		}

        // IRecordNumberAccessor
        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            }
            return default(global::GeneratedCommon.Serialization.Number);
        }

		// IRecordAccessor
		void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			// A value of the wrong type makes the cast throw InvalidCastException, and an unknown
			// index is ignored.
			switch(index)
			{
				case 0: this.Resources = (global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.RecoverableValueSet>)value; break;
				case 1: this.Materials = (global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Material>)value; break;
				case 2: this.Badges = (global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Badge>)value; break;
				case 3: this.Sync = (global::Belsavio.DataModels.SyncDifferences)value; break;
			}
					}

        // IRecordNumberAccessor
        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
            }
                        }

		// IDependent<SyncRepository>
		void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>.SetRepository(global::Belsavio.DataModels.SyncRepository repository)
		{
			// The repository is stored before it is forwarded, so _inventories holds it even when
			// Resources and Sync are absent. Materials and Badges are not given it.
			_inventories = repository;
			if (this.Resources != null) this.Resources.SetRepository(repository);
			if (this.Sync != null) this.Sync.SetRepository(repository);
			}
		/// <summary>
		/// Gives read-only access to the repository stored by the MasterRepository setter, and
		/// stays null until that setter runs.
		/// </summary>
		private global::Belsavio.DataModels.MasterRepository MasterRepository
		{
			get { return _masters; }
		}

		// IDependent<MasterRepository>
		void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>.SetRepository(global::Belsavio.DataModels.MasterRepository repository)
		{
			// Only Materials and Sync receive the master repository, while Resources and Badges
			// are skipped. The reference is kept in _masters whether or not any part is present.
			_masters = repository;
			if (this.Materials != null) this.Materials.SetRepository(repository);
			if (this.Sync != null) this.Sync.SetRepository(repository);
			}
		
		// ISyncDifferenceResponse

		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			// Evaluated lazily on enumeration. Resources, Materials and Badges are each wrapped
			// under a fixed name, and Sync's items follow. For example, with only Materials set
			// and a Sync holding two items, enumeration yields the Materials item and then those
			// two.
			get
			{
				if (Resources != null) yield return new SyncDifferenceItem("Resources", Resources);
				if (Materials != null) yield return new SyncDifferenceItem("Materials", Materials);
				if (Badges != null) yield return new SyncDifferenceItem("Badges", Badges);

				if (Sync != null)
				{
					foreach( var item in Sync.GetSyncDifferenceItems() )
					{
						yield return item;
					}
				}
			}
		}
	}
}
