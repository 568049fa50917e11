/*
 * Base of a family of record types that are told apart by a SmallMasterType discriminator. New
 * maps a discriminator value to a fresh, empty instance of the matching subclass. The static
 * constructor registers this base with TypeRepository, together with its child types and its
 * single id field. Each record's fields are read and written by index through IRecordAccessor.
 * SetRepository stores the MasterRepository in _masters so that subclasses can look up related
 * masters.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	using WelneLio.Inventories;

	public abstract class SmallMaster : IRecordAccessor, IIdentifiable, IDependent<MasterRepository>
	{
        /// <summary>
        /// Null until SetRepository runs, so any subclass lookup through it needs the repository
        /// set first.
        /// </summary>
        protected MasterRepository _masters;

        /// <summary>
        /// The base returns the enum's zero value. Each subclass overrides it with its own member,
        /// and that value tells apart the types sharing this base.
        /// </summary>
        public virtual SmallMasterType Discriminator
        {
            get
            {
                return default(SmallMasterType);
            }
        }
		public int Id { get; set; }
        public SmallMaster()
        {
        }

        public SmallMaster(int id)
        {
            this.Id = id;
        }

        /// <summary>
        /// Copy constructor. Only Id exists at this level, so it is the only value carried over.
        /// </summary>
        public SmallMaster(SmallMaster x)
            : this(x.Id
            )
        {
        }
        /// <summary>
        /// Each listed value returns an instance built by the parameterless constructor, so its
        /// arrays are null and its numbers are zero. A value with no case falls through to a
        /// SmallMasterLanguage instead of throwing. A new subclass therefore needs a case here as
        /// well as an entry in the children array below.
        /// </summary>
        public static SmallMaster New(SmallMasterType disc)
		{
			switch (disc)
			{
                case SmallMasterType.Language:
                    return new SmallMasterLanguage();
                case SmallMasterType.Cell:
                    return new SmallMasterCell();
                case SmallMasterType.AbilityDisplay:
                    return new SmallMasterAbilityDisplay();
                case SmallMasterType.Boost:
                    return new SmallMasterBoost();
                case SmallMasterType.ConsumableValue:
                    return new SmallMasterConsumableValue();
                case SmallMasterType.Vip:
                    return new SmallMasterVip();
                case SmallMasterType.Operation:
                    return new SmallMasterOperation();
                case SmallMasterType.Blacklist:
                    return new SmallMasterBlacklist();
                case SmallMasterType.CrystalCastle:
                    return new SmallMasterCrystalCastle();
                case SmallMasterType.EquipmentDisplayGrade:
                    return new SmallMasterEquipmentDisplayGrade();
                case SmallMasterType.AbilityGroupDisplay:
                    return new SmallMasterAbilityGroupDisplay();
                case SmallMasterType.BoostCategory:
                    return new SmallMasterBoostCategory();
                case SmallMasterType.LoadingTips:
                    return new SmallMasterLoadingTips();
                case SmallMasterType.CityWalkerOptions:
                    return new SmallMasterCityWalkerOptions();
                case SmallMasterType.StaticGameSettings:
                    return new SmallMasterStaticGameSettings();
                case SmallMasterType.EquipmentSuiteSettings:
                    return new SmallMasterEquipmentSuiteSettings();
                case SmallMasterType.AllianceMissionSettings:
                    return new SmallMasterAllianceMissionSettings();
                case SmallMasterType.BaseAbility:
                    return new SmallMasterBaseAbility();
                case SmallMasterType.TroopsSuiteSettings:
                    return new SmallMasterTroopsSuiteSettings();
			}
            return new SmallMasterLanguage();
        }

        static SmallMaster()
        {
            // Lists the same 19 subclasses as the switch in New, in the same order. A type left
            // out here is absent from the children passed to the base registration.
            var children = new[] { typeof(SmallMasterLanguage), typeof(SmallMasterCell), typeof(SmallMasterAbilityDisplay), typeof(SmallMasterBoost), typeof(SmallMasterConsumableValue), typeof(SmallMasterVip), typeof(SmallMasterOperation), typeof(SmallMasterBlacklist), typeof(SmallMasterCrystalCastle), typeof(SmallMasterEquipmentDisplayGrade), typeof(SmallMasterAbilityGroupDisplay), typeof(SmallMasterBoostCategory), typeof(SmallMasterLoadingTips), typeof(SmallMasterCityWalkerOptions), typeof(SmallMasterStaticGameSettings), typeof(SmallMasterEquipmentSuiteSettings), typeof(SmallMasterAllianceMissionSettings), typeof(SmallMasterBaseAbility), typeof(SmallMasterTroopsSuiteSettings), };
            // Field index 0 named id must stay in step with case 0 in Get and Set below, and with
            // index 0 in every subclass registration.
            TypeRepository.Register(typeof(SmallMaster), new MergedBaseTypeInfo(typeof(SmallMaster), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
            }, -230552760, children, null));
        }

        private static SmallMaster New() => null;

		/// <summary>
		/// Returns the boxed Id for index 0 and null for any other index.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
                case 0: return Id;
			}
			return null;
		}

		/// <summary>
		/// Indexes other than 0 are ignored. The cast unboxes, so a null value or a non-int value
		/// throws instead of setting Id.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
                case 0: Id = (int)value; break;
			}
		}
        /// <summary>
        /// Exposes Id through IIdentifiable by an explicit conversion to Identity.
        /// </summary>
        Identity IIdentifiable.Id => (Identity)Id;

        /// <summary>
        /// Only stores the repository. Subclasses that re-declare IDependent replace this so they
        /// can pass the repository on to their arrays too.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) { _masters = repository; }
	}
}
