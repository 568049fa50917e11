/*
 * Drives the two combine-material pages as a state machine: a selection list, and the combine page
 * for the chosen material. Each state runs its page with a page model built from the shared group
 * model and waits for the first of the page's awaited events. The transition for that event
 * decides the next state. Some transitions first write into the group model, which the next page
 * reads when it is built.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon;
using GeneratedCommon.Tasks;
using WelneLio;
using Belsavio.DataModels;
using Belsavio.Pages.Materials;
using TaskNavigation.Navigation;
using TaskStateMachine;

namespace Belsavio.Pages.SmithyCombineMaterial
{
    public class SmithyCombineMaterialNavigator : GroupModelStateMachinePageNavigatorBase<SmithyCombineMaterialGroupModel>
    {
        private readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;

        public SmithyCombineMaterialNavigator(
            SmithyCombineMaterialGroupModel groupModel,
            Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null)
            : base(groupModel)
        {
            _commonTransition = commonTransition;
        }

        /// <summary>
        /// Without a delegate from the caller, no common transition is added.
        /// </summary>
        protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
        {
            return _commonTransition != null
                ? _commonTransition(dataContext, pageNavigator)
                : null;
        }

        protected override void Initialize()
        {
            AddState((int)Index.SmithyCombineMaterialSelection, RunSmithyCombineMaterialSelection);
            AddState((int)Index.SmithyCombineMaterial, RunSmithyCombineMaterial);
        }

        private Task<TransitionKey> RunSmithyCombineMaterialSelection(CancellationToken ct)
        {
            return RunAsync<SmithyCombineMaterialSelectionPage>(GroupModel.GetSmithyCombineMaterialSelection(),
                SmithyCombineMaterialSelectionTransition,
                ct);
        }

        private Task<TransitionKey> RunSmithyCombineMaterial(CancellationToken ct)
        {
            return RunAsync<SmithyCombineMaterialPage>(GroupModel.GetSmithyCombineMaterial(),
                SmithyCombineMaterialTransition,
                ct);
        }


        /// <summary>
        /// With no saved state stack and a preselected material, navigation skips the list; for
        /// example, a group model built with materialId 12 starts on SmithyCombineMaterial. A
        /// non-null saved stack is returned unchanged.
        /// </summary>
        protected override IEnumerable<int> GetInitialState(IEnumerable<int> stateStack)
        {
            if (stateStack == null && GroupModel.SelectedMaterialId != null)
            {
                return new[] { (int)Index.SmithyCombineMaterial };
            }

            return stateStack;
        }

        private Transition SmithyCombineMaterialSelectionTransition(SmithyCombineMaterialSelectionPage page)
        {
            Transition transition = new Transition();
            transition.Add(Transition.Item(c => page.AwaitReturn(c), () => (int)Index.Home));
            // The clicked material's id is stored before moving on, because the combine page reads
            // SelectedMaterialId to find its material.
            transition.Add(Transition.Item(c => page.AwaitItemClicked(c),
                material => GroupModel.SelectedMaterialId = material.Id,
                (int)Index.SmithyCombineMaterial));
            return transition;
        }

        private Transition SmithyCombineMaterialTransition(SmithyCombineMaterialPage page)
        {
            Transition transition = new Transition();
            // Back pops to whichever page came before, not necessarily the selection list.
            transition.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));
            // Holding a required material leaves this group for the Material page, handing it a
            // new MaterialGroupModel for that material's id.
            transition.Add(Transition.Item(c => page.AwaitDetail(c), material =>
            {
                return new TransitionKey(nameof(Index.Material),
                    GroupModel.CreateMaterialGroupModel(material.Id));
            }));
            return transition;
        }
    }
}
