/*
 * Presents one placed building's upgrade state by combining its BuildingOutline, which supplies
 * the building master and current grade, with master data and the player's synced inventories.
 * Both repositories arrive through the two explicit SetRepository methods. They must be set before
 * the upgrade members are used, because times, requirements and capturing abilities all read them.
 * Each member looks up the current, next or last grade master from the parent on every call. A
 * grade change in the outline therefore shows up at once everywhere except in the cached
 * requirement list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class BuildingGradeInfo : IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        private MasterRepository _masters;
        private SyncRepository _inventories;

        protected readonly BuildingOutline _parent;

        private IEnumerable<Requirement> _requirements;

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
        }

        public BuildingGradeInfo(BuildingOutline parent)
        {
            _parent = parent;
        }

        public BuildingMaster Master => _parent.BuildingMaster;

        public int Grade => _parent.Grade;

        public AbilityUpgradeInfo GetAbilityUpgradeInfo()
        {
            // At grade 0 there is no current grade master, so null is passed as the previous
            // abilities.
            var prevMaster = CurrentMaster;
            var prevAbilities = prevMaster?.Abilities;
            var nextAbilities = NextMaster.Abilities;
            var maxAbilities = MaxMaster.Abilities;

            var abilityItems = AbilityUpgradeItem.Create(prevAbilities, nextAbilities, maxAbilities, _masters);
            return new AbilityUpgradeInfo(
                abilityItems,
                RequiredSeconds,
                OriginalRequiredSeconds,
                GetRequirements(),
                NextMaster.Rewards);
        }

        public BuildingGradeMaster CurrentMaster => _parent.BuildingMaster.GetGradeMaster(_parent.Grade);

        public BuildingGradeMaster NextMaster => _parent.BuildingMaster.GetNextGradeMaster(_parent.Grade);

        public BuildingGradeMaster MaxMaster => _parent.BuildingMaster.GetMaxGradeMaster();

        public int RequiredSeconds
        {
            get
            {
                // The next grade's base time is divided by a ratio derived from the city's
                // building speed gain, then rounded. With 600 seconds and a ratio of 1.25 the
                // result is 480. Math.Round rounds midpoints to even, so 500.5 becomes 500.
                var ratio = AbilityExtensions.GainToRatio(_inventories.CityAbility.BuildingSpeedBoostedGain);
                return (int)Math.Round(OriginalRequiredSeconds / ratio);
            }
        }

        public int OriginalRequiredSeconds => NextMaster.RequiredSeconds;

        public int ImageId => NextMaster.ImageId;

        /// <summary>
        /// The list is built on the first call from the next grade's requirements, bound to both
        /// repositories, and kept in _requirements. Later calls return the same array even if the
        /// parent's grade has changed since.
        /// </summary>
        public IEnumerable<Requirement> GetRequirements() =>
            _requirements ??
            (_requirements = NextMaster.GetRequirements().With(_masters, _inventories.RequiredRepository).ToArray());

        public IEnumerable<ParameterIndexedValue> RequiredResources => NextMaster.RequiredResources;

        /// <summary>
        /// Grades count from 1, so a building whose grade reaches the number of grade entries has
        /// none left: with 5 entries, grade 5 is max.
        /// </summary>
        public bool IsMax => Master.Grades.Length <= Grade;

        public bool CanUpgrade => !IsMax && GetRequirements().IsEnough();

        /// <summary>
        /// Yields the current grade's own abilities, of which there are none at grade 0, followed
        /// by any capturing abilities.
        /// </summary>
        public IEnumerable<AbilityIndexedValue> GetCurrentAbilities()
        {
            if (CurrentMaster != null)
            {
                foreach (var abilityIndexedValue in CurrentMaster.Abilities)
                {
                    yield return abilityIndexedValue;
                }
            }

            foreach (var abilityIndexedValue in GetCurrentCapturingAbilities())
            {
                yield return abilityIndexedValue;
            }
        }

        public IEnumerable<AbilityIndexedValue> GetCurrentCapturingAbilities()
        {
            // Only a prison building has capturing abilities, each turned into a value for the
            // current grade and the job repository's maximum prisoner level. For any other
            // building the cast gives null, and that null sequence is passed through EmptyIfNull.
            var building = Master as BuildingMasterPrison;
            var maxPrisonerLevel = _inventories.JobRepository.MaxPrisonerLevel;
            return (building?.Abilities.Select(ability => ability.ToAbilityIndexValue(Grade, maxPrisonerLevel)))
                .EmptyIfNull();
        }
    }
}
