/*
 * Runs the VIP pages as a state machine. Initialize registers one run method per visual state.
 * Each run method builds a fresh page model from the group model, shows the matching page, and
 * uses that page's transition to pick the next state. A transition item that yields a key moves to
 * that state or back one page. The delegate passed at construction is what GetCommonTransition
 * returns, or null when none was given.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TaskNavigation;
using TaskNavigation.Navigation;
using TaskStateMachine;
using VipRankRewardPage = Belsavio.Pages.Vip.VipRankRewardPage;

namespace Belsavio.Pages.Vip
{
    /// <summary>
    /// Integer state keys. Close (0) is not registered in Initialize, so only the values 1 to 4
    /// have run methods.
    /// </summary>
    internal class VipVisualState
    {
        public const int Close = 0;
        public const int Vip = 1;
        public const int VipDetail = 2;
        public const int VipRankList = 3;
        public const int VipRankReward = 4;
    }

    public class VipNavigator : GroupModelStateMachinePageNavigatorBase<VipGroupModel>
    {
        private readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;

        /// <summary>
        /// The common transition is optional; leaving it null means GetCommonTransition yields null
        /// for every page.
        /// </summary>
        public VipNavigator(VipGroupModel groupModel, Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null)
            : base(groupModel)
        {
            _commonTransition = commonTransition;
        }

        protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
        {
            return _commonTransition?.Invoke(dataContext, pageNavigator);
        }

        /// <summary>
        /// Each key here must match a value returned by a transition item below, or that transition
        /// has no state to enter.
        /// </summary>
        protected override void Initialize()
        {
            AddState(VipVisualState.Vip, RunVip);
            AddState(VipVisualState.VipDetail, RunVipDetail);
            AddState(VipVisualState.VipRankList, RunVipRankList);
            AddState(VipVisualState.VipRankReward, RunVipRankReward);
        }

        /// <summary>
        /// GetVip creates a new VipPageModel on every entry into this state, so only what the group
        /// model holds survives between visits.
        /// </summary>
        private Task<TransitionKey> RunVip(CancellationToken ct)
        {
            return RunAsync<VipPage>(GroupModel.GetVip(), VipTransition, ct);
        }

        private Task<TransitionKey> RunVipDetail(CancellationToken ct)
        {
            return RunAsync<VipDetailPage>(GroupModel.GetVipDetail(), VipDetailTransition, ct);
        }

        private Task<TransitionKey> RunVipRankList(CancellationToken ct)
        {
            return RunAsync<VipRankListPage>(GroupModel.GetVipRankList(), VipRankListTransition, ct);
        }

        private Task<TransitionKey> RunVipRankReward(CancellationToken ct)
        {
            return RunAsync<VipRankRewardPage>(GroupModel.GetVipRankReward(), VipRankRewardTransition, ct);
        }

        /// <summary>
        /// The page has three exits: Return goes back one page, and the rank list and rank reward
        /// buttons move to those states.
        /// </summary>
        private Transition VipTransition(VipPage page)
        {
            Transition transition = new Transition();

            // Unlike the other items, this one is added without a key selector.
            transition.Add(Transition.Item(c => page.AwaitNavigatedTo(c)));
            transition.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));
            transition.Add(Transition.Item(c => page.AwaitRankList(c), () => VipVisualState.VipRankList));
            transition.Add(Transition.Item(c => page.AwaitRankReward(c), () => VipVisualState.VipRankReward));

            return transition;
        }

        private Transition VipDetailTransition(VipDetailPage page)
        {
            Transition transition = new Transition();

            transition.Add(Transition.Item(c => page.AwaitNavigatedTo(c)));
            transition.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));

            return transition;
        }

        private Transition VipRankListTransition(VipRankListPage page)
        {
            Transition transition = new Transition();

            transition.Add(Transition.Item(c => page.AwaitNavigatedTo(c)));
            transition.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));
            // Selecting a rank leads to VipDetail; no other transition in this navigator returns
            // VipDetail.
            transition.Add(Transition.Item(c => page.AwaitSelect(c), () => VipVisualState.VipDetail));

            return transition;
        }

        private Transition VipRankRewardTransition(VipRankRewardPage page)
        {
            Transition transition = new Transition();

            transition.Add(Transition.Item(c => page.AwaitNavigatedTo(c)));
            transition.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));

            return transition;
        }
    }
}
