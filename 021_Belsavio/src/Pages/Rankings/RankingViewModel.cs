/*
 * Holds the ranking list state for RankingView. It reads the selected target, period and alliance
 * membership live from a RankingGroupModel. LoadAsync fetches outlines and replaces ContentModels,
 * raising the change the view listens for.
 */
using System.ComponentModel; 
using System.Linq; 
using System.Threading.Tasks; 
using WelneLio.ComponentModel; 
using Belsavio.DataModels; 
using GeneratedCommon.Tasks;
using System.Collections.Generic;

namespace Belsavio.Pages.Rankings
{
    public class RankingViewModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// Backing storage for the notifying property; SetProperty receives a ref to its field.
        /// </summary>
        private struct NotifyRecord
        {
            public RankingCategoryContentModel[] ContentModels;
        }

        private NotifyRecord _value;
        private RankingGroupModel _groupModel;

        public RankingViewModel(RankingGroupModel groupModel)
        {
            _groupModel = groupModel;
        }

        /// <summary>
        /// Shared event args; the view matches on this "ContentModels" name.
        /// </summary>
        private static readonly PropertyChangedEventArgs ContentModelsProperty = new PropertyChangedEventArgs("ContentModels");

        public RankingCategoryContentModel[] ContentModels
        {
            get { return _value.ContentModels; }
            set { SetProperty(ref _value.ContentModels, value, ContentModelsProperty); }
        }

        public RankingTarget SelectedRankingTarget
        {
            get { return _groupModel.SelectedRankingTarget; }
        }

        public PeriodType SelectedPeriodType
        {
            get { return _groupModel.SelectedPeriodType; }
        }

        public bool HasAlliance
        {
            get { return _groupModel.Player.HasAlliance; }
        }

        public Task LoadAsync(RankingTarget rankingType, PeriodType periodType)
        {
            // ContentModels changes only on success. ToArray materializes the lazy Select into one
            // category per outline, each given the group model's DetailViewQuantity.
            return _groupModel.GetRankingOutlinesAsync(rankingType, periodType)
                .OnSuccess(x => ContentModels = ToContentModels(x).ToArray());
        }

        IEnumerable<RankingCategoryContentModel> ToContentModels(IEnumerable<RankingOutline> outlines)
        {
            return outlines.Select(outline => new RankingCategoryContentModel(outline, _groupModel.DetailViewQuantity));
        }
    }
}
