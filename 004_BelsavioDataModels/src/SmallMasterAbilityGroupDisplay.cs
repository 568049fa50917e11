/*
 * Holds an id and an array of AbilityGroupDisplayMaster records as the AbilityGroupDisplay variant
 * of SmallMaster, with field access by index and TypeRepository registration.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	using WelneLio.Inventories;

	/// <summary>
	/// IDependent is implemented only through the base, so SetRepository stores the repository but
	/// does not hand it to AbilityGroupDisplayMasters.
	/// </summary>
	public class SmallMasterAbilityGroupDisplay : SmallMaster, IRecordAccessor
	{
		public override SmallMasterType Discriminator => SmallMasterType.AbilityGroupDisplay;

        public AbilityGroupDisplayMaster[] AbilityGroupDisplayMasters { get; set; }

        public SmallMasterAbilityGroupDisplay()
        {
        }

        public SmallMasterAbilityGroupDisplay(int id, IEnumerable<AbilityGroupDisplayMaster> abilityGroupDisplayMasters)
        {
            this.Id = id;
            // Null input keeps the property null. Otherwise each element is cloned into a fresh
            // array.
            if (abilityGroupDisplayMasters != null) this.AbilityGroupDisplayMasters = abilityGroupDisplayMasters.Select(a => a.DeepClone()).ToArray();
        }

        /// <summary>
        /// Copy constructor that runs through the main constructor, so the array is cloned rather
        /// than shared.
        /// </summary>
        public SmallMasterAbilityGroupDisplay(SmallMasterAbilityGroupDisplay x)
            : this(x.Id
            , x.AbilityGroupDisplayMasters
            )
        {
        }

        static SmallMasterAbilityGroupDisplay()
        {
            // Registers id at index 0 and ability_group_display_masters at index 1, matching the
            // Get and Set cases.
            TypeRepository.Register(typeof(SmallMasterAbilityGroupDisplay), new MergedChildTypeInfo(typeof(SmallMasterAbilityGroupDisplay), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(AbilityGroupDisplayMaster[]), "ability_group_display_masters", 1),
            }, 580264433, New, (int)SmallMasterType.AbilityGroupDisplay, null));
        }

        private static SmallMasterAbilityGroupDisplay New() => new SmallMasterAbilityGroupDisplay();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
                case 0: return Id;
                case 1: return AbilityGroupDisplayMasters;
			}
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
                case 0: Id = (int)value; break;
                // Stores the array exactly as given, without the per-element cloning that the
                // constructors do.
                case 1: AbilityGroupDisplayMasters = (AbilityGroupDisplayMaster[])value; break;
			}
		}
	}
}
