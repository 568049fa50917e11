/*
 * Runs the material pages as a state machine over a MaterialGroupModel. Each state runs one page
 * with a Transition: a list of tasks whose first result picks the next state. With no saved state
 * stack, the flow starts at the inventory if no material is selected and at the detail otherwise.
 * Clicking an item in the inventory stores its id and moves to the detail variant that lets the
 * user step between materials.
 */
namespace Belsavio.Pages.Material
{
	using System;
	using System.Collections.Generic;
	using System.Reactive.Linq;
	using System.Threading;
	using System.Threading.Tasks;
	using GeneratedCommon;
	using GeneratedCommon.Tasks;
	using Belsavio.DataModels;
	using Belsavio.Models;
	using Belsavio.Pages.SmithyCombineMaterial;
	using SystemAsync;
	using TaskNavigation.Navigation;
	using TaskStateMachine;
	using UniRx;

	public class MaterialNavigator : GroupModelStateMachinePageNavigatorBase<MaterialGroupModel>
	{
		private readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;

		public MaterialNavigator(MaterialGroupModel groupModel, Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null) : base(groupModel)
		{
			_commonTransition = commonTransition;
		}

		protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
		{
			// Returns null when no delegate was given at construction.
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
			return this.RunAsync<MaterialInventoryPage>(MaterialInventoryTransition, ct);
		}

		private Task<TransitionKey> RunMaterialDetail(CancellationToken ct)
		{
			return this.RunAsync<MaterialDetailPage>(MaterialDetailTransition, ct);
		}

		private void InitializeAdditional()
		{
			AddState(MaterialVisualState.MaterialDetailFromInventory, RunEnhancerDetailFromInventory);
		}

		/// <summary>
		/// Unlike the other two runners, this one passes GroupModel to RunAsync explicitly.
		/// </summary>
		private Task<TransitionKey> RunEnhancerDetailFromInventory(CancellationToken ct)
		{
			return this.RunAsync<MaterialDetailPage>(GroupModel, MaterialDetailFromInventoryTransition, ct);
		}

		//指定がなければ在庫画面から始める
		protected override IEnumerable<int> GetInitialState(IEnumerable<int> stateStack)
		{
			// A saved stack is always used as given; the selection check applies only when there
			// is none.
			if(stateStack != null)
			{
				return base.GetInitialState(stateStack);
			}
			if(!GroupModel.SelectedMaterialId.HasValue)
			{
				// For example, a null SelectedMaterialId gives [1] (inventory), while an id of 5
				// gives [2] (detail).
				return new[]{ MaterialVisualState.MaterialInventory };
			}
			return new[]{ MaterialVisualState.MaterialDetail };
		}

		private Transition MaterialInventoryTransition(MaterialInventoryPage page)
		{
			var transition = new Transition();

			transition.Add(Transition.Item(
				c => page.AwaitReturn(c),
				() => MaterialVisualState.Close));

			// The id is stored before the move, because the detail page reads
			// SelectedMaterialId.Value when it initializes.
			transition.Add(Transition.Item<Material>(
				c => page.AwaitItemClick(c),
				material => {
					GroupModel.SelectedMaterialId = material.Id;
				},
				MaterialVisualState.MaterialDetailFromInventory));

			return transition;
		}

		private Transition MaterialDetailTransition(MaterialDetailPage page)
		{
			var transition = new Transition();

			transition.Add(Transition.Item(
				c => page.AwaitReturn(c),
				() => TransitionKey.PageBack));

			// Waits for the page's own NavigateTo, as MaterialDetailPage does for the Smithy key.
			transition.Add(Transition.Item(
				c => page.AwaitNavigatedTo(c)));

			return transition;
		}

		private Transition MaterialDetailFromInventoryTransition(MaterialDetailPage page)
		{
			// Differs from MaterialDetailTransition only in this call, which runs before any
			// transition item is awaited.
			page.AllowMoveMaterialIndex();

			var transition = new Transition();

			transition.Add(Transition.Item(
				c => page.AwaitReturn(c),
				() => TransitionKey.PageBack));

			transition.Add(Transition.Item(
				c => page.AwaitNavigatedTo(c)));

			return transition;
		}
	}

}
