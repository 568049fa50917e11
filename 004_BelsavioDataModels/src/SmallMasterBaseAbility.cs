/*
 * Stores an array of AbilityIndexedValue entries under an id as the BaseAbility variant of
 * SmallMaster.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	using WelneLio.Inventories;

	/// <summary>
	/// Has no SetRepository of its own, so the base version applies and Abilities never receives
	/// the repository.
	/// </summary>
	public class SmallMasterBaseAbility : SmallMaster, IRecordAccessor
	{
		public override SmallMasterType Discriminator => SmallMasterType.BaseAbility;

        public AbilityIndexedValue[] Abilities { get; set; }

        public SmallMasterBaseAbility()
        {
        }

        public SmallMasterBaseAbility(int id, IEnumerable<AbilityIndexedValue> abilities)
        {
            this.Id = id;
            // A null sequence leaves Abilities null. Otherwise each entry's DeepClone result is
            // collected into a new array.
            if (abilities != null) this.Abilities = abilities.Select(a => a.DeepClone()).ToArray();
        }

        public SmallMasterBaseAbility(SmallMasterBaseAbility x)
            : this(x.Id
            , x.Abilities
            )
        {
        }

        static SmallMasterBaseAbility()
        {
            // Field order id then abilities must match indexes 0 and 1 in Get and Set.
            TypeRepository.Register(typeof(SmallMasterBaseAbility), new MergedChildTypeInfo(typeof(SmallMasterBaseAbility), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(AbilityIndexedValue[]), "abilities", 1),
            }, 2078819523, New, (int)SmallMasterType.BaseAbility, null));
        }

        private static SmallMasterBaseAbility New() => new SmallMasterBaseAbility();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
                case 0: return Id;
                // Returns the stored array itself, so changes the caller makes to its elements
                // show up in this record.
                case 1: return Abilities;
			}
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
                case 0: Id = (int)value; break;
                case 1: Abilities = (AbilityIndexedValue[])value; break;
			}
		}
	}
}
