/*
 * Holds the data for one building grade: its image, build conditions, resource and consumable
 * costs, abilities, rewards and build time. The data is reachable both as typed properties and as
 * an indexed record. The static constructor registers the seven fields with TypeRepository under
 * indices 0–6, and IRecordAccessor.Get and Set use the same indices, so a record loader can create
 * an instance through New and fill it by index. SetRepository stores the MasterRepository in
 * _masters, and GetAbilityDisplays passes _masters to AbilityDisplay.Create, so calls made before
 * it pass null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio;

namespace Belsavio.DataModels
{
    public class BuildingGradeMaster : IHasRequirement, IRecordAccessor, IDependent<MasterRepository>
    {
        /// <summary>
        /// Assigned only in SetRepository, so it stays null until that runs.
        /// </summary>
        protected MasterRepository _masters;

        public IEnumerable< AbilityDisplay> GetAbilityDisplays()
        {
            // Builds a display for every ability of this grade, then reorders them for display.
            return AbilityDisplay.Create(Abilities, _masters).ReorderForDisplay();
        }

        public IEnumerable< AbilityDisplay> GetAbilityDisplays(BuildingGradeMaster prevGrade)
        {
            var abilities = GetAbilityDisplays();
            // With a previous grade, keeps only abilities that no entry of prevGrade.Abilities
            // Equals, so an upgrade shows only what it adds. For example, abilities {A,B,C} over a
            // previous {A,B} give a display for C alone. A null prevGrade returns the full list
            // built on the line above.
            return ((prevGrade == null) ? abilities : AbilityDisplay.Create(Abilities.Where(x => !prevGrade.Abilities.Any(y => y.Equals(x))).ToArray(), _masters).ReorderForDisplay());
        }

        /// <summary>
        /// Lazy iterator that yields building conditions first, then resources, then consumables,
        /// each wrapped in its own Requirement subtype. Null arrays contribute nothing, so a grade
        /// with all three null yields an empty sequence.
        /// </summary>
        public IEnumerable<Requirement> GetRequirements()
        {
            if (RequiredConditions != null)
            {
                foreach (var requiredCondition in RequiredConditions)
                {
                    yield return new RequirementBuilding(requiredCondition);
                }
            }
            // RequiredResources is null-checked as well, since a grade without resources may hold null.
            if (RequiredResources != null)
            {
                foreach (var requiredResource in RequiredResources)
                {
                    yield return new RequirementResource(requiredResource);
                }
            }
            if (RequiredConsumables != null)
            {
                foreach (var requiredConsumable in RequiredConsumables)
                {
                    yield return new RequirementConsumable(requiredConsumable);
                }
            }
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

        /// <summary>
        /// Copies each given sequence into a new array of DeepClone results, so this grade holds
        /// its own items. A null sequence leaves its property null, not an empty array.
        /// </summary>
        public BuildingGradeMaster(int imageId, IEnumerable<ConditionBuilding> requiredConditions, IEnumerable<ParameterIndexedValue> requiredResources, IEnumerable<RewardPlanConsumable> requiredConsumables, IEnumerable<AbilityIndexedValue> abilities, IEnumerable<RewardPlan> rewards, int requiredSeconds)
        {
            ImageId = imageId;
            if (requiredConditions != null) RequiredConditions = requiredConditions.Select(item => item.DeepClone()).ToArray();
            if (requiredResources != null) RequiredResources = requiredResources.Select(item => item.DeepClone()).ToArray();
            if (requiredConsumables != null) RequiredConsumables = requiredConsumables.Select(item => item.DeepClone()).ToArray();
            if (abilities != null) Abilities = abilities.Select(item => item.DeepClone()).ToArray();
            if (rewards != null) Rewards = rewards.Select(item => item.DeepClone()).ToArray();
            RequiredSeconds = requiredSeconds;
        }

        /// <summary>
        /// Copy constructor that routes through the member-wise constructor, so every array in x is
        /// cloned item by item rather than shared.
        /// </summary>
        public BuildingGradeMaster(BuildingGradeMaster x)
            : this(x.ImageId, x.RequiredConditions, x.RequiredResources, x.RequiredConsumables, x.Abilities, x.Rewards, x.RequiredSeconds)
        {
        }

        static BuildingGradeMaster()
        {
            // The names and indices here must match the switch cases in Get and Set, from image_id
            // at 0 through required_seconds at 6.
            var fields = new[]
            {
                new RecordFieldInfo(typeof(int), "image_id", 0),
                new RecordFieldInfo(typeof(ConditionBuilding[]), "required_conditions", 1),
                new RecordFieldInfo(typeof(ParameterIndexedValue[]), "required_resources", 2),
                new RecordFieldInfo(typeof(RewardPlanConsumable[]), "required_consumables", 3),
                new RecordFieldInfo(typeof(AbilityIndexedValue[]), "abilities", 4),
                new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 5),
                new RecordFieldInfo(typeof(int), "required_seconds", 6),
            };
            // New is passed as the factory, so the registry can create an empty instance before
            // setting its fields by index.
            TypeRepository.Register(typeof(BuildingGradeMaster), new ComplexTypeInfo(typeof(BuildingGradeMaster), fields, -1556383295, New, null));
        }

        private static BuildingGradeMaster New()
        {
            return new BuildingGradeMaster();
        }

        /// <summary>
        /// Any index outside 0–6 returns null rather than throwing.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return ImageId;
                case 1: return RequiredConditions;
                case 2: return RequiredResources;
                case 3: return RequiredConsumables;
                case 4: return Abilities;
                case 5: return Rewards;
                case 6: return RequiredSeconds;
                default: return null;
            }
        }

        /// <summary>
        /// Indices outside 0–6 are ignored. A wrongly typed value throws InvalidCastException, and
        /// unboxing null into ImageId or RequiredSeconds throws NullReferenceException.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: ImageId = (int)value; break;
                case 1: RequiredConditions = (ConditionBuilding[])value; break;
                case 2: RequiredResources = (ParameterIndexedValue[])value; break;
                case 3: RequiredConsumables = (RewardPlanConsumable[])value; break;
                case 4: Abilities = (AbilityIndexedValue[])value; break;
                case 5: Rewards = (RewardPlan[])value; break;
                case 6: RequiredSeconds = (int)value; break;
            }
        }

        /// <summary>
        /// Passes the repository down to the conditions, consumables and rewards arrays when they
        /// are present. RequiredResources and Abilities are not given it; abilities reach the
        /// repository only through _masters in GetAbilityDisplays.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (RequiredConditions != null) RequiredConditions.SetRepository(repository);
            if (RequiredConsumables != null) RequiredConsumables.SetRepository(repository);
            if (Rewards != null) Rewards.SetRepository(repository);
        }
    }
}
