/*
 * Runs the gallery's page flow as a state machine over three pages: the overview, a category's
 * item selection and an item's detail. Initialize registers each state with a runner that shows
 * its page, using a view model from the group model and a table of transitions. Each table pairs a
 * page event to await with the key to move to. Some handlers first write the chosen category or
 * item into the shared group model, from which the next page's view model is read.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TaskNavigation;
using TaskNavigation.Navigation;
using WelneLio;
using WelneLio.UI.Controls;
using TaskStateMachine;
using GalleryMasterType = Belsavio.DataModels.GalleryMasterType;

namespace Belsavio.Pages.Gallery
{
	internal class GalleryVisualState
	{
		/// <summary>
		/// No state is registered for Close in Initialize.
		/// </summary>
		public const int Close = 0;

		public const int Gallery = 1;
		public const int GallerySelection = 2;
		public const int GalleryDetail = 3;
	}
	
	public class GalleryNavigator : GroupModelStateMachinePageNavigatorBase<GalleryGroupModel>
	{
		/// <summary>
		/// Optional and supplied by the caller; when it is null, GetCommonTransition returns null.
		/// </summary>
		private readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;

		public GalleryNavigator(GalleryGroupModel groupModel, Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null) : base(groupModel)
		{
			_commonTransition = commonTransition;
		}

		protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
		{
			return _commonTransition?.Invoke(dataContext, pageNavigator);
		}

		protected override void Initialize()
		{
			AddState(GalleryVisualState.Gallery, RunGallery);
			AddState(GalleryVisualState.GallerySelection, RunGallerySelection);
			AddState(GalleryVisualState.GalleryDetail, RunGalleryDetail);
		}

		
		private Task<TransitionKey> RunGallery(CancellationToken ct)
		{
			return RunAsync<GalleryPage>(GroupModel.GetGallery(), GalleryTransition, ct);
		}

		private Task<TransitionKey> RunGallerySelection(CancellationToken ct)
		{
			return RunAsync<GallerySelectionPage>(GroupModel.GetGallerySelection(), GallerySelectionTransition, ct);
		}

		private Task<TransitionKey> RunGalleryDetail(CancellationToken ct)
		{
			return RunAsync<GalleryDetailPage>(GroupModel.GetGalleryDetail(), GalleryDetailTransition, ct);
		}

		private Transition GalleryTransition(GalleryPage page)
		{
			var transition = new Transition();
			
			transition.Add(
				Transition.Item(
					c => page.AwaitReturn(c),
					() => TransitionKey.PageBack));

			transition.Add(
				Transition.Item(
					c => page.AwaitMission(c),
					() => new TransitionKey(nameof(Mission), page
						.GetDataBagValue<GroupModelFactory>().CreateMission(Mission.MissionType.GallaryQuest))));

			transition.Add(
				Transition.Item(
					c => page.AwaitItemClick(c),
					m =>
					{
						// The chosen category is stored before switching pages. The remembered
						// selection position is cleared, so the selection page gets no position
						// carried over from an earlier visit.
						GroupModel.SelectedCategory = m.MasterType;
						GroupModel.SelectionViewPosition = null;
						return new TransitionKey(GalleryVisualState.GallerySelection);
					}));

			return transition;
		}

		private Transition GallerySelectionTransition(GallerySelectionPage page)
		{
			var transition = new Transition();

			transition.Add(
				Transition.Item(
					c => page.AwaitItemClick(c),
					m =>
					{
						// Only an equipment entry that has not been acquired leads to the smithy,
						// opened on that equipment master's id. Unacquired entries of other types,
						// and every acquired entry, go to the detail page with the item stored as
						// CurrentItem.
						if (m.HasNotAcquired && m.Master.Discriminator == GalleryMasterType.Equipment)
						{
							var equipmentMaster = ((DataModels.GalleryMasterEquipment)m.Master).EquipmentMaster;
							var smithyGroupModel = GroupModel.CreateSmithyGroupModel(equipmentMaster.Id);
							return new TransitionKey(nameof(Smithy), smithyGroupModel);
						}
						else
						{
							GroupModel.CurrentItem = m.Item;
							return new TransitionKey(GalleryVisualState.GalleryDetail);
						}
					}));

			transition.Add(
				Transition.Item(
					c => page.AwaitReturn(c),
					() => TransitionKey.PageBack));

			return transition;
		}

		private Transition GalleryDetailTransition(GalleryDetailPage page)
		{
			var transition = new Transition();
			
			transition.Add(
				Transition.Item(
					c => page.AwaitSelectMaterial(c),
					materialId =>
					{
						// The selected material id is turned into a material group model, and
						// control passes to the Material flow.
						var materialGroupModel = GroupModel.CreateMaterialGroupModel(materialId);
						return new TransitionKey("Material", materialGroupModel);
					}));

			transition.Add(
				Transition.Item(
					c => page.AwaitReturn(c),
					() => TransitionKey.PageBack));

			return transition;
		}

	}
}
