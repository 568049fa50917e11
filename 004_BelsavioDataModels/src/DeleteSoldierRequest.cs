/*
 * Carries the soldier to delete, registered in the static constructor as "soldier" at index 0 for
 * the index-based Get and Set. Repositories passed to either SetRepository are kept in _masters or
 * _inventories and forwarded to the Soldier when one is present. The Soldier should therefore be
 * assigned before the repositories are injected.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;


namespace Belsavio.DataModels
{
	public partial class DeleteSoldierRequest : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
	{
		
		private static DeleteSoldierRequest New()
		{
			return new DeleteSoldierRequest();
		}
		
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.Soldier;
	default:
				return null;
				}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.Soldier = (Soldier)value; return;
				}
		}
		protected MasterRepository _masters;
		protected SyncRepository _inventories;
		public Soldier Soldier { get; set; }
		
		public DeleteSoldierRequest(){}
		public DeleteSoldierRequest(Soldier soldier)
		{
			if(soldier != null)
			this.Soldier = ((Soldier)(soldier.DeepClone()));
		}
		/// <summary>
		/// Goes through the cloning constructor, so the copy gets its own DeepClone of the soldier
		/// but neither repository field.
		/// </summary>
		public DeleteSoldierRequest(DeleteSoldierRequest x): this(x.Soldier){}
		static DeleteSoldierRequest()
		{
			TypeRepository.Register(typeof(DeleteSoldierRequest), new ComplexTypeInfo(typeof(DeleteSoldierRequest), new RecordFieldInfo[] { 
				new RecordFieldInfo(typeof(Soldier), "soldier", 0), }, 1928416536, New));
			
		}
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if(this.Soldier!=null)this.Soldier.SetRepository(repository);
			
		}
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if(this.Soldier!=null)this.Soldier.SetRepository(repository);
			
		}
	}
}
