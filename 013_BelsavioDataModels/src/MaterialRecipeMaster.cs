/*
 * Describes one record with an integer Id, an array of Material and an integer NextMasterId at
 * record indices 0 to 2, readable and writable by index through IRecordAccessor.
 * IRecordNumberAccessor reaches only the two integers, and IIdentifiable exposes Id as an
 * Identity. SetRepository stores a MasterRepository and passes it on to RequiredItems. It must be
 * called after RequiredItems is assigned, because an array set later does not receive it.
 */
using GeneratedCommon;
using GeneratedCommon.Serialization;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels {		
	///<summary>
	///素材レシピのマスター
	///</summary>
	public class MaterialRecipeMaster : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository>
	{
		public int Id { get; set; }
		public Material[] RequiredItems { get; set; }
		public int NextMasterId { get; set; }


		public MaterialRecipeMaster()
		{
		}

		public MaterialRecipeMaster(int id, Material[] requiredItems, int nextMasterId)
		{
			this.Id = id;
			this.RequiredItems = requiredItems;
			this.NextMasterId = nextMasterId;
		}

			
		static MaterialRecipeMaster()
		{
			// The flag is true for id and next_master_id, the two indices that GetNumber and
			// SetNumber handle.
			TypeRepository.Register(typeof(MaterialRecipeMaster), new ComplexTypeInfo(typeof(MaterialRecipeMaster), new[] {new RecordFieldInfo(typeof(int), "id", 0, true), new RecordFieldInfo(typeof(Material[]), "required_items", 1, false), new RecordFieldInfo(typeof(int), "next_master_id", 2, true)}, 587073854, () => new MaterialRecipeMaster(), null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0 : return Id;
				case 1 : return RequiredItems;
				case 2 : return NextMasterId;
				default: return null;
			}
		}
		
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0 : return Id;
				case 2 : return NextMasterId;
				// Index 1, which holds the array, and unknown indices yield a default Number.
				default: return new Number();
			}
		}
		
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0 : Id = (int)value; break;
				case 1 : RequiredItems = (Material[])value; break;
				case 2 : NextMasterId = (int)value; break;
			}
		}
		
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0 : Id = (int)value; break;
				case 2 : NextMasterId = (int)value; break;
			}
		}

		/// 識別子
		Identity IIdentifiable.Id {
			get { return this.Id.ToIdentity(); }
		}

private MasterRepository MasterRepository { get { return _masters; } }
		protected MasterRepository _masters;
		
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			// A null RequiredItems is skipped, leaving only _masters set.
			if(RequiredItems != null) RequiredItems.SetRepository(repository);
		}
	}
}
