/*
 * Wraps an ability-learning repository in one of two modes chosen by the constructor. Research
 * mode is backed by ResearchModel and JobModel, and hero mode is backed by ValiantModel. Upgrade,
 * the instant-price queries and GetRelatedJob each branch on which backing model was supplied, and
 * IsResearch and IsValiant expose that choice. Disposing the instance disposes the repository
 * taken from the backing model.
 */
using Belsavio.DataModels;
using WelneLio.Inventories;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Belsavio.Models
{
    public class AbilityLearningModel : IDisposable
    {
        /// <summary>
        /// Each constructor sets only one of _research or _valiant, and which one is non-null
        /// decides the branches below.
        /// </summary>
        ResearchModel _research;
        ValiantModel _valiant;
        JobModel _job;
        private int _valiantId;

        public INotifyItemChanged<RecoverableValueSet> Resources { get; private set; }

        public AbilityLearningModel(ResearchModel research, JobModel job, INotifyItemChanged<Belsavio.DataModels.RecoverableValueSet> resources)
        {
            this._research = research;
            this._job = job;
            this.Resources = resources;
            Repository = research.CityAbilityLearning;
            // RequiredRepository is assigned only here, so it stays null for an instance built
            // from a ValiantModel.
            RequiredRepository = Repository.Learner.GetRequiredRepository();
        }
        public AbilityLearningModel(ValiantModel model)
        {
            _valiant = model;
            Repository = model.HeroAbilityLearning;
            // The hero id is captured once here and reused by every Upgrade call on this instance.
            _valiantId = model.Hero.Item.Id;
        }

        /// <summary>
        /// êÊì™Ç…ê›íiãpåuÇÃçsìÆÉcÉäÅ[Ç™ï`âÊÇ≥ÇÍÇÈÅB
        /// </summary>
        public int DefaultTreeId => Repository.Trees.First().TreeId;

        public AbilityLearningRepository Repository { get; }
        public RequiredRepository RequiredRepository { get; }

        /// <summary>
        /// ÉVÉáÅ[ÉgÉJÉbÉgÇ©ÇÁíºê⁄äJènèoóàÇÈèÍçáÇÕîºì•ñ¢ñûÇ≈ínílÇï‘Ç∑ÅB
        /// </summary>
        public InventoryItemHolder<JobContentModel> GetRelatedJob()
        {
            // Returns null when the instance was built from a ValiantModel, since no JobModel
            // exists then. Otherwise the holder covers only jobs whose Discriminator is
            // JobType.Research.
            return _job != null
                ? InventoryItemHolder.GetItemHolder(_job.Repository.Jobs,
                   x => x.Discriminator == JobType.Research,
                   j => new JobContentModel(_job, j, false, true))
                : null;

        }

        public Task Upgrade(int treeId, int nodeId, bool instantly)
        {
            // Research mode forwards the instantly flag. Hero mode ignores it and upgrades through
            // the captured hero id.
            return _research != null
                ? _research.UpgradeResearch(treeId, nodeId, instantly)
                : _valiant.UpgradeSkillAsync(_valiantId, treeId, nodeId);
        }

        public bool IsResearch => _research != null;
        public bool IsValiant => _valiant != null;

        public long GetResearchInstantlyPrice(long requiredSeconds)
        {
            // Outside research mode the price is 0 and sufficiency below is true, so callers get
            // neutral values without checking the mode.
            return _research == null ? 0 : _research.JobRepository.GetInstantlyPrice(requiredSeconds, JobType.Research);
        }

        public bool ResearchInstantlyPriceSufficiency(int requiredSeconds)
        {
            return _research == null ? true : _research.JobRepository.InstantlyPriceSufficiency(requiredSeconds, JobType.Research);
        }

        public void Dispose()
        {
            // Disposes the repository obtained from the backing model, not just this wrapper.
            Repository.Dispose();
        }
    }
}
