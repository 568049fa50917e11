/*
 * Page that hosts RankingView. On initialization it creates a RankingViewModel over the group
 * model, starts the ranking music, loads rankings for the group's selected target and period, and
 * then binds the model to the view. The three await methods pass the view's outcomes on to the
 * navigator: a ranking id to open, a new target, or return.
 */
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.ResourceModel;
using WelneLio.UI.Controls;
using TaskNavigation.Navigation;
using Belsavio.DataModels;
using Belsavio.Views.Ranking;
using UnityEngine;

namespace Belsavio.Pages.Rankings
{
    public class RankingPage : CustomPageBase, IAssetConsumer, IAudioConsumer
    {
        RankingGroupModel _data;

        [SerializeField]
        RankingView _rankingView;

        protected override void OnDataContextChanged()
        {
            _data = (RankingGroupModel)DataContext;
        }

        protected override CommonView View
        {
            get { return _rankingView; }
        }

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            var vm = new RankingViewModel(_data);
            // The music starts fire-and-forget, so the load does not wait for it.
            this.Play(MusicNames.Ranking).FireAndForget();

            // The load uses the group's stored target and period, so a group model created for a
            // switched target loads that target.
            var loadInfo = vm.LoadAsync(_data.SelectedRankingTarget, _data.SelectedPeriodType);
            yield return loadInfo;

            // The view is bound only after the load has been yielded.
            _rankingView.DataContext = vm;
        }

        public Task<int> AwaitShowDetail(CancellationToken ct)
        {
            return _rankingView.AwaitShowDetail(ct);
        }

        public Task<RankingTarget> AwaitSwitchRankingTarget(CancellationToken ct)
        {
            return _rankingView.AwaitSwitchRankingTarget(ct);
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            return _rankingView.AwaitReturn(ct);
        }
    }
}
