/*
 * Drives navigation between the crystal castle pages as a state machine over
 * CrystalCastleGroupModel. Initialize registers four states. Each state runs its page with a model
 * from GroupModel and builds a Transition that maps the page's awaitables to the next key. A key
 * can be PageBack, another crystal castle state, or an AllianceOperation key carrying a newly
 * created group model. Common transitions come from an optional callback passed to the
 * constructor.
 */
using System.Threading;
using System.Threading.Tasks;
using WelneLio;
using WelneLio.UI.Controls;
using TaskNavigation.Navigation;
using TaskStateMachine;

namespace Belsavio.Pages.CrystalCastle
{
    /// <summary>
    /// <para>クリスタルキャッスルのページ間のナビゲーションを制御するオブジェクト。</para>
    /// </summary>
    public class CrystalCastleNavigator : GroupModelStateMachinePageNavigatorBase<CrystalCastleGroupModel>
    {
        #region ctor

        /// <summary>
        /// Optional; when it is null, GetCommonTransition returns null.
        /// </summary>
        private readonly System.Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;

        public CrystalCastleNavigator(
            CrystalCastleGroupModel groupModel,
            System.Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null)
            : base(groupModel)
        {
            _commonTransition = commonTransition;
        }

        #endregion

        #region GroupModelStateMachinePageNavigatorBase<CrystalCastleGroupModel>

        protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
        {
            return _commonTransition?.Invoke(dataContext, pageNavigator);
        }

        protected override void Initialize()
        {
            // Close (0) has no state here; only the four page states are registered.
            AddState(CrystalCastleVisualState.CrystalCastle, RunCrystalCastle);
            AddState(CrystalCastleVisualState.CrystalCastleWish, RunCrystalCastleWish);
            AddState(CrystalCastleVisualState.CrystalCastleEffectiveTitleList, RunCrystalCastleEffectiveTitleList);
            AddState(CrystalCastleVisualState.CrystalCastleEffectiveTitleUserSelection, RunCrystalCastleEffectiveTitleUserSelection);
        }

        #endregion

        #region クリスタルキャッスル

        private Task<TransitionKey> RunCrystalCastle(CancellationToken ct)
        {
            // Each run method pairs a page type with its model from GroupModel and the builder
            // that decides where the page leads.
            return RunAsync<CrystalCastlePage>(GroupModel.GetCrystalCastle(), CrystalCastleTransition, ct);
        }

        private Task<TransitionKey> RunCrystalCastleWish(CancellationToken ct)
        {
            return RunAsync<CrystalCastleWishPage>(GroupModel.GetCrystalCastleWish(), CrystalCastleWishTransition, ct);
        }

        private Task<TransitionKey> RunCrystalCastleEffectiveTitleList(CancellationToken ct)
        {
            return RunAsync<CrystalCastleEffectiveTitleListPage>(GroupModel.GetCrystalCastleEffectiveTitleList(), CrystalCastleEffectiveTitleListTransition, ct);
        }

        private Task<TransitionKey> RunCrystalCastleEffectiveTitleUserSelection(CancellationToken ct)
        {
            return RunAsync<CrystalCastleEffectiveTitleUserSelectionPage>(GroupModel.GetCrystalCastleEffectiveTitleUserSelection(), CrystalCastleEffectiveTitleUserSelectionTransition, ct);
        }

        private Transition CrystalCastleTransition(CrystalCastlePage page)
        {
            var t = new Transition();
            t.Add(Transition.Item(page.AwaitReturn, () => TransitionKey.PageBack));
            t.Add(Transition.Item(page.AwaitWish, () => CrystalCastleVisualState.CrystalCastleWish));
            t.Add(Transition.Item(page.AwaitEffectiveTitle, () => CrystalCastleVisualState.CrystalCastleEffectiveTitleList));
            // Leaves this navigator's states for the AllianceOperation key, with a group model
            // created from the current one.
            t.Add(Transition.Item(page.AwaitReinforcement, () => new TransitionKey(
                "AllianceOperation",
                GroupModel.CreateAllianceOperationGroupModel())));
            return t;
        }

        private Transition CrystalCastleWishTransition(CrystalCastleWishPage page)
        {
            var t = new Transition();
            t.Add(Transition.Item(page.AwaitReturn, () => TransitionKey.PageBack));
            return t;
        }

        private Transition CrystalCastleEffectiveTitleListTransition(CrystalCastleEffectiveTitleListPage page)
        {
            var t = new Transition();
            t.Add(Transition.Item(page.AwaitAssignButtonClick, (int masterId) =>
            {
                // Stored on the shared group model before the state changes, so the selection
                // state can read it when it builds its page from GroupModel.
                GroupModel.SelectedTitleId = masterId;
                return CrystalCastleVisualState.CrystalCastleEffectiveTitleUserSelection;
            }));
            t.Add(Transition.Item(page.AwaitReturn, () => TransitionKey.PageBack));
            return t;
        }

        private Transition CrystalCastleEffectiveTitleUserSelectionTransition(CrystalCastleEffectiveTitleUserSelectionPage page)
        {
            var t = new Transition();
            // Both giving the title and returning lead back to the previous page.
            t.Add(Transition.Item(page.AwaitGiveEffectiveTitle, () => TransitionKey.PageBack));
            t.Add(Transition.Item(page.AwaitReturn, () => TransitionKey.PageBack));
            return t;
        }

        #endregion クリスタルキャッスル

    }
}
