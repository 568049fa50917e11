/*
 * Navigator for the inventory group. It registers one Inventory state, which runs InventoryPage
 * through a Transition built by InventoryTransition. Each item in that Transition pairs one of the
 * page's awaitable clicks with a factory for a named TransitionKey. The user-icon key also carries
 * a profile group model created from the group model. A common transition function passed to the
 * constructor is used for GetCommonTransition, which returns null when none was given.
 */
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio;
using TaskNavigation;
using TaskNavigation.Navigation;
using TaskStateMachine;
namespace Belsavio.Pages.Inventory
{
    public class InventoryNavigator :
	    GroupModelStateMachinePageNavigatorBase<
		    InventoryGroupModel>
    {
	    /// <summary>
	    /// Optional function; when it is null, GetCommonTransition returns null for every data
	    /// context and page navigator.
	    /// </summary>
	    private readonly
		    System.Func<object, StateMachinePageNavigatorBase, Transition>
		    _commonTransition;
	    
	    public InventoryNavigator(
		    InventoryGroupModel groupModel,
		    System.Func<object, StateMachinePageNavigatorBase,
			    Transition> commonTransition = null)
		    : base(groupModel)
	    {
		    _commonTransition = commonTransition;
	    }

	    protected override Transition GetCommonTransition(
		    object dataContext,
		    StateMachinePageNavigatorBase pageNavigator)
	    {
		    return _commonTransition?.Invoke(dataContext, pageNavigator);
	    }
	    
	    /// <summary>
	    /// Only the Inventory state is registered here, and the Close value is not added as a
	    /// state.
	    /// </summary>
	    protected override void Initialize()
        {
		    AddState(
			    InventoryVisualState.Inventory,
			    RunInventory);
        }

		private Task<TransitionKey> RunInventory(
			CancellationToken ct)
		{
			return RunAsync<InventoryPage>(
				page => InventoryTransition(page), ct);
		}

		private Transition InventoryTransition(
			InventoryPage page)
		{
			var transition = new Transition();
			transition.Add(Transition.Item(
				c => page.AwaitShopClick(c),
				() => new TransitionKey("Shop")));
			transition.Add(Transition.Item(
				c => page.AwaitConsumableClick(c),
				() => new TransitionKey("Consumable")));
			transition.Add(Transition.Item(
				c => page.AwaitEquipmentClick(c),
				() => new TransitionKey("Equipment")));
			transition.Add(Transition.Item(
				c => page.AwaitMaterialClick(c),
				() => new TransitionKey("Material")));
			transition.Add(Transition.Item(
				c => page.AwaitEnhancerClick(c),
				() => new TransitionKey("Enhancer")));
			transition.Add(Transition.Item(
				c => page.AwaitTreasureBoxClick(c),
				() => new TransitionKey("TreasureBox")));
			transition.Add(Transition.Item(
				c => page.AwaitMemorialTitleClick(c),
				() => new TransitionKey("MemorialTitle")));
			// The profile group model is created inside the key factory, so it is made when this
			// key is produced rather than when the transition is built.
			transition.Add(Transition.Item(
				c => page.AwaitUserIconClick(c),
				() => new TransitionKey(
					"Profile", GroupModel.CreateProfileGroupModel())));
			transition.Add(Transition.Item(
				c => page.AwaitPointShopClick(c),
				() => new TransitionKey("PointShop")));
			transition.Add(Transition.Item(
				c => page.AwaitTroopsSkinClick(c),
				() => new TransitionKey("TroopsSkinSelection")));
			return transition;
		}
    }
}
