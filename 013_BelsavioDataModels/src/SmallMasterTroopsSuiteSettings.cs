/*
 * Describes the troops suite settings record: a default count, an array of ConditionAbilityNode
 * unlock conditions and an array of TroopsSuiteBoostMaster entries. Registration in the static
 * constructor fixes indexes 0 to 3, and the Get and Set switches follow them. Only id and
 * DefaultCount have numeric accessors. An injected MasterRepository is stored on the instance and
 * pushed down to every unlock condition, so it should be set after UnlockConditions has been
 * filled.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class SmallMasterTroopsSuiteSettings : SmallMaster, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public override SmallMasterType Discriminator => SmallMasterType.TroopsSuiteSettings;

        public int DefaultCount  { get; set; }

        public ConditionAbilityNode[] UnlockConditions { get; set; }

        public TroopsSuiteBoostMaster[] TroopsSuiteBoostMasters { get; set; }

        public SmallMasterTroopsSuiteSettings()
        {
        }

        public SmallMasterTroopsSuiteSettings(int id, int defaultCount, ConditionAbilityNode[] unlockConditions, TroopsSuiteBoostMaster[] troopsSuiteBoostMasters)
        {
            Id = id;
            DefaultCount = defaultCount;
            UnlockConditions = unlockConditions;
            TroopsSuiteBoostMasters = troopsSuiteBoostMasters;
        }

        static SmallMasterTroopsSuiteSettings()
        {
            // Runs before first use of the type. The per-field boolean is true only for id and
            // default_count, which matches GetNumber and SetNumber. The factory relies on the
            // parameterless constructor.
            TypeRepository.Register(typeof(SmallMasterTroopsSuiteSettings), new MergedChildTypeInfo(typeof(SmallMasterTroopsSuiteSettings), new RecordFieldInfo[]{new RecordFieldInfo(typeof(int), "id", 0, true), new RecordFieldInfo(typeof(int), "default_count", 1, true), new RecordFieldInfo(typeof(ConditionAbilityNode[]), "unlock_conditions", 2, false), new RecordFieldInfo(typeof(TroopsSuiteBoostMaster[]), "troops_suite_boost_masters", 3, false)}, 1986725384, () => new SmallMasterTroopsSuiteSettings(), 23));
        }

        // GeneratedCommon.Reflection.IRecordAccessor

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                return Id;

                case 1:
                return DefaultCount;

                case 2:
                return UnlockConditions;

                case 3:
                return TroopsSuiteBoostMasters;

            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                return Id;

                case 1:
                return DefaultCount;

            }
            // Indexes 2 and 3 hold arrays, so they fall through to default(Number) like any
            // unknown index.
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                Id = (int)value;
                break;

                case 1:
                DefaultCount = (int)value;
                break;

                case 2:
                // Only the array reference is stored. A later SetRepository call is what hands the
                // repository to its elements.
                UnlockConditions = (ConditionAbilityNode[])value;
                break;

                case 3:
                TroopsSuiteBoostMasters = (TroopsSuiteBoostMaster[])value;
                break;

            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                Id = (int)value;
                break;

                case 1:
                DefaultCount = (int)value;
                break;

            }
        }

        // GeneratedCommon.IDependent

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // The null check lets a record without unlock conditions still accept the repository.
            // If UnlockConditions is replaced afterwards, the new nodes lack the repository until
            // SetRepository runs again.
            if (UnlockConditions != null) DependentExtensions.SetRepository<ConditionAbilityNode, MasterRepository>(UnlockConditions, repository);
        }
    }
}
