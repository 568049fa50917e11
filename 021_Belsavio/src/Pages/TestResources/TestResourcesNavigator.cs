/*
 * Runs the test-resources pages as a state machine over the group model. Initialize registers a
 * runner for each state key. Each runner opens its page with data from the group model and builds
 * a Transition from that page. A Transition pairs the page's awaitable clicks with the next state
 * key. The hub page leads to five sub pages, and each sub page only leads back with PageBack. The
 * thumbnail click also stores its result on the group model before moving on.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Pages.Startup;
using TaskNavigation.Navigation;
using TaskStateMachine;

namespace Belsavio.Pages.TestResources
{
    /// <summary>
    /// Integer state keys. These are passed to AddState and returned by transition items, so each
    /// page's key must match its registration in Initialize.
    /// </summary>
    class TestResourcesVisualState
    {
        public const int Close = 0;
        public const int TestResources = 1;
        public const int TestResourcesDrama = 2;
		public const int TestResourcesDramaAsset = 3;
		public const int TestResourcesFieldBoss = 4;
		public const int TestResourcesThumbnail = 5;
		public const int TestResourcesFieldMarch = 6;		
	}

    public class TestResourcesNavigator : GroupModelStateMachinePageNavigatorBase<TestResourcesGroupModel>
    {
		/// <summary>
		/// Optional; may be null when the constructor gets no delegate.
		/// </summary>
		private readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;
	    
        public TestResourcesNavigator(TestResourcesGroupModel groupModel, Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null)
            : base(groupModel)
        {
	        _commonTransition = commonTransition;
        }

		protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
		{
			// Without a delegate the common transition is null. Otherwise the caller's delegate
			// decides it from the data context and this navigator.
			return _commonTransition != null ? _commonTransition(dataContext, pageNavigator) : null;
		}
	    
        /// <summary>
        /// Maps each key to its runner. A key returned by a transition needs an entry here to have
        /// a page to run.
        /// </summary>
        protected override void Initialize()
        {
            AddState(TestResourcesVisualState.TestResources, RunTestResources);
            AddState(TestResourcesVisualState.TestResourcesDrama, RunTestResourcesDrama);
			AddState(TestResourcesVisualState.TestResourcesDramaAsset, RunTestResourcesDramaAsset);
			AddState(TestResourcesVisualState.TestResourcesFieldBoss, RunTestResourcesFieldBoss);
			AddState(TestResourcesVisualState.TestResourcesThumbnail,RunTestResourcesThumbnail);
			AddState(TestResourcesVisualState.TestResourcesFieldMarch, RunTestResourcesFieldMarch);
		}

		private Task <TransitionKey> RunTestResources(CancellationToken ct)
		{
			// Each runner has the same shape: the page type, its model from GroupModel, and the
			// transition builder that is given the created page.
			return RunAsync<TestResourcesPage>(GroupModel.GetTestResources(), TestResourcesTransition, ct);
		}

		private Task<TransitionKey> RunTestResourcesDrama(CancellationToken ct)
		{
			return RunAsync<TestResourcesDramaPage>(GroupModel.GetTestResourcesDrama(), TestResourcesDramaTransition, ct);
		}

		private Task<TransitionKey> RunTestResourcesDramaAsset(CancellationToken ct)
		{
			return RunAsync<TestResourcesDramaAssetPage>(GroupModel.GetTestResourcesDramaAsset(), TestResourcesDramaAssetTransition, ct);
		}

		private Task<TransitionKey> RunTestResourcesFieldBoss(CancellationToken ct)
		{
			return RunAsync<TestResourcesFieldBossPage>(GroupModel.GetTestResourcesFieldBoss(), TestResourcesFieldBossTransition, ct);
		}

		private Task<TransitionKey> RunTestResourcesThumbnail(CancellationToken ct)
		{
			return RunAsync<TestResourcesThumbnailPage>(GroupModel.GetTestResourcesThumbnail(), TestResourcesThumbnailTransition, ct);
		}	    
	    
		private Task<TransitionKey> RunTestResourcesFieldMarch(CancellationToken ct)
		{
			return RunAsync<TestResourcesFieldMarchPage>(GroupModel.GetTestResourcesFieldMarch(), TestResourcesFieldMarchTransition, ct);
		}

		private Transition TestResourcesTransition(TestResourcesPage page)
		{
			var transition = new Transition();
			// The title button on the hub is the way out of this group, so it maps to PageBack
			// rather than to a state.
			transition.Add(Transition.Item(
				c => page.AwaitTitle(c),
                () => TransitionKey.PageBack));
			
			transition.Add(Transition.Item(
				c => page.AwaitDrama(c),
                () => TestResourcesVisualState.TestResourcesDrama));
			
			transition.Add(Transition.Item(
				c => page.AwaitDramaAsset(c),
				() => TestResourcesVisualState.TestResourcesDramaAsset));

			transition.Add(Transition.Item(
				c => page.AwaitFieldBoss(c),
				() => TestResourcesVisualState.TestResourcesFieldBoss));

			// This item uses the overload that takes a result. The RewardPlanType from
			// AwaitThumbnail is stored in GroupModel.ThumbnailType, then the key is thumbnail. For
			// example, thumbnail button 0 yields RarePickupM, so ThumbnailType becomes RarePickupM
			// and the state becomes 5.
			transition.Add(Transition.Item(
				c => page.AwaitThumbnail(c),
				r =>
				{
					GroupModel.ThumbnailType = r;
				},
				TestResourcesVisualState.TestResourcesThumbnail));			
			
			transition.Add(Transition.Item(
				c => page.AwaitFieldMarch(c),
				() => TestResourcesVisualState.TestResourcesFieldMarch));
			
			return transition;
		}

		private Transition TestResourcesDramaTransition(TestResourcesDramaPage page)
		{
			var transition = new Transition();
			// Each sub page has only a return button, which goes back to the previous page.
			transition.Add(Transition.Item(
				c => page.AwaitReturn(c),
				() => TransitionKey.PageBack));
			return transition;
		}

		private Transition TestResourcesDramaAssetTransition(TestResourcesDramaAssetPage page)
		{
			var transition = new Transition();
			transition.Add(Transition.Item(
				c => page.AwaitReturn(c),
				() => TransitionKey.PageBack));
			return transition;
		}

		private Transition TestResourcesFieldBossTransition(TestResourcesFieldBossPage page)
		{
			var transition = new Transition();
			transition.Add(Transition.Item(
				c => page.AwaitReturn(c),
				() => TransitionKey.PageBack));
			return transition;
		}

		private Transition TestResourcesThumbnailTransition(TestResourcesThumbnailPage page)
		{
			var transition = new Transition();
			transition.Add(Transition.Item(
				c => page.AwaitReturn(c),
				() => TransitionKey.PageBack));
			return transition;
		}

		private Transition TestResourcesFieldMarchTransition(TestResourcesFieldMarchPage page)
		{
			var transition = new Transition();
			transition.Add(Transition.Item(
				c => page.AwaitReturn(c),
				() => TransitionKey.PageBack));
			return transition;
		}  
    }
}
