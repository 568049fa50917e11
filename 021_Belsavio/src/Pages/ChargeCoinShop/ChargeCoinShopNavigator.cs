/*
 * Drives the charge coin shop as a state machine over three pages: the normal shop, the valiant
 * shop and the valiant search result. Initialize registers one runner per state. Each runner shows
 * its page with data taken from the group model and builds a Transition whose entries map the
 * page's await methods to the next state. GetInitialState chooses the starting stack from the
 * group model's ShopMode. The search condition chosen on the valiant page is written to the group
 * model before the search result state runs.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using WelneLio.UI.Controls;
using TaskNavigation.Navigation;
using TaskNavigation.Navigatables;
using TaskStateMachine;

using Belsavio.Dialog;

namespace Belsavio.Pages.ChargeCoinShop
{
    /// <summary>
    /// State ids are used as the keys for AddState and as transition results. Close has no
    /// registered runner and is only ever returned by transitions.
    /// </summary>
    internal class ChargeCoinShopVisualState
    {
        public const int Close = 0;
        public const int ChargeCoinShop = 1;
        public const int ChargeCoinShopValiant = 2;
        public const int ChargeCoinShopValiantSearchResult = 3;
    }

    public class ChargeCoinShopNavigator : GroupModelStateMachinePageNavigatorBase<ChargeCoinShopGroupModel>
    {
        private readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;

        /// <summary>
        /// commonTransition is optional; when it is null, GetCommonTransition returns null for
        /// every call.
        /// </summary>
        public ChargeCoinShopNavigator(ChargeCoinShopGroupModel groupModel, Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null) : base(groupModel)
        {
            _commonTransition = commonTransition;
        }

        protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
        {
            return _commonTransition?.Invoke(dataContext, pageNavigator);
        }

        protected override void Initialize()
        {
            AddState(ChargeCoinShopVisualState.ChargeCoinShop, RunChargeCoinShop);
            AddState(ChargeCoinShopVisualState.ChargeCoinShopValiant, RunChargeCoinShopValiant);
            AddState(ChargeCoinShopVisualState.ChargeCoinShopValiantSearchResult, RunChargeCoinShopValiantSearchResult);
        }

        private Task<TransitionKey> RunChargeCoinShop(CancellationToken ct)
        {
            return RunAsync<ChargeCoinShopPage>(GroupModel.GetChargeCoinShop(), value => ChargeCoinShopTransition(value), ct);
        }

        private Task<TransitionKey> RunChargeCoinShopValiant(CancellationToken ct)
        {
            return RunAsync<ChargeCoinShopValiantPage>(GroupModel.GetChargeCoinShopValiant(), value => ChargeCoinShopValiantTransition(value), ct);
        }


        private Task<TransitionKey> RunChargeCoinShopValiantSearchResult(CancellationToken ct)
        {
            return RunAsync<ChargeCoinShopValiantSearchResultPage>(GroupModel.GetChargeCoinShopValiantSearchResult(), value => ChargeCoinShopValiantSearchResultTransition(value), ct);
        }

        /// <summary>
        /// Normal mode always starts at the normal shop and Valiants mode at the valiant shop, each
        /// as a one-entry stack that ignores the incoming stateStack; any other mode keeps the
        /// stack it was given.
        /// </summary>
        protected override IEnumerable<int> GetInitialState(IEnumerable<int> stateStack)
        {
            switch (GroupModel.ShopMode)
            {
                case ChargeCoinShopGroupModel.Mode.Normal:
                    return new int[] { ChargeCoinShopVisualState.ChargeCoinShop };
                case ChargeCoinShopGroupModel.Mode.Valiants:
                    return new int[] { ChargeCoinShopVisualState.ChargeCoinShopValiant };
                default:
                    return stateStack;
            }
        }

        private Transition ChargeCoinShopTransition(ChargeCoinShopPage page)
        {
            var res = new Transition();
            res.Add(Transition.Item(c => page.AwaitReturn(c), () => ChargeCoinShopVisualState.Close));
            // The mode switch button on the normal page leads to the valiant shop, and the valiant
            // page's AwaitNormal leads back, so the two shop states can alternate.
            res.Add(Transition.Item(c => page.AwaitValiant(c), () => ChargeCoinShopVisualState.ChargeCoinShopValiant));
            return res;
        }

        private Transition ChargeCoinShopValiantTransition(ChargeCoinShopValiantPage page)
        {
            var res = new Transition();
            res.Add(Transition.Item(c => page.AwaitReturn(c), () => ChargeCoinShopVisualState.Close));
            res.Add(Transition.Item(c => page.AwaitNormal(c), () => ChargeCoinShopVisualState.ChargeCoinShop));
            // The filter condition from AwaitSearch is stored on GroupModel before the search
            // result state is returned, so it is already set when
            // RunChargeCoinShopValiantSearchResult asks the group model for that page's data.
            res.Add(Transition.Item(c => page.AwaitSearch(c), t => {
                GroupModel.HeroAbilityFilterCondition = t;
                return ChargeCoinShopVisualState.ChargeCoinShopValiantSearchResult;
            }));
            return res;
        }

        private Transition ChargeCoinShopValiantSearchResultTransition(ChargeCoinShopValiantSearchResultPage page)
        {
            var res = new Transition();
            // The search result page returns TransitionKey.PageBack, not the Close state that both
            // shop pages use.
            res.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));
            return res;
        }
    }
}
