/*
 * Carries a soldier and an Instantly flag for a create-soldier request. The static constructor
 * registers the two fields as "soldier" at index 0 and "instantly" at index 1, and Get and Set use
 * those same indices. Repositories injected through the two SetRepository methods are stored and
 * passed on to the Soldier when one is set.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;


namespace Belsavio.DataModels
{
	public partial class CreateSoldierRequest : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
	{
		
		private static CreateSoldierRequest New()
		{
			return new CreateSoldierRequest();
		}
		
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.Soldier;
				// The bool is returned boxed, and any other index falls through to null.
				case 1: return this.Instantly;
	default:
				return null;
				}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.Soldier = (Soldier)value; return;
				// The value must already be a boxed bool, because unboxing a null value or a
				// different type throws.
				case 1: this.Instantly = (System.Boolean)value; return;
				}
		}
		protected MasterRepository _masters;
		protected SyncRepository _inventories;
		public Soldier Soldier { get; set; }
		public bool Instantly { get; set; }
		
		public CreateSoldierRequest(){}
		public CreateSoldierRequest(Soldier soldier, bool instantly)
		{
			if(soldier != null)
			this.Soldier = ((Soldier)(soldier.DeepClone()));
			Instantly = instantly;
		}
		public CreateSoldierRequest(CreateSoldierRequest x): this(x.Soldier, x.Instantly){}
		static CreateSoldierRequest()
		{
			TypeRepository.Register(typeof(CreateSoldierRequest), new ComplexTypeInfo(typeof(CreateSoldierRequest), new RecordFieldInfo[] { 
				new RecordFieldInfo(typeof(Soldier), "soldier", 0), 
				new RecordFieldInfo(typeof(bool), "instantly", 1), }, 544690401, New));
			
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
