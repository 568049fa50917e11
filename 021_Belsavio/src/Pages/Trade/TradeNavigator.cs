/*
 * Runs the trade flow as a state machine with two states: the trade page and the offer submission
 * page. Initialize registers each state with a runner. The runner shows that state's page with a
 * new model from the group and passes a builder for the page's transition table. Each table maps a
 * button wait to either the next state or PageBack. A caller can supply a function that adds
 * transitions shared with other navigators.
 */
using System.Threading;
using System.Threading.Tasks;
using TaskNavigation.Navigation;
using TaskStateMachine;
using UniRx;

namespace Belsavio.Pages.Trade
{
	public class TradeNavigator : GroupModelStateMachinePageNavigatorBase<TradeGroupModel>
	{
		static class NavigationState
		{
			public const int Trade = 1;
			public const int TradeOfferSubmission = 2;
		}

		/// <summary>
		/// This is optional. When it is null, GetCommonTransition returns null.
		/// </summary>
		private readonly System.Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;

		public TradeNavigator(TradeGroupModel groupModel, System.Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null)
			: base(groupModel)
		{
			this._commonTransition = commonTransition;
		}
		
		protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
		{
			return this._commonTransition != null ? this._commonTransition(dataContext, pageNavigator) : null;
		}

		protected override void Initialize()
		{
			this.AddState(NavigationState.Trade, this.RunTrade);
			this.AddState(NavigationState.TradeOfferSubmission, this.RunTradeOfferSubmission);
		}

		private Task<TransitionKey> RunTrade(CancellationToken ct)
		{
			return this.RunAsync<TradePage>(this.GroupModel.GetTrade(), this.TradeTransition, ct);
		}
		
		private Task<TransitionKey> RunTradeOfferSubmission(CancellationToken ct)
		{
			return this.RunAsync<TradeOfferSubmissionPage>(this.GroupModel.GetTradeOfferSubmission(), this.TradeOfferSubmissionTransition, ct);
		}
		
		private Transition TradeTransition(TradePage page)
		{
			var t = new Transition();
			// A click on the submission button leads to the offer submission state. A click on the
			// return button leads to PageBack.
			t.Add(Transition.Item(c => page.AwaitSubmission(c), () => NavigationState.TradeOfferSubmission));
			t.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));
			return t;
		}

		private Transition TradeOfferSubmissionTransition(TradeOfferSubmissionPage page)
		{
			var t = new Transition();
			// The submission page has a single exit, which goes back to the previous page.
			t.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));
			return t;
		}
	}
}
