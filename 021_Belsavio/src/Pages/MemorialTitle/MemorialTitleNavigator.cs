/*
 * Drives the memorial title flow as a small state machine that shows one page type in two modes.
 * When no state stack is given, the group model's CanUpdateMemorialTitle picks either editable
 * selection or display-only as the start. Selection ends on return or after a title change,
 * display ends only on return, and both go back one page. A caller may inject a common transition
 * function for the base class to use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TaskNavigation.Navigation;
using TaskStateMachine;

namespace Belsavio.Pages.MemorialTitle
{
    using static MemorialTitleVisualState;
    
    public class MemorialTitleNavigator : GroupModelStateMachinePageNavigatorBase<MemorialTitleGroupModel>
    {
        private readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;

        public MemorialTitleNavigator(
            MemorialTitleGroupModel groupModel,
            Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null)
            : base(groupModel)
        {
            _commonTransition = commonTransition;
        }

        protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
        {
            // Without an injected function, no common transition is offered.
            return _commonTransition != null
                       ? _commonTransition(dataContext, pageNavigator)
                       : null;
        }

        protected override void Initialize()
        {
            // 称号選択
            AddState(MemorialTitleSelection, RunMemorialTitleSelection);

            InitializeAdditional();
        }

        private Task<TransitionKey> RunMemorialTitleSelection(CancellationToken ct)
        {
            return RunAsync<MemorialTitleSelectionPage>(
                MemorialTitleSelectionTransition,
                ct);
        }
        
        protected override IEnumerable<int> GetInitialState(IEnumerable<int> stateStack)
        {
            // Example: with a null or empty stack, CanUpdateMemorialTitle true starts at
            // MemorialTitleSelection (1) and false starts at ShowMemorialTitle (101). A non-empty
            // stack is resumed as given.
            return !stateStack.EmptyIfNull().Any()
                ? GroupModel.CanUpdateMemorialTitle
                    ? new[] {MemorialTitleSelection}
                    : new[] {ShowMemorialTitle}
                : stateStack;
        }

        private void InitializeAdditional()
        {
            // 称号選択(共通化関数)
            AddState(ShowMemorialTitle, RunShowMemorialTitle);
        }

        private Task<TransitionKey> RunShowMemorialTitle(CancellationToken ct)
        {
            // Unlike RunMemorialTitleSelection, this passes GroupModel to RunAsync explicitly.
            return RunAsync<MemorialTitleSelectionPage>(
                GroupModel,
                ShowMemorialTitleTransition,
                ct);
        }

        private Transition MemorialTitleSelectionTransition(MemorialTitleSelectionPage page)
        {
            // Both outcomes go back one page. The change path finishes only after the page's
            // update call completes.
            var t = new Transition();
            // 戻る
            t.Add(Transition.Item(
                page.AwaitReturn,
                () => TransitionKey.PageBack));
            
            // 称号変更
            t.Add(Transition.Item(
                page.AwaitChangeMemorialTitle, 
                () => TransitionKey.PageBack));
            return t;
        }
        
        private Transition ShowMemorialTitleTransition(MemorialTitleSelectionPage page)
        {
            var t = new Transition();
            // 戻る
            t.Add(Transition.Item(
                page.AwaitReturn,
                () => TransitionKey.PageBack));
            return t;
        }
    }
}
