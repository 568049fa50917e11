/*
 * Page that hosts RankingDetailView. When its DataContext changes it casts it to
 * RankingGroupModel. During initialization it creates the detail view model from that group,
 * yields on LoadAsync and then hands the model to the view. AwaitReturn passes on the view's back
 * signal.
 */
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using WelneLio.UI.Controls;
using TaskNavigation.Navigation;
using Belsavio.Views.Ranking;
using UnityEngine;

namespace Belsavio.Pages.Rankings
{
    public class RankingDetailPage : CustomPageBase
    {
        RankingGroupModel _data;

        [SerializeField]
        RankingDetailView _rankingDetailView;

        protected override void OnDataContextChanged()
        {
            // A DataContext of another type throws InvalidCastException. A null DataContext is
            // stored as null, and InitializeIterator would then fail.
            _data = (RankingGroupModel)DataContext;
        }

        protected override CommonView View
        {
            get { return _rankingDetailView; }
        }

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            var vm = _data.CreateRankingDetailViewModel();
            yield return vm.LoadAsync();
            // The view gets the model only after the load has been yielded.
            _rankingDetailView.DataContext = vm;
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            return _rankingDetailView.AwaitReturn(ct);
        }
    }
}
