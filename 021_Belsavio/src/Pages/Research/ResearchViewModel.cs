/*
 * Supplies ResearchView with the completed-node total over the city's ability learning trees, a
 * lazily built ResearchContentModel for each tree, and the related research job. The values are
 * computed in the constructor. After the first attach, ability changes rebuild them, and a removal
 * from the job holder raises RelatedJob so the view reads it again.
 */
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.Pages.Research
{
    public class ResearchViewModel : DisposeOnDetachingBindableBase
    {

        private InventoryItemHolder<JobContentModel> _relatedJob;
        private readonly ResearchModel _researchModel;

        public ResearchViewModel(ResearchModel researchModel)
        {
            _researchModel = researchModel;

            _relatedJob = _researchModel.ResearchJob; // アイテムホルダーへの参照を保持しておく
            Invalidate();
        }

        public int CompletedCount { get; private set; }
        public IEnumerable<ResearchContentModel> Trees { get; private set; }

        public JobContentModel RelatedJob
        {
            // The value is read from the holder on every get, so it reflects the holder's current
            // item rather than a stored copy.
            get { return _relatedJob.Item; }
        }

        private void Invalidate()
        {
            var trees = _researchModel.CityAbilityLearningTrees;
            CompletedCount = trees.Select(tree => tree.GetCompletedNodeCount()).Sum();
            Trees = ToResearchContentModel(trees);
            // Both the total and Trees are announced so a view refreshes them.
            OnPropertyChanged("CompletedCount");
            OnPropertyChanged("Trees");
        }

        /// <summary>
        /// As an iterator, nothing runs until the sequence is enumerated. The academy grade is read
        /// at the start of each enumeration, so every pass creates new models using the grade at
        /// that moment.
        /// </summary>
        private IEnumerable<ResearchContentModel> ToResearchContentModel(IEnumerable<AbilityLearningTree> trees)
        {
            var academyGrade = _researchModel.CityAbility.Academy.Grade;
            foreach (var t in trees)
            {
                yield return new ResearchContentModel(t, academyGrade);
            }
        }

        protected override void OnFirstAttaching()
        {
            Disposables.Add(_relatedJob.ItemRemoved().Subscribe(_ =>
            {
                this.OnPropertyChanged("RelatedJob");
            }));

            Disposables.Add(_researchModel.CityAbility.AbilityChanged.Subscribe(_ =>
            {
                Invalidate();
            }));
        }

        public ResearchSummaryDialogModel CreateResearchSummaryDialogModel()
        {
            return new ResearchSummaryDialogModel(_researchModel);
        }
    }
}
