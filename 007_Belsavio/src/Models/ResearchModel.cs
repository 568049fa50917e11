/*
 * Gives research code the city ability data, the current research job and a lazily built
 * ability-learning repository, and forwards upgrades to the research API.
 */
using System.Collections.Generic;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using WelneLio.Inventories;
using Belsavio.DataModels;

namespace Belsavio.Models {
    public class ResearchModel : ChildModelBase {
        /// <summary>
        /// Cache behind CityAbilityLearning; it is null until first access and again after
        /// Disposables is disposed.
        /// </summary>
        AbilityLearningRepository _cityAbilityLearning;

        public CityAbility CityAbility => Parent.Repository.CityAbility;
        public MasterRepository Masters => Parent.Masters;
        internal JobRepository JobRepository => Parent.Repository.JobRepository;

        /// <summary>
        /// Tracks the jobs whose discriminator is Research, wrapping each one in a JobContentModel
        /// bound to the parent's jobs model.
        /// </summary>
        public InventoryItemHolder<JobContentModel> ResearchJob => InventoryItemHolder.GetItemHolder(
            JobRepository.Jobs,
            x => x.Discriminator == JobType.Research,
            j => new JobContentModel(Parent.Jobs, j, true, true));

        public IEnumerable<AbilityLearningTree> CityAbilityLearningTrees => CityAbilityLearning.Trees;

        public AbilityLearningRepository CityAbilityLearning =>
            _cityAbilityLearning ?? (_cityAbilityLearning = GetAbilityLearning());

        AbilityLearningRepository GetAbilityLearning() {
            var result = CityAbility.GetAbilityLearning();
            Disposables.Add(result);
            // Clearing the cache when Disposables is disposed keeps CityAbilityLearning from
            // handing out a disposed repository, so the next access builds a new one.
            Disposables.Add(Disposable.Create(() => _cityAbilityLearning = null));
            return result;
        }

        protected override void OnLoggingOut() {
            base.OnLoggingOut();
            CityAbility.ClearGetUnlockedEnhancerSlotCount();
        }

        IResearchApi Api => Parent.Api;

        public Task UpgradeResearch(int treeId, int nodeId, bool instantly)
            => Api.UpgradeResearchAsync(treeId, nodeId, instantly);
    }
}
