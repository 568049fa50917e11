/*
 * Runs navigation for the troop-skin page as a state machine. Its one state shows
 * TroopsSkinSelectionPage with a newly created page model and goes back one page when the back
 * button is pressed. The page's AwaitNavigatedTo wait is also registered as a transition, with no
 * target given. An optional delegate passed to the constructor adds transitions shared with other
 * pages; without it, none are added.
 */
namespace Belsavio.Pages.TroopsSkinSelection
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using TaskStateMachine;
    using TaskNavigation.Navigation;

    /*
     * Attention : Do not modify
     *
     *  本クラスはコード自動生成により作成されます.
     *  修正する場合は所定の方法にてGrapthToolの状態遷移図を修正し再度コードを自動生成してください.
     *
     */

    /// <summary>
    /// TroopsSkinSelectionクラスのステートマシン・クラス
    /// </summary>
    public class TroopsSkinSelectionNavigator : GroupModelStateMachinePageNavigatorBase<TroopsSkinSelectionGroupModel>
    {
        #region Fields

        /// <summary>
        /// Null when the constructor was given no delegate.
        /// </summary>
        private readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;

        #endregion

        #region Constructors and Destructors

        public TroopsSkinSelectionNavigator(
            TroopsSkinSelectionGroupModel groupModel,
            Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null)
            : base(groupModel)
        {
            _commonTransition = commonTransition;
        }

        #endregion

        #region Methods

        protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
        {
            // A null result adds no common transitions.
            return _commonTransition != null ? _commonTransition(dataContext, pageNavigator) : null;
        }

        protected override void Initialize()
        {
            // This is the only state registered. Close has no run method here.
            AddState(TroopsSkinSelectionVisualState.TroopsSkinSelection, RunTroopsSkinSelection);
        }

        private Task<TransitionKey> RunTroopsSkinSelection(CancellationToken ct)
        {
            // A new page model is made on every run of this state, so reopening the page starts
            // from new data.
            return RunAsync<TroopsSkinSelectionPage>(GroupModel.GetTroopsSkinSelection(), TroopsSkinSelectionTransition, ct);
        }
        
        private Transition TroopsSkinSelectionTransition(TroopsSkinSelectionPage page)
        {
            var map = new Transition();
            map.Add(
                Transition.Item(page.AwaitNavigatedTo));
            // The back button leads to the page-back key, not to a state of this navigator.
            map.Add(
                Transition.Item(page.AwaitReturn, () => TransitionKey.PageBack));
            return map;
        }

        #endregion
    }
}
