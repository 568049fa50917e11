/*
 * Drives the point-shop page group as a state machine whose one registered state opens the item
 * list page. RunPointShop runs PointShopPage on the group model's data and leaves the state when
 * the page returns, which maps to PageBack. An optional injected function supplies the shared
 * transitions.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using TaskNavigation.Behaviours;
using TaskNavigation.Navigatables;
using TaskNavigation.Navigatables.Dialogs;
using TaskNavigation.Navigation;
using TaskStateMachine;
using UniRx;
using UnityEngine;

namespace Belsavio.Pages.PointShop
{
    class PointShopVisualState
    {
        /// <summary>
        /// State ids for AddState; only PointShop is registered here.
        /// </summary>
        public const int Close = 0;
        public const int PointShop = 1;
    }

    public class PointShopNavigator : GroupModelStateMachinePageNavigatorBase<PointShopGroupModel>
    {

        readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;

        public PointShopNavigator(PointShopGroupModel groupModel, Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = default) : base(groupModel)
        {
            _commonTransition = commonTransition;
        }


        protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
        {
            // Without an injected function there is no common transition.
            return _commonTransition != null ? _commonTransition(dataContext, pageNavigator) : default;
        }

        protected override void Initialize()
        {
            AddState(PointShopVisualState.PointShop, RunPointShop);
        }

        Task<TransitionKey> RunPointShop(CancellationToken ct)
        {
            //商品一覧画面を開く
            return RunAsync<PointShopPage>(GroupModel.GetPointShop(), PointShopTransition, ct);
        }

        Transition PointShopTransition(PointShopPage page)
        {
            var transition = new Transition();

            transition.Add(
                Transition.Item(c => page.AwaitNavigatedTo(c))
                );
            // The page's return is the only item here that yields a key.
            transition.Add(
                Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack)
                );
            return transition;
        }
    }
}
