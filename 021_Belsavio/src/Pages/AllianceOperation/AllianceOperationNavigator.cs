/*
 * Drives the alliance operation screens as a state machine: Initialize registers four page states
 * and two march states, each pairing a page type and a model from the group model with a
 * transition builder that maps awaited page events to the next state key. GetInitialState picks
 * the entry page from the operation type when no stack is given. The group model is shared state:
 * transitions store the selected rally or the march destination in it before switching, and the
 * march states then build the march dialog from it. A confirmed march leaves for the Field state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.Pages.Field;
using SystemAsync;
using TaskNavigation.Behaviours;
using TaskNavigation.Navigation;
using TaskStateMachine;

namespace Belsavio.Pages.AllianceOperation
{
    public class AllianceOperationNavigator : GroupModelStateMachinePageNavigatorBase<AllianceOperationGroupModel>
    {
        /// <summary>
        /// State ids for the four list and detail pages; the transition builders below return these
        /// to move between pages.
        /// </summary>
        private const int AllianceOperationDetailState = 1;
        private const int AllianceOperationSentRallyAttackState = 2;
        private const int AllianceOperationRallyAttackDetailState = 3;
        private const int AllianceOperationReceivedRallyAttackState = 4;
        /// <summary>
        /// State ids for the march flows, registered separately in InitializeAdditional.
        /// </summary>
        private const int MarchState = 101;
        private const int RallyMarshalState = 102;
        /// <summary>
        /// State name of the field screen, used as the target when the march dialog confirms a
        /// march.
        /// </summary>
        private const string FieldStateName = "Field";

        /// <summary>
        /// Optional transition supplied by the caller; may be null.
        /// </summary>
        private readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;

        public AllianceOperationNavigator(AllianceOperationGroupModel groupModel,
            Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null) : base(groupModel)
        {
            _commonTransition = commonTransition;
        }

        protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
        {
            // Yields null when no common transition was passed to the constructor.
            return _commonTransition?.Invoke(dataContext, pageNavigator);
        }

        protected override void Initialize()
        {
            // Each state id is bound to a runner that shows its page; the march states are added
            // afterwards by InitializeAdditional.
            AddState(AllianceOperationDetailState, RunAllianceOperationDetail);
            AddState(AllianceOperationSentRallyAttackState,
                RunAllianceOperationSentRallyAttack);
            AddState(AllianceOperationRallyAttackDetailState,
                RunAllianceOperationRallyAttackDetail);
            AddState(AllianceOperationReceivedRallyAttackState,
                RunAllianceOperationReceivedRallyAttack);
            InitializeAdditional();
        }

        /// <summary>
        /// Shows the detail page with the group model's detail model and waits on the events wired
        /// in AllianceOperationDetailTransition; the other three page runners follow the same
        /// pattern.
        /// </summary>
        private Task<TransitionKey> RunAllianceOperationDetail(CancellationToken ct)
        {
            return RunAsync<AllianceOperationDetailPage>(GroupModel.GetAllianceOperationDetail(), AllianceOperationDetailTransition, ct);
        }

        private Task<TransitionKey> RunAllianceOperationSentRallyAttack(CancellationToken ct)
        {
            return RunAsync<AllianceOperationSentRallyAttackPage>(GroupModel.GetAllianceOperationSentRallyAttack(), AllianceOperationSentRallyAttackTransition, ct);
        }

        private Task<TransitionKey> RunAllianceOperationRallyAttackDetail(CancellationToken ct)
        {
            return RunAsync<AllianceOperationRallyAttackDetailPage>(GroupModel.GetAllianceOperationRallyAttackDetail(), AllianceOperationRallyAttackDetailTransition, ct);
        }

        private Task<TransitionKey> RunAllianceOperationReceivedRallyAttack(CancellationToken ct)
        {
            return RunAsync<AllianceOperationReceivedRallyAttackPage>(GroupModel.GetAllianceOperationReceivedRallyAttack(), AllianceOperationReceivedRallyAttackTransition, ct);
        }

        protected override IEnumerable<int> GetInitialState(IEnumerable<int> stateStack)
        {
            // A non-null stack is returned unchanged. With no stack, the operation type selects a
            // single starting state; for example SentRallyAttack starts on the sent rally list.
            // Any other type falls out of the switch, and the null stack is returned.
            if (stateStack == null)
            {
                switch (GroupModel.Type)
                {
                    case OperationType.SentRallyAttack:
                        return new[] {AllianceOperationSentRallyAttackState};
                    case OperationType.ReceivedRallyAttack:
                        return new[] {AllianceOperationReceivedRallyAttackState};
                    case OperationType.RallyAttackDetail:
                        return new[] {AllianceOperationRallyAttackDetailState};
                }
            }

            return stateStack;
        }

        private void InitializeAdditional()
        {
            AddState(MarchState, RunMarch);
            AddState(RallyMarshalState, RunRallyMarshall);
        }

        private Task<TransitionKey> RunMarchInternal(CancellationToken ct0)
        {
            // The march dialog is raised from whichever page is current, so the same code serves
            // both the detail page and the rally detail page.
            var page = CurrentPage as PageViewBase<MainScene>;
            var vm = GroupModel.CreateFieldMarchDialogModel();
            // MarchAsync receives a factory for the dialog arguments rather than the arguments
            // themselves, so they are built with the token it passes in.
            return page.MarchAsync(GroupModel.IsSinglePlayerTutorial, c0 => CreateFieldMarchDialogArgsAsync(page, vm, c0), ct0);
        }

        private Task<TransitionKey> RunMarch(CancellationToken ct)
        {
            // Runs the march flow with the detail page; reached from a reinforcement click, after
            // SetMarchDestination stored a destination without rally info.
            return RunInPageAsync<AllianceOperationDetailPage>(GroupModel.GetAllianceOperationDetail(), ct0 => RunMarchInternal(ct0), ct);
        }

        private Task<TransitionKey> RunRallyMarshall(CancellationToken ct)
        {
            // Same march flow for joining a rally, run with the rally detail page; reached from a
            // join click, which stored the destination together with the rally info.
            return RunInPageAsync<AllianceOperationRallyAttackDetailPage>(GroupModel.GetAllianceOperationRallyAttackDetail(), ct0 => RunMarchInternal(ct0), ct);
        }

        private Task<FieldDialogArgs<FieldMarchDialogResult>> CreateFieldMarchDialogArgsAsync(PageViewBase<MainScene> page, FieldMarchDialogModel vm, CancellationToken ct)
        {
            Action cancelDialog = () =>
            {
            };
            Action backDialog = () =>
            {
            };

            // Maps the dialog result to the next state: a March result leaves for the Field state
            // with a group model built from the chosen job; Cancel or any other type goes back one
            // page.
            AsyncFunc<FieldMarchDialogResult, TransitionKey> onPopupResult = (res, ct0) =>
            {
                switch (res.Type)
                {
                    case FieldMarchDialogResultType.March:
                        var transition = new TransitionKey(FieldStateName, GroupModel.CreateFieldGroupModel(res.Job));
                        return Task.FromResult(transition);
                    case FieldMarchDialogResultType.Cancel:
                    default:
                        break;
                }

                return Task.FromResult(TransitionKey.PageBack);
            };

            return Task.FromResult(new FieldDialogArgs<FieldMarchDialogResult>(vm, cancelDialog, backDialog, onPopupResult, ct));
        }

        private Transition AllianceOperationDetailTransition(AllianceOperationDetailPage page)
        {
            var transition = new Transition();
            // The return button goes back one page, while a forced back maps to GroupBack instead
            // of PageBack.
            transition.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));
            transition.Add(Transition.Item(c => page.AwaitForcePageBack(c), () => TransitionKey.GroupBack));
            // A reinforcement click stores the clicked destination status as the march target,
            // with no rally info, before switching to the march state.
            transition.Add(Transition.Item(c => page.AwaitSendReinforcementClick(c), (DestinationStatus result) =>
            {
                GroupModel.SetMarchDestination(result, null);
                return new TransitionKey(MarchState);
            }));
            // The received rally attack button opens the received rally list.
            transition.Add(Transition.Item(c => page.AwaitReceivedRallyAttackButton(c), () => AllianceOperationReceivedRallyAttackState));
            return transition;
        }

        private Transition AllianceOperationSentRallyAttackTransition(AllianceOperationSentRallyAttackPage page)
        {
            var transition = new Transition();
            transition.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));
            // Choosing a rally stores its info as the selected rally, then opens the rally detail
            // page.
            transition.Add(Transition.Item(c => page.AwaitDetail(c), (AllianceOperationRallyAttackContentModel result) =>
            {
                GroupModel.SetSelectedRallyAttack(result.Info);
                return new TransitionKey(AllianceOperationRallyAttackDetailState);
            }));
            return transition;
        }

        private Transition AllianceOperationRallyAttackDetailTransition(AllianceOperationRallyAttackDetailPage page)
        {
            var transition = new Transition();
            transition.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));
            transition.Add(Transition.Item(c => page.AwaitJoin(c), (AllianceOperationRallyAttackDetailPageModel result) =>
            {
                var info = result.RallyAttackContentModel.Info;
                // When IsPromoters is true the march goes to the rally's Destination, otherwise to
                // its Promoter.
                var destination = info.IsPromoters ? info.Destination : info.Promoter;
                // The attendee list includes the promoter, so this sums the promoter's troops and
                // those of members who have already joined.
                var attendeeQuantity = result.Attendees.Sum(x => (long)x.Quantity);
                // Room left for joiners is the rally's capacity minus all attendees' troops. For
                // example, a capacity of 5000 with 1200 from attendees leaves 3800. This can go
                // negative if the attendees exceed capacity. Value throws when SoldierCapacity has
                // no value.
                var soldierCapacity = info.SoldierCapacity.Value;
                var availableSoldier = soldierCapacity - attendeeQuantity;
                // The remaining capacity travels with the destination, and the rally info is
                // stored alongside it, before the rally marshal state runs the march dialog.
                var destinationStatus = new DestinationStatus(destination, availableSoldier);
                GroupModel.SetMarchDestination(destinationStatus, info);
                return new TransitionKey(RallyMarshalState);
            }));
            return transition;
        }

        private Transition AllianceOperationReceivedRallyAttackTransition(AllianceOperationReceivedRallyAttackPage page)
        {
            var transition = new Transition();
            transition.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));
            // Unlike the sent list, choosing a received rally opens the general detail page, not
            // the rally detail page.
            transition.Add(Transition.Item(c => page.AwaitDetail(c), (AllianceOperationRallyAttackContentModel result) =>
            {
                GroupModel.SetSelectedRallyAttack(result.Info);
                return new TransitionKey(AllianceOperationDetailState);
            }));
            return transition;
        }
    }
}
