/*
 * State machine that moves between the materials inventory and detail pages. MaterialVisualState
 * holds the state ids, and Initialize registers a runner for every id except Close. Each runner
 * shows its page with a transition table that maps the page's awaited result to the next state.
 * The first state comes from the restored state stack if there is one; otherwise it depends on
 * whether the group model already has a selected material. Opening a material from the list goes
 * through its own detail state so that page can allow moving between materials. An optional common
 * transition from the owner is handed to the base class.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TaskNavigation.Behaviours;
using TaskNavigation.Navigation;
using TaskStateMachine;
using Belsavio.DataModels;

namespace Belsavio.Pages.Materials
{
    internal class MaterialVisualState
    {
        /// <summary>
        /// Target of the inventory page's return; no runner is added for this id here.
        /// </summary>
        public const int Close = 0;
        public const int MaterialInventory = 1;
        public const int MaterialDetail = 2;
        // マテリアル一覧から詳細への遷移
        public const int MaterialDetailFromInventory = 101;
    }


    /// <summary>
    /// 素材インベントリのナビゲータ
    /// </summary>
    public class MaterialNavigator : GroupModelStateMachinePageNavigatorBase<MaterialGroupModel>
    {
        private readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;

        public MaterialNavigator(MaterialGroupModel groupModel, Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null)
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
            AddState(MaterialVisualState.MaterialInventory, RunMaterialInventory);
            AddState(MaterialVisualState.MaterialDetail, RunMaterialDetail);
            InitializeAdditional();
        }

        private Task<TransitionKey> RunMaterialInventory(CancellationToken ct)
        {
            return RunAsync<MaterialInventoryPage>(MaterialInventoryTransition, ct);
        }

        private Task<TransitionKey> RunMaterialDetail(CancellationToken ct)
        {
            return RunAsync<MaterialDetailPage>(MaterialDetailTransition, ct);
        }

        private void InitializeAdditional()
        {
            AddState(MaterialVisualState.MaterialDetailFromInventory, RunEnhancerDetailFromInventory);
        }

        private Task<TransitionKey> RunEnhancerDetailFromInventory(CancellationToken ct)
        {
            // Passes GroupModel explicitly, unlike the other two runners.
            return RunAsync<MaterialDetailPage>(GroupModel, MaterialDetailFromInventoryTransition, ct);
        }

        protected override IEnumerable<int> GetInitialState(IEnumerable<int> stateStack)
        {
            // A non-null stack takes priority. Otherwise a group model built with a detailId
            // starts on MaterialDetail, and one built without it starts on MaterialInventory.
            if (stateStack != null)
                return base.GetInitialState(stateStack);

            return GroupModel.SelectedMaterialId != null
                ? new[] { MaterialVisualState.MaterialDetail }
                : new[] { MaterialVisualState.MaterialInventory };
        }

        private Transition MaterialInventoryTransition(MaterialInventoryPage page)
        {
            Transition transition = new Transition();
            transition.Add(
                Transition.Item(c => page.AwaitReturn(c),
                                () => MaterialVisualState.Close));

            // The click handler stores the material's id before the state change, so
            // CreateMaterialDetailViewModel finds it set on the detail page.
            transition.Add(
                Transition.Item<Material>(c => page.AwaitItemClick(c),
                                 material => GroupModel.SelectedMaterialId = material.Id,
                                 MaterialVisualState.MaterialDetailFromInventory));
            return transition;
        }

        private Transition MaterialDetailTransition(MaterialDetailPage page)
        {
            Transition transition = new Transition();
            transition.Add(
                Transition.Item(c => page.AwaitReturn(c),
                                () => TransitionKey.PageBack));
            // Second exit is the page's own navigation, such as the Smithy transition on recipe
            // selection.
            transition.Add(
                Transition.Item(c => page.AwaitNavigatedTo(c)));
            return transition;
        }

        private Transition MaterialDetailFromInventoryTransition(MaterialDetailPage page)
        {
            // Runs while the table is built, before any awaiting, so only detail pages reached
            // from the list allow moving between materials.
            page.AllowMoveMaterialIndex();

            Transition transition = new Transition();
            transition.Add(
                Transition.Item(c => page.AwaitReturn(c),
                                () => TransitionKey.PageBack));
            transition.Add(
                Transition.Item(c => page.AwaitNavigatedTo(c)));
            return transition;
        }

    }
}
