/*
 * Response record for an equipment-suite change that carries three differences: resources,
 * valiants, and a general set of quest rewards. The serializer reads and writes them by index 0 to
 * 2, and repositories are forwarded to the members that are non-null. Items presents everything as
 * one flat list of named difference items, with the quest-reward set expanded into its own
 * entries.
 */
namespace Belsavio.DataModels
{
    using GeneratedCommon;
    using GeneratedCommon.Dependency;
    using GeneratedCommon.Repository;
    using GeneratedCommon.Reflection;
    using GeneratedCommon.Serialization;
    using System.Collections.Generic;

    public struct ChangeEquipmentSuiteResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
    {
        public SyncDifference<RecoverableValueSet> Resources { get; set; }
        public SyncDifference<Valiant> Valiants { get; set; }
        public SyncDifferences QuestRewards { get; set; }

        public ChangeEquipmentSuiteResponse(SyncDifference<RecoverableValueSet> resources, SyncDifference<Valiant> valiants, SyncDifferences questRewards)
        {
            Resources = resources;
            Valiants = valiants;
            QuestRewards = questRewards;
        }

        static ChangeEquipmentSuiteResponse()
        {
            // The index in each RecordFieldInfo must match the case numbers in Get and Set, or
            // values would land in the wrong property.
            TypeRepository.Register(typeof(ChangeEquipmentSuiteResponse), new ComplexTypeInfo(typeof(ChangeEquipmentSuiteResponse), new[] {
                new RecordFieldInfo(typeof(SyncDifference<RecoverableValueSet>), "resources", 0, false),
                new RecordFieldInfo(typeof(SyncDifference<Valiant>), "valiants", 1, false),
                new RecordFieldInfo(typeof(SyncDifferences), "quest_rewards", 2, false),
                }, -110925637, () => new ChangeEquipmentSuiteResponse(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0: return Resources;
            case 1: return Valiants;
            case 2: return QuestRewards;
            }
            return null;
        }

        /// <summary>
        /// None of the fields is numeric, so this returns a default Number for every index.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            }
            return new Number();
        }

        /// <summary>
        /// A wrong type for the index throws InvalidCastException; null leaves the property unset.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            case 0: Resources = (SyncDifference<RecoverableValueSet>)value; break;
            case 1: Valiants = (SyncDifference<Valiant>)value; break;
            case 2: QuestRewards = (SyncDifferences)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            if (Resources != null) Resources.SetRepository(repository);
            if (Valiants != null) Valiants.SetRepository(repository);
            if (QuestRewards != null) QuestRewards.SetRepository(repository);
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // Resources is skipped here; in this struct it gets only the sync repository.
            if (Valiants != null) Valiants.SetRepository(repository);
            if (QuestRewards != null) QuestRewards.SetRepository(repository);
        }

        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                // The order is fixed: Resources, then Valiants, then the quest-reward items. For
                // example, with Resources null and QuestRewards holding two items, the sequence is
                // Valiants followed by those two.
                if (Resources != null)
                    yield return new SyncDifferenceItem("Resources", Resources);
                if (Valiants != null)
                    yield return new SyncDifferenceItem("Valiants", Valiants);
                if (QuestRewards != null)
                    foreach (var item in QuestRewards.GetSyncDifferenceItems())
                        yield return item;
            }
        }
    }
}
