/*
 * Describes one material recipe: an Id, the array of Material items it requires, and an integer
 * NextMasterId. It is registered with TypeRepository for index-based creation and access, and it
 * exposes Id through IIdentifiable. SetRepository keeps the MasterRepository and passes it to
 * whatever RequiredItems array is set at that moment.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;


namespace Belsavio.DataModels
{
	public class MaterialRecipeMaster : IRecordAccessor, IIdentifiable, IDependent<MasterRepository>
{
	public MaterialRecipeMaster()
	{
	}

	public MaterialRecipeMaster(int id, IEnumerable<Material> requiredItems, int nextMasterId)
	{
		this.Id = id;
		// A null argument leaves RequiredItems null. Otherwise each item goes through DeepClone
		// into a new array built by ToArray, so later changes to the caller's collection do not
		// reach this record.
		if(requiredItems != null) this.RequiredItems = requiredItems.Select<Material, Material>(item => item.DeepClone<Material>()).ToArray();
		this.NextMasterId = nextMasterId;
	}

	public MaterialRecipeMaster(MaterialRecipeMaster x) : this(x.Id, x.RequiredItems, x.NextMasterId)
	{
	}

	static MaterialRecipeMaster()
	{
		TypeRepository.Register(typeof(MaterialRecipeMaster), new ComplexTypeInfo(typeof(MaterialRecipeMaster), new RecordFieldInfo[]
		{
			new RecordFieldInfo(typeof(int), "id", 0),
			new RecordFieldInfo(typeof(Material[]), "required_items", 1),
			new RecordFieldInfo(typeof(int), "next_master_id", 2),
		}, 1979722081, New, null));
	}

	private static MaterialRecipeMaster New() => new MaterialRecipeMaster();

	object IRecordAccessor.Get(int index)
	{
		switch(index)
		{
			case 0:
				return this.Id;
			case 1:
				return this.RequiredItems;
			case 2:
				return this.NextMasterId;
		}
		return null;
	}

	void IRecordAccessor.Set(int index, object value)
	{
		switch(index)
		{
			case 0:
				this.Id = (int)value;
				break;
			case 1:
				this.RequiredItems = (Material[])value;
				break;
			case 2:
				// Unboxing null to int throws, so fields 0 and 2 need a boxed int, while field 1
				// accepts null.
				this.NextMasterId = (int)value;
				break;
		}
	}

		Identity IIdentifiable.Id
		{
			get => (Identity)this.Id;
		}
		protected MasterRepository _masters;

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			this._masters = repository;
			if(this.RequiredItems != null) this.RequiredItems.SetRepository(repository);
		}

		public int Id { get; set; }

		public Material[] RequiredItems { get; set; }

		public int NextMasterId { get; set; }

	}
}
