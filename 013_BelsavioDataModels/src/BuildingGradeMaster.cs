/*
 * Describes one grade of a building as loaded from master data: image, building conditions,
 * resources, consumables, abilities, rewards and build time. The static constructor registers the
 * field layout with TypeRepository. The explicit IRecordAccessor and IRecordNumberAccessor methods
 * read and write the same fields by index, so a record reader can fill an instance made by the
 * parameterless constructor. After loading, SetRepository stores the master repository and hands
 * it to the nested arrays, and the display methods later pass that repository on. GetRequirements
 * turns the fields into an ordered sequence of requirement objects, and the extension method looks
 * up one ability's value by code.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public static class BuildingGradeMasterExtensions
    {
        /// <summary>
        /// Returns the Value of the first entry whose Index matches. A null list or a missing entry
        /// returns 0, so an absent ability reads the same as one whose value is 0.
        /// </summary>
        public static int GetAbilityValue(this IEnumerable<AbilityIndexedValue> abilities, AbilityCode abilityCode)
        {
            if (abilities == null)
                return 0;

            var ability = abilities.FirstOrDefault(x => x.Index == abilityCode);
            return ability == null ? 0 : ability.Value;
        }
    }

    public class BuildingGradeMaster : IHasRequirement, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        protected MasterRepository _masters;

        public IEnumerable<AbilityDisplay> GetAbilityDisplays() => AbilityDisplay.Create(Abilities, _masters)
            .ReorderForDisplay();

        public IEnumerable<AbilityDisplay> GetAbilityDisplays(BuildingGradeMaster prevGrade)
        {
            // Keeps only abilities whose value differs from the previous grade's, and an ability
            // absent from prevGrade counts as 0. If prevGrade has attack 10 and this grade has
            // attack 10 and defense 5, only defense is displayed. With no prevGrade, or with null
            // Abilities here, nothing is filtered.
            var abilities = prevGrade == null || Abilities == null
                ? Abilities
                : Abilities.Where(x => prevGrade.Abilities.GetAbilityValue(x.Index) != x.Value).ToArray();
            return AbilityDisplay.Create(abilities, _masters)
                .ReorderForDisplay();
        }

        public int? RequiredWorldAgeMasterId { get; internal set; }

        /// <summary>
        /// As an iterator, this body runs again on every enumeration and builds new requirement
        /// objects each time. The order is: world age first, then one requirement per building
        /// condition, then resources, then consumables. A null array simply skips its part.
        /// </summary>
        public IEnumerable<Requirement> GetRequirements()
        {
            // Unable to construct new building if its age is over the current world age.
            // A stronghold condition takes the stronghold grade's world age, for this enumeration
            // only; the master itself is left as it is.
            var requiredWorldAgeMasterId = RequiredWorldAgeMasterId;
            // With several stronghold conditions the last one wins. A stronghold grade with no
            // world age clears this grade's own world age.
            if (RequiredConditions != null)
                foreach (var condition in RequiredConditions)
                    if (condition.MasterId == MasterRepository.StrongholdMasterId)
                    {
                        var building = condition.BuildingMaster;
                        var grade = building.GetGradeMaster(condition.Grade);
                        requiredWorldAgeMasterId = grade.RequiredWorldAgeMasterId;
                    }

            RequirementWorldAge worldAge = null;
            if (requiredWorldAgeMasterId != null)
            {
                worldAge = new RequirementWorldAge(requiredWorldAgeMasterId.Value);
                yield return worldAge;
            }

            if (RequiredConditions != null)
                foreach (var condition in RequiredConditions)
                    yield return new RequirementBuilding(condition);

            if (RequiredResources != null)
                foreach (var resource in RequiredResources)
                {
                    // When a world age exists, each resource requirement is built with the same
                    // RequirementWorldAge instance yielded above.
                    if (worldAge != null)
                    {
                        yield return new RequirementResourceWithWorldAge(resource, worldAge);
                    }
                    else
                    {
                        yield return new RequirementResource(resource);
                    }
                }

            if (RequiredConsumables != null)
                foreach (var consumable in RequiredConsumables)
                    yield return new RequirementConsumable(consumable);
        }

        public int ImageId { get; set; }

        public ConditionBuilding[] RequiredConditions { get; set; }

        public ParameterIndexedValue[] RequiredResources { get; set; }

        public RewardPlanConsumable[] RequiredConsumables { get; set; }

        public AbilityIndexedValue[] Abilities { get; set; }

        public RewardPlan[] Rewards { get; set; }

        public int RequiredSeconds { get; set; }

        public BuildingGradeMaster()
        {
        }

        public BuildingGradeMaster(int imageId, ConditionBuilding[] requiredConditions,
            ParameterIndexedValue[] requiredResources, RewardPlanConsumable[] requiredConsumables,
            AbilityIndexedValue[] abilities, RewardPlan[] rewards, int requiredSeconds)
        {
            ImageId = imageId;
            RequiredConditions = requiredConditions;
            RequiredResources = requiredResources;
            RequiredConsumables = requiredConsumables;
            Abilities = abilities;
            Rewards = rewards;
            RequiredSeconds = requiredSeconds;
        }

        static BuildingGradeMaster()
        {
            // Registers the seven fields under their record names with indices 0 to 6, which match
            // the case labels in Get and Set. The two int fields, flagged true, are also the only
            // indices that GetNumber and SetNumber handle. The factory delegate gives the record
            // reader an empty instance to fill.
            TypeRepository.Register(typeof(BuildingGradeMaster), new ComplexTypeInfo(typeof(BuildingGradeMaster),
                new[]
                {
                    new RecordFieldInfo(typeof(int), "image_id", 0, true),
                    new RecordFieldInfo(typeof(ConditionBuilding[]), "required_conditions", 1, false),
                    new RecordFieldInfo(typeof(ParameterIndexedValue[]), "required_resources", 2, false),
                    new RecordFieldInfo(typeof(RewardPlanConsumable[]), "required_consumables", 3, false),
                    new RecordFieldInfo(typeof(AbilityIndexedValue[]), "abilities", 4, false),
                    new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 5, false),
                    new RecordFieldInfo(typeof(int), "required_seconds", 6, true),
                }, -913956384, () => new BuildingGradeMaster(), null));
        }

        /// <summary>
        /// An unknown index returns null rather than throwing.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return ImageId;
                case 1:
                    return RequiredConditions;
                case 2:
                    return RequiredResources;
                case 3:
                    return RequiredConsumables;
                case 4:
                    return Abilities;
                case 5:
                    return Rewards;
                case 6:
                    return RequiredSeconds;
            }

            return null;
        }

        /// <summary>
        /// Only indices 0 and 6 are numeric; every other index yields default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return ImageId;
                case 6:
                    return RequiredSeconds;
            }

            return default(Number);
        }

        /// <summary>
        /// Each cast throws when value is not of the field's type; an unknown index is ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    ImageId = (int)value;
                    break;

                case 1:
                    RequiredConditions = (ConditionBuilding[])value;
                    break;

                case 2:
                    RequiredResources = (ParameterIndexedValue[])value;
                    break;

                case 3:
                    RequiredConsumables = (RewardPlanConsumable[])value;
                    break;

                case 4:
                    Abilities = (AbilityIndexedValue[])value;
                    break;

                case 5:
                    Rewards = (RewardPlan[])value;
                    break;

                case 6:
                    RequiredSeconds = (int)value;
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    ImageId = (int)value;
                    break;

                case 6:
                    RequiredSeconds = (int)value;
                    break;
            }
        }

        private MasterRepository MasterRepository
        {
            get { return _masters; }
        }

        /// <summary>
        /// Call this after the arrays are filled: an array that is still null is skipped here and
        /// never receives the repository.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;

            if (RequiredConditions != null)
                RequiredConditions.SetRepository(repository);

            if (RequiredConsumables != null)
                RequiredConsumables.SetRepository(repository);

            if (Abilities != null)
                Abilities.SetRepository(repository);

            if (Rewards != null)
                Rewards.SetRepository(repository);
        }
    }
}
