/*
 * Runs the report section as a state machine of pages. Initialize registers one runner per State
 * value. Each runner shows its page type through RunAsync with a transition table that pairs a
 * page event to await with the state, back step or page-group key it leads to. GroupModel is the
 * shared state: GetInitialState reads its Mode to choose the starting pages. Transitions write
 * CreationInfo, BattleReportDetailMode or an alliance group model into it before moving on.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TaskNavigation.Navigation;
using TaskStateMachine;
using Belsavio.Pages.Alliance;
using Belsavio.DataModels;
using Belsavio.Pages.Reports;


namespace Belsavio.Pages.Reports
{
	public class ReportNavigator : GroupModelStateMachinePageNavigatorBase<ReportGroupModel>
	{
		/// <summary>
		/// Optional hook; when it is null, GetCommonTransition yields null through the ?. call.
		/// </summary>
		readonly Func<object, TaskNavigation.Navigation.StateMachinePageNavigatorBase, Transition> _commonTransition;
		
		public ReportNavigator(ReportGroupModel groupModel, Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null)
			: base(groupModel) {
			_commonTransition = commonTransition;
		}

		protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator) {
			return _commonTransition?.Invoke(dataContext, pageNavigator);
		}

		protected override void Initialize() {
			this.AddState((int)State.Report, RunReport);
			this.AddState((int)State.ReportBattleDetail, RunReportBattleDetail);
			this.AddState((int)State.ReportDetail, RunReportDetail);
			this.AddState((int)State.ReportMailAddressSelection, RunReportMailAddressSelection);
			this.AddState((int)State.ReportMailCreation, RunReportMailCreation);
			this.AddState((int)State.ReportMailDetail, RunReportMailDetail);
		}

		Task<TransitionKey> RunReport(CancellationToken ct) {
			return RunAsync<ReportPage>(this.ReportTransition, ct);
		}

		Task<TransitionKey> RunReportBattleDetail(CancellationToken ct) {
			return RunAsync<ReportBattleDetailPage>(this.ReportBattleDetailTransition, ct);
		}

		Task<TransitionKey> RunReportDetail(CancellationToken ct) {
			return RunAsync<ReportDetailPage>(this.ReportDetailTransition, ct);
		}

		Task<TransitionKey> RunReportMailAddressSelection(CancellationToken ct) {
			return RunAsync<ReportMailAddressSelectionPage>(this.ReportMailAddressSelectionTransition, ct);
		}

		Task<TransitionKey> RunReportMailCreation(CancellationToken ct) {
			return RunAsync<ReportMailCreationPage>(this.ReportMailCreationTransition, ct);
		}

		Task<TransitionKey> RunReportMailDetail(CancellationToken ct) {
			return RunAsync<ReportMailDetailPage>(this.ReportMailDetailTransition, ct);
		}


		/// <summary>
		/// MailCreation opens the mail creation page on its own, and SharedReportDetail opens the
		/// detail page on its own. OthersReportDetail and any other mode fall through and return
		/// the saved stack unchanged.
		/// </summary>
		protected override IEnumerable<int> GetInitialState(IEnumerable<int> stateStack) {
			switch (this.GroupModel.Mode) {
				case Mode.MailCreation:
					return new[] { (int)State.ReportMailCreation };

				case Mode.OthersReportDetail:
					// NOTE: 前回の履歴を引き継ぐ
					break;

				case Mode.SharedReportDetail:
					return new[] { (int)State.ReportDetail };
			}
			return stateStack;
		}


		Transition ReportTransition(ReportPage page) {
			var b = new Transition();
			// The clicked row's IsMail picks mail detail or report detail.
			// ReportPage.AwaitItemClick has already selected that report in the cache before this
			// runs.
			b.Add(Transition.Item((CancellationToken c)=> page.AwaitItemClick(c), r=> r.IsMail ? (int)State.ReportMailDetail : (int)State.ReportDetail));
			// Clearing CreationInfo starts a new mail empty; the reply path in
			// ReportMailDetailTransition fills it instead.
			b.Add(Transition.Item((CancellationToken c)=> page.AwaitCreationMail(c), ()=> {this.GroupModel.CreationInfo = null; return (int)State.ReportMailCreation;}));
			b.Add(Transition.Item((c)=> page.AwaitNavigatedTo(c)));
			return b;
		}

		Transition ReportDetailTransition(ReportDetailPage page) {
			var b = new Transition();
			b.Add(Transition.Item((CancellationToken c)=> page.AwaitReturn(c), ()=> TransitionKey.PageBack));
			// The chosen mode is stored in GroupModel before the battle detail state is entered,
			// so it travels through the shared model rather than as an argument.
			b.Add(Transition.Item((CancellationToken c)=> page.AwaitTransitReportBattleDetail(c), (BattleReportDetailMode mode)=> {this.GroupModel.BattleReportDetailMode = mode;}, (int)State.ReportBattleDetail));
			// A page-group key string becomes a TransitionKey that leaves this navigator for
			// another page group.
			b.Add(Transition.Item((CancellationToken c)=> page.AwaitPageGroupKey(c), (string pageGroupKey)=> new TransitionKey(pageGroupKey)));
			b.Add(Transition.Item((c)=> page.AwaitNavigatedTo(c)));
			return b;
		}

		Transition ReportMailCreationTransition(ReportMailCreationPage page) {
			var b = new Transition();
			b.Add(Transition.Item((CancellationToken c)=> page.AwaitReturn(c), ()=> TransitionKey.PageBack));
			// Sending a mail moves forward to the Report state instead of stepping back.
			b.Add(Transition.Item((CancellationToken c)=> page.AwaitSendMail(c), ()=>(int)State.Report));
			// Address selection opens on top of mail creation; its table offers only PageBack as
			// an exit, which returns here.
			b.Add(Transition.Item((CancellationToken c)=> page.AwaitAddressSelection(c), ()=>(int)State.ReportMailAddressSelection));
			b.Add(Transition.Item((c)=> page.AwaitNavigatedTo(c)));
			return b;
		}

		Transition ReportMailAddressSelectionTransition(ReportMailAddressSelectionPage page) {
			var b = new Transition();
			b.Add(Transition.Item((CancellationToken c)=> page.AwaitReturn(c), ()=> TransitionKey.PageBack));
			b.Add(Transition.Item((c)=> page.AwaitNavigatedTo(c)));
			return b;
		}

		Transition ReportMailDetailTransition(ReportMailDetailPage page) {
			var b = new Transition();
			// A reply stores the mail detail's ReportMailCreationInfo in GroupModel, then opens
			// mail creation with it.
			b.Add(Transition.Item((CancellationToken c)=> page.AwaitReply(c), (ReportMailCreationInfo info)=> {this.GroupModel.CreationInfo = info;}, (int)State.ReportMailCreation));
			b.Add(Transition.Item((CancellationToken c)=> page.AwaitReturn(c), ()=> TransitionKey.PageBack));
			b.Add(Transition.Item((CancellationToken c)=> page.AwaitShowAlliance(c), (AllianceOutline alliance)=> {
				// Builds an alliance group model from the outline and hands it over with the
				// "Alliance" key to switch page groups.
				var menuPageState = this.GroupModel.CreateAllianceGroupModel(alliance);
				return new TransitionKey("Alliance", menuPageState);
			}));
			b.Add(Transition.Item((c)=> page.AwaitNavigatedTo(c)));
			return b;
		}

		Transition ReportBattleDetailTransition(ReportBattleDetailPage page) {
			var b = new Transition();
			b.Add(Transition.Item((CancellationToken c)=> page.AwaitReturn(c), ()=> TransitionKey.PageBack));
			b.Add(Transition.Item((c)=> page.AwaitNavigatedTo(c)));
			return b;
		}

	}
}
