/*
 * Drives the event section as a state machine over three pages: the event list, one event's detail
 * and the event history. Each state runs its page with a sub-model from the shared EventGroupModel
 * and a transition table that maps the page's awaited UI signals to the next state or to another
 * page group. SelectedInstanceEventId on the group model is the shared state: list and history
 * clicks write it before moving to the detail state, and a preset value makes navigation open on
 * the detail state.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TaskNavigation.Navigation;
using TaskStateMachine;
using WelneLio.UI.Controls;

namespace Belsavio.Pages.Event
{
	/// <summary>
	/// State ids passed to AddState and returned from transitions; Close has no registered state
	/// and is what the list page's return button yields.
	/// </summary>
	internal class EventVisualState
	{
		public const int Close = 0;
		public const int Event = 1;
		public const int EventDetail = 2;
		public const int EventHistory = 3;
	}
	public class EventNavigator : GroupModelStateMachinePageNavigatorBase<EventGroupModel>
	{
		/// <summary>
		/// Optional hook supplying transitions shared by every state; when it is absent
		/// GetCommonTransition returns null.
		/// </summary>
		private readonly Func<object, StateMachinePageNavigatorBase, TaskStateMachine.Transition> _commonTransition;

		public EventNavigator (EventGroupModel groupModel, Func<object, StateMachinePageNavigatorBase, TaskStateMachine.Transition> commonTransition = null)
			: base (groupModel)
		{
			this._commonTransition = commonTransition;
		}
		
		protected override TaskStateMachine.Transition GetCommonTransition (object dataContext, StateMachinePageNavigatorBase pageNavigator)
		{
			return this._commonTransition == null ? null : this._commonTransition (dataContext, pageNavigator);
		}

		protected override void Initialize ()
		{
			this.AddState (EventVisualState.Event, RunEvent);
			this.AddState (EventVisualState.EventDetail, RunEventDetail);
			this.AddState (EventVisualState.EventHistory, RunEventHistory);
		}

		private Task<TransitionKey> RunEvent (CancellationToken ct)
		{
			return this.RunAsync<EventPage> (this.GroupModel.GetEvent (), EventTransition, ct);
		}

		private Task<TransitionKey> RunEventDetail (CancellationToken ct)
		{
			return this.RunAsync<EventDetailPage> (this.GroupModel.GetEventDetail (), EventDetailTransition, ct);
		}

		private Task<TransitionKey> RunEventHistory (CancellationToken ct)
		{
			return this.RunAsync<EventHistoryPage> (this.GroupModel.GetEventHistory (), EventHistoryTransition, ct);
		}
		
		/// <summary>
		/// When an event or a ranking plan is already selected, the incoming stack is replaced so
		/// navigation opens straight on the detail page; otherwise the stack passes through
		/// unchanged.
		/// </summary>
		protected override global::System.Collections.Generic.IEnumerable<int> GetInitialState (global::System.Collections.Generic.IEnumerable<int> stateStack)
		{
			if (this.GroupModel.SelectedInstanceEventId.HasValue || this.GroupModel.SelectedRankingEventPlanInfo != null) {
				return new int[] { EventVisualState.EventDetail };
			}
			return stateStack;
		}

		private Transition EventTransition (EventPage page)
		{
			Transition transition = new Transition ();

			transition.Add (Transition.Item (c => page.AwaitAnnouncementButtonClicked (c), id => {
				// The announcement id from the page becomes a new announcement group model, tagged
				// as reached from events, and control moves to the Announcement page group.
				var announcementGroupModel = page.GetDataBagValue<GroupModelFactory> ().CreateAnnouncement (id, Belsavio.Pages.Announcement.AnnouncementNavigationType.Event);
				return new TransitionKey ("Announcement", announcementGroupModel);
			}));
			transition.Add (Transition.Item (c => page.AwaitReturn (c), () => EventVisualState.Close));
			transition.Add (Transition.Item (c => page.AwaitItemClicked (c), cm => {
				// The clicked event's id is stored before the transition is taken, so the
				// selection is in place when the detail state starts.
				this.GroupModel.SelectedInstanceEventId = cm.EventId;
			}, EventVisualState.EventDetail));
			transition.Add (Transition.Item (c => page.AwaitHistoryClick (c), () => EventVisualState.EventHistory));
			transition.Add (Transition.Item (c => page.AwaitBannerClick (c), transitionAction => {
				// Only banner actions forwarded by EventPage arrive here: announcement details
				// open an announcement group, page actions jump to the named page group, and any
				// other kind yields null.
				switch (transitionAction.Discriminator) {
				case Belsavio.DataModels.TransitionActionType.AnnouncementDetail:
					var announcementGroupModel = page.GetDataBagValue<GroupModelFactory> ().CreateAnnouncement (( transitionAction as Belsavio.DataModels.TransitionActionAnnouncementDetail ).AnnouncementId, Announcement.AnnouncementNavigationType.Event);
					return new TransitionKey ("Announcement", announcementGroupModel);
				case Belsavio.DataModels.TransitionActionType.Page:
					return new TransitionKey ((transitionAction as Belsavio.DataModels.TransitionActionPage).PageGroupName);
				default:
					// ここにたどり着いた時点でアノマリー
					return null;
				}
			}));

			return transition;
		}

		private Transition EventDetailTransition (EventDetailPage page)
		{
			Transition transition = new Transition ();
			transition.Add (Transition.Item (c => page.AwaitReturn (c), () => TransitionKey.PageBack));

			return transition;
		}

		private Transition EventHistoryTransition (EventHistoryPage page)
		{
			Transition transition = new Transition ();
			transition.Add (Transition.Item (c => page.AwaitReturn (c), () => TransitionKey.PageBack));
			transition.Add (Transition.Item (c => page.AwaitContentClick (c), cm => {
				this.GroupModel.SelectedInstanceEventId = cm.Id;
			}, EventVisualState.EventDetail));

			return transition;
		}
	}
}
