/*
 * Runs the shop screens as a state machine. The Shop and ShopItemList states each show their page
 * and wait for whichever of the page's transitions fires first. On the shop page, picking a
 * consumable group stores it in the shared group model and moves to the list, while returning
 * leads to Close. On the list page, returning goes back one page. An optional delegate supplies
 * common transitions.
 */
namespace Belsavio.Pages.Shop
{
    using System;

    using TaskNavigation;
    using TaskNavigation.Navigation;
    using Belsavio.DataModels;
    using TaskStateMachine;
    using WelneLio.UI;

    using WelneLio;
    using TaskNavigation.Navigatables.Dialogs;

    /// <summary>
    /// The constants serve as state keys. Close is used as a transition target, and Initialize adds
    /// no state for it.
    /// </summary>
    class ShopVisualState
    {
        public const int Close = 0;
        public const int Shop = 1;
        public const int ShopItemList = 2;
    }

    public class ShopNavigator : GroupModelStateMachinePageNavigatorBase<ShopGroupModel>
    {
        private readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;

        public ShopNavigator(ShopGroupModel groupModel, Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null)
            : base(groupModel)
        {
            _commonTransition = commonTransition;
        }

        protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
        {
            // With no delegate given, this returns null.
            return _commonTransition?.Invoke(dataContext, pageNavigator);
        }

        protected override void Initialize()
        {
            AddState(ShopVisualState.Shop, this.RunShop);
            AddState(ShopVisualState.ShopItemList, this.RunShopItemList);
        }

        private System.Threading.Tasks.Task<TransitionKey> RunShop(System.Threading.CancellationToken ct)
        {
            return this.RunAsync<ShopPage>(this.ShopTransition, ct);
        }

        private System.Threading.Tasks.Task<TransitionKey> RunShopItemList(System.Threading.CancellationToken ct)
        {
            return this.RunAsync<ShopItemListPage>(this.ShopItemListTransition, ct);
        }

        private Transition ShopTransition(ShopPage page)
        {
            var transition = new Transition();

            // The chosen group is written to the shared model before the move to ShopItemList.
            transition.Add(Transition.Item<ConsumableGroupType>(c => page.AwaitShowConsumableGroup(c), type =>
            {
                GroupModel.GroupType = type;
            }, ShopVisualState.ShopItemList));
            transition.Add(Transition.Item(c => page.AwaitReturn(c), () => ShopVisualState.Close));
            return transition;
        }

        private Transition ShopItemListTransition(ShopItemListPage page)
        {
            var transition = new Transition();
            // PageBack returns to the previous page, not to a fixed state.
            transition.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));
            return transition;
        }
    }
}
