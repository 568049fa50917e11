/*
 * Exposes grade data for one BuildingOutline on the tower screen: the current, next and maximum
 * grade masters, the boosted build time, the upgrade requirements and an ability preview. Every
 * member is computed on access from the parent's master and grade, so a change to the parent's
 * Grade shows on the next read. Both repositories must be injected before the time, requirement or
 * prisoner members are used. GetAbilityUpgradeInfo combines these pieces by feeding the three
 * grade masters' ability lists into AbilityUpgradeItem.Create.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using GeneratedCommon;
using WelneLio;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    /// <summary>
    /// アラウンドビルディングタワーで表示する建物のランク情報
    /// </summary>
    public class BuildingGradeInfo : IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        MasterRepository _masters;
        SyncRepository _inventories;

        /// <summary>
        /// Grade and master are always read through this parent, never copied, so this object stays
        /// in step with it.
        /// </summary>
        protected readonly BuildingOutline _parent;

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

		// Masterデータ
		public BuildingMaster Master => _parent.BuildingMaster;

        // 現在のランク
        public int Grade => _parent.Grade;

        public AbilityUpgradeInfo GetAbilityUpgradeInfo()
        {
            // CurrentMaster can be null, hence the conditional access. GetAbilityValue then reads
            // the missing list as zeros.
            var currentAbilities = CurrentMaster?.Abilities;
            var nextAbilities = NextMaster.Abilities;

            var maxAbilities = MaxMaster.Abilities;

            var items = AbilityUpgradeItem.Create(currentAbilities, nextAbilities, maxAbilities, _masters);

            return new AbilityUpgradeInfo(
                items: items,
                requiredSeconds: RequiredSeconds,
                originalRequiredSeconds: OriginalRequiredSeconds,
                requirements: GetRequirements(),
                rewards: NextMaster.Rewards);
        }
		public BuildingGradeMaster CurrentMaster => _parent.BuildingMaster.GetGradeMaster(_parent.Grade);
        public BuildingGradeMaster NextMaster => _parent.BuildingMaster.GetNextGradeMaster(_parent.Grade);
        public BuildingGradeMaster MaxMaster => _parent.BuildingMaster.GetMaxGradeMaster();
		public int RequiredSeconds
		{
			get
			{
				// Example: a ratio of 1.25 turns 600 original seconds into 480. Math.Round rounds
				// exact halves to the even neighbour by default, so 480.5 becomes 480.
				var boostRatio = _inventories.CityAbility.BuildingSpeedBoostedGain
					.GainToRatio();
				return (int)Math.Round(OriginalRequiredSeconds / boostRatio);
			}
		}
        public int OriginalRequiredSeconds => NextMaster.RequiredSeconds;
		public int ImageId => NextMaster.ImageId;
        /// <summary>
        /// Requirements are rebuilt with both repositories on each call. ToArray materializes them,
        /// so later enumerations of the result reuse the same Requirement objects.
        /// </summary>
        public IEnumerable<Requirement> GetRequirements() => NextMaster.GetRequirements().With(_masters, _inventories.RequiredRepository).ToArray();
		public IEnumerable<ParameterIndexedValue> RequiredResources => NextMaster.RequiredResources;

		/// <summary>
		/// A Grade equal to or above the number of grade entries counts as max.
		/// </summary>
		public bool IsMax => Master.Grades.Length <= Grade;
        /// <summary>
        /// The &amp;&amp; short-circuits, so for a maxed building the next-grade requirements are
        /// never read.
        /// </summary>
        public bool CanUpgrade => !IsMax && GetRequirements().IsEnough();
		public IEnumerable<AbilityIndexedValue> GetCurrentAbilities()
        {
			if (CurrentMaster == null) yield break;

			foreach (var ability in CurrentMaster.Abilities)
				yield return ability;

			// 牢獄の捕囚数は特別対応
			foreach (var ability in GetCurrentCapturingAbilities())
				yield return ability;
		}

        public IEnumerable<AbilityIndexedValue> GetCurrentCapturingAbilities()
        {
            // Only a prison master yields capturing abilities. For any other building, prison is
            // null, the whole chain yields null, and EmptyIfNull turns that into an empty
            // sequence.
            var prison = Master as BuildingMasterPrison;
            var maxPrisonerLevel = _inventories.JobRepository.MaxPrisonerLevel;
            return (prison?
                .Abilities
                .Select(ability => ability.ToAbilityIndexValue(Grade, maxPrisonerLevel)))
                .EmptyIfNull();
        }
	}

    /// <summary>
    /// BuildingGradeMasterの拡張
    /// </summary>
    public static class BuildingGradeMasterExtensions
    {
        /// <summary>
        /// 能力リストから指定した能力の値を取り出す。
		/// 
		/// 値の取得には妥協があるため、トレースする場合に限って使用すること！
        /// </summary>
        public static int GetAbilityValue(this IEnumerable<AbilityIndexedValue> abilities, AbilityCode abilityCode)
        {
            // Returns 0 for a null list or a missing code, so an absent ability cannot be told
            // apart from a zero value. With duplicate codes the first match wins.
            if (abilities == null) return 0;

            var value = abilities
                .FirstOrDefault(x => x.Index == abilityCode);

            if (value == null) return 0;
            return value.Value;
        }
    }
}
