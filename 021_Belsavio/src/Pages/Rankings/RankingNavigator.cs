/*
 * State-machine navigator for the rankings flow, which has two pages. Initialize registers the
 * Ranking state with RankingPage and the RankingDetail state with RankingDetailPage. Each Run
 * method opens its page through RunAsync with a transition table that pairs the page's awaitable
 * outcomes with the next step. On RankingPage, choosing a detail stores the id and moves to
 * RankingDetail; switching the target builds a new weekly group model under the key "Ranking";
 * return goes back a page. On the detail page, return goes back. GetCommonTransition uses an
 * optional injected function.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using Belsavio.Views.Ranking;
using TaskNavigation.Navigation;
using TaskStateMachine;

namespace Belsavio.Pages.Rankings
{
    /// <summary>
    /// State ids used by AddState. Close (0) is not registered in Initialize.
    /// </summary>
    class RankingVisualState
    {
        public const int Close = 0;
        public const int Ranking = 1;
        public const int RankingDetail = 2;
    }

    public class RankingNavigator : GroupModelStateMachinePageNavigatorBase<RankingGroupModel>
    {
        readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;

        public RankingNavigator(RankingGroupModel groupModel, Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null)
            : base(groupModel)
        {
            _commonTransition = commonTransition;
        }

        protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
        {
            // Returns null when no common transition was supplied.
            return _commonTransition != null ? _commonTransition(dataContext, pageNavigator) : null;
        }

        protected override void Initialize()
        {
            AddState(RankingVisualState.Ranking, RunRanking);
            AddState(RankingVisualState.RankingDetail, RunRankingDetail);
        }

        Task<TransitionKey> RunRanking(CancellationToken ct)
        {
            return RunAsync<RankingPage>(RankingTransition, ct);
        }

        Task<TransitionKey> RunRankingDetail(CancellationToken ct)
        {
            return RunAsync<RankingDetailPage>(RankingDetailTransition, ct);
        }

        private Transition RankingTransition(RankingPage page)
        {
            var transition = new Transition();
            // The ranking id is written into the shared group model before the state changes to
            // RankingDetail.
            transition.Add(Transition.Item<int>(
                c => page.AwaitShowDetail(ct: c),
                rankingId => GroupModel.SelectedRankingId = rankingId,
                RankingVisualState.RankingDetail
            ));
            transition.Add(Transition.Item<RankingTarget>(
                c => page.AwaitSwitchRankingTarget(ct: c),
                type =>
                {
                    // A target switch always builds a Weekly model, whatever period was selected
                    // before.
                    var model = page.MainScene.GroupModelFactory.CreateRanking(type, PeriodType.Weekly);
                    return new TransitionKey("Ranking", model);
                }
            ));
            transition.Add(Transition.Item(
                c => page.AwaitReturn(ct: c),
                () => TransitionKey.PageBack
            ));
            return transition;
        }

        private Transition RankingDetailTransition(RankingDetailPage page)
        {
            var transition = new Transition();
            transition.Add(Transition.Item(
                c => page.AwaitReturn(ct: c),
                () => TransitionKey.PageBack
            ));
            return transition;
        }
    }
}
