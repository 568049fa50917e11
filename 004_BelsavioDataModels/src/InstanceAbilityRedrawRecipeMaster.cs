/*
 * Describes a redraw recipe with an id, a name, required materials and an internal cost,
 * registered with TypeRepository under four indexed fields. Record code creates it with New and
 * fills its fields through Set. SetRepository then stores the MasterRepository and passes it on to
 * the materials array. Because Set replaces RequiredMaterials without forwarding the repository,
 * SetRepository has to run after the materials are in place for them to receive it.
 */
using System.Linq;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class InstanceAbilityRedrawRecipeMaster : IRecordAccessor, IIdentifiable, IDependent<MasterRepository>
	{
		protected MasterRepository _masters;

		public int Id { get; set; }

		public string Name { get; set; }

		public Material[] RequiredMaterials { get; set; }

		internal int Cost { get; set; }

	
		public InstanceAbilityRedrawRecipeMaster() {}


		public InstanceAbilityRedrawRecipeMaster(int id, string name, System.Collections.Generic.IEnumerable<Material> requiredMaterials, int cost)
		{
			Id = id;
			Name = name;
			// Each material is deep-cloned into a new array, so copies made through the copy
			// constructor share no Material instances with their source.
			if (requiredMaterials != null) RequiredMaterials = requiredMaterials.Select(a => GeneratedCommon.Reflection.ClonerExtensions.DeepClone(a)).ToArray();
			Cost = cost;
		}


		public InstanceAbilityRedrawRecipeMaster(InstanceAbilityRedrawRecipeMaster x)
			: this(
				x.Id,
				x.Name,
				x.RequiredMaterials,
				x.Cost) {}


		static InstanceAbilityRedrawRecipeMaster()
		{
			TypeRepository.Register(typeof(InstanceAbilityRedrawRecipeMaster), new ComplexTypeInfo(typeof(InstanceAbilityRedrawRecipeMaster), new[]{new RecordFieldInfo(typeof(int), "id", 0), new RecordFieldInfo(typeof(string), "name", 1), new RecordFieldInfo(typeof(Material[]), "required_materials", 2), new RecordFieldInfo(typeof(int), "cost", 3)}, 1502890819, New, null));
		}


		private static InstanceAbilityRedrawRecipeMaster New()
		{
			return new InstanceAbilityRedrawRecipeMaster();
		}


		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case (int)0:
					return Id;
				case (int)1:
					return Name;
				case (int)2:
					return RequiredMaterials;
				case (int)3:
					return Cost;
			}
			// Indexes outside 0 to 3 return null instead of throwing.
			return null;
		}


		 void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case (int)0:
					Id = (int)value;
					break;
				case (int)1:
					Name = (string)value;
					break;
				case (int)2:
					RequiredMaterials = (Material[])value;
					break;
				case (int)3:
					// Unboxing a null value into the int property throws NullReferenceException,
					// and a boxed value of another type throws InvalidCastException.
					Cost = (int)value;
					break;
			}
		}


		Identity IIdentifiable.Id
		{
			get { return Id; }
		}


		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (RequiredMaterials != null) RequiredMaterials.SetRepository(repository);
		}
	}
}
