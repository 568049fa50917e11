/*
 * Holds an id and an array of AbilityDisplayMaster records as the AbilityDisplay variant of
 * SmallMaster, registered with TypeRepository by its static constructor.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	using WelneLio.Inventories;

	/// <summary>
	/// Re-declaring IRecordAccessor and IDependent makes calls through those interfaces reach this
	/// class's explicit implementations rather than the base ones.
	/// </summary>
	public class SmallMasterAbilityDisplay : SmallMaster, IRecordAccessor, IDependent<MasterRepository>
	{
		public override SmallMasterType Discriminator => SmallMasterType.AbilityDisplay;

        public AbilityDisplayMaster[] AbilityDisplayMasters { get; set; }

        public SmallMasterAbilityDisplay()
        {
        }

        public SmallMasterAbilityDisplay(int id, IEnumerable<AbilityDisplayMaster> abilityDisplayMasters)
        {
            this.Id = id;
            // A null sequence leaves the property null. Otherwise each element's DeepClone result
            // goes into a new array, so the caller's sequence is not the one stored.
            if (abilityDisplayMasters != null) this.AbilityDisplayMasters = abilityDisplayMasters.Select(a => a.DeepClone()).ToArray();
        }

        /// <summary>
        /// Goes through the main constructor, so the copy gets its own array of clones instead of
        /// sharing the source's array.
        /// </summary>
        public SmallMasterAbilityDisplay(SmallMasterAbilityDisplay x)
            : this(x.Id
            , x.AbilityDisplayMasters
            )
        {
        }

        static SmallMasterAbilityDisplay()
        {
            // Field indexes 0 and 1 must match the cases in Get and Set. The factory and the
            // AbilityDisplay value are registered alongside the fields.
            TypeRepository.Register(typeof(SmallMasterAbilityDisplay), new MergedChildTypeInfo(typeof(SmallMasterAbilityDisplay), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(AbilityDisplayMaster[]), "ability_display_masters", 1),
            }, -273282683, New, (int)SmallMasterType.AbilityDisplay, null));
        }

        private static SmallMasterAbilityDisplay New() => new SmallMasterAbilityDisplay();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
                case 0: return Id;
                case 1: return AbilityDisplayMasters;
			}
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
                case 0: Id = (int)value; break;
                case 1: AbilityDisplayMasters = (AbilityDisplayMaster[])value; break;
			}
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			this._masters = repository;
            // Stores the repository on this record, then passes it on to the array. When the array
            // is null, that second step is skipped.
            if (AbilityDisplayMasters != null) AbilityDisplayMasters.SetRepository(repository);
		}
	}
}
