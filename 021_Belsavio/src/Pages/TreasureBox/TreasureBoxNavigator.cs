/*
 * Runs navigation for the chest page as a state machine. Its one state shows
 * TreasureBoxInventoryPage and moves to Close when the page's back-button wait completes. An
 * optional delegate passed to the constructor supplies transitions shared with other pages.
 * Without that delegate, none are added.
 */
namespace Belsavio.Pages.TreasureBox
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
    /// TreasureBoxクラスのステートマシン・クラス
    /// </summary>
    public class TreasureBoxNavigator : GroupModelStateMachinePageNavigatorBase<TreasureBoxGroupModel>
    {
        #region Fields

        /// <summary>
        /// Null when the constructor was given no delegate.
        /// </summary>
        private readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;

        #endregion

        #region Constructors and Destructors

        public TreasureBoxNavigator(
            TreasureBoxGroupModel groupModel,
            Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null)
            : base(groupModel)
        {
            _commonTransition = commonTransition;
        }

        #endregion

        #region Methods

        protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
        {
            // A null result adds no common transitions for this page.
            return _commonTransition != null ? _commonTransition(dataContext, pageNavigator) : null;
        }

        protected override void Initialize()
        {
            // This is the only state registered. Close has no run method here.
            AddState(TreasureBoxVisualState.TreasureBoxInventory, RunTreasureBoxInventory);
        }

        private Task<TransitionKey> RunTreasureBoxInventory(CancellationToken ct)
        {
            // Runs the page with the transition map built below.
            return RunAsync<TreasureBoxInventoryPage>(TreasureBoxInventoryTransition, ct);
        }
        
        private Transition TreasureBoxInventoryTransition(TreasureBoxInventoryPage page)
        {
            var map = new Transition();
            map.Add(
                Transition.Item(page.AwaitReturn, () => TreasureBoxVisualState.Close));
            return map;
        }

        #endregion
    }
}
