/*
 * Pairs an integer id with an equipment ability and exposes the id through IIdentifiable. It
 * registers the fields id (0) and ability (1), so record code can build the object with New and
 * access each field by index.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class InstanceAbilityCandidate : IRecordAccessor, IIdentifiable
	{
		public int Id { get; set; }

		public EquipmentInstanceAbility Ability { get; set; }

	
		public InstanceAbilityCandidate() {}


		public InstanceAbilityCandidate(int id, EquipmentInstanceAbility ability)
		{
			Id = id;
			// The ability is deep-cloned, so the copy constructor gives an independent Ability
			// rather than sharing the source's instance; null stays null.
			if (ability != null) Ability = GeneratedCommon.Reflection.ClonerExtensions.DeepClone(ability);
		}


		public InstanceAbilityCandidate(InstanceAbilityCandidate x)
			: this(
				x.Id,
				x.Ability) {}


		static InstanceAbilityCandidate()
		{
			TypeRepository.Register(typeof(InstanceAbilityCandidate), new ComplexTypeInfo(typeof(InstanceAbilityCandidate), new[]{new RecordFieldInfo(typeof(int), "id", 0), new RecordFieldInfo(typeof(EquipmentInstanceAbility), "ability", 1)}, -349751843, New, null));
		}


		private static InstanceAbilityCandidate New()
		{
			return new InstanceAbilityCandidate();
		}


		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case (int)0:
					return Id;
				case (int)1:
					return Ability;
			}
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
					// This setter stores the given object as is, without the cloning the
					// constructor does.
					Ability = (EquipmentInstanceAbility)value;
					break;
			}
		}


		Identity IIdentifiable.Id
		{
			get { return Id; }
		}
	}
}
