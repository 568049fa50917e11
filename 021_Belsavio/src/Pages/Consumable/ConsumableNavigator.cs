/*
 * Defines navigation for the consumable screens as a state machine over a ConsumableGroupModel.
 * Initialize registers one state, ConsumableInventory, which runs ConsumableInventoryPage. The
 * page's transitions map its awaited exits to keys: going to the field builds a field group model
 * flagged as teleport-used, transmigrating goes to "Startup", and returning yields key 0. An
 * optional delegate supplied at construction provides extra transitions shared with other
 * navigators; without it none are added.
 */
using GeneratedCommon.Collections;
using GeneratedCommon.Tasks;
using WelneLio;
using System;
using System.Threading;
using System.Threading.Tasks;
using TaskNavigation.Behaviours;
using TaskNavigation.Navigation;
using TaskStateMachine;

namespace Belsavio.Pages.Consumable
{
    class ConsumableVisualState
    {
        /// <summary>
        /// Close has value 0, the same number the return transition produces.
        /// </summary>
        public const int Close = 0;

        public const int ConsumableInventory = 1;
    }

    /// <summary>
    /// Transition 画面遷移定義.
    /// </summary>
    public class ConsumableNavigator : GroupModelStateMachinePageNavigatorBase<ConsumableGroupModel>
    {
        #region Properties
        readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;

        #endregion

        #region Initialize

        public ConsumableNavigator(ConsumableGroupModel groupModel, Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null)
            : base(groupModel)
        {
            _commonTransition = commonTransition;
        }

        protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
        {
            // With no delegate, there are no common transitions.
            return _commonTransition != null ? _commonTransition(dataContext, pageNavigator) : null;
        }

        protected override void Initialize()
        {
            // Only the inventory state is registered; InitializeAdditional currently adds nothing.
            AddState(ConsumableVisualState.ConsumableInventory, RunConsumableInventory);

            InitializeAdditional();
        }

        Task<TransitionKey> RunConsumableInventory(CancellationToken ct)
        {
            return RunAsync<ConsumableInventoryPage>(ConsumableInventoryTransition, ct);
        }
        #endregion Initialize

        #region InitializeAdditional

        private void InitializeAdditional()
        {
        }
        #endregion InitializeAdditional

        #region State of View
        Transition ConsumableInventoryTransition(ConsumableInventoryPage page)
        {
            var transition = new Transition();

            // フィールド画面へ
            transition.Add(
                Transition.Item(
                        c => page.AwaitGoToField(c),
                        () => new TransitionKey("Field", GroupModel.CreateFieldGroupModel(true))
                    )
            );

            // 転生画面へ
            transition.Add(
                Transition.Item(
                        c => page.AwaitTransmigrate(c),
                        () => new TransitionKey("Startup")
                        )
                    );

            transition.Add(
                Transition.Item(
                    c => page.AwaitReturn(c),
                    () => 0) // => BeforePageBack.
            );

            return transition;
        }
        #endregion State of View
    }
}
