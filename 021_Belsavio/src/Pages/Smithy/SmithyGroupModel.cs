/*
 * Shared state and gateway for the smithy pages. Each Get factory builds a new page model around
 * this same instance, so the selected tabs, scroll positions, filter conditions and selected ids
 * stored here are seen by every page made from it. Sort settings are passed on to the SmithyModel
 * on GameModel and are not kept here. Masters, repository, valiant, inventory and gallery are all
 * reached through GameModel. Create, upgrade and redraw actions go to SmithyModel, and redraw uses
 * SelectedEquipmentId, so that id has to be set first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Common;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages.Equipment;
using Belsavio.Pages.Materials;
using UnityEngine;

namespace Belsavio.Pages.Smithy
{
	public class SmithyGroupModel
	{
		/// <summary>
		/// Source of every master, repository and sub-model this class exposes.
		/// </summary>
		private readonly GameModel _game;

		/// <summary>
		/// The upgrade view starts on the right hand until a page changes it.
		/// </summary>
		private BodyPart _upgradeEquipmentViewBodyPart = BodyPart.RightHand;
		
		/// <summary>
		/// equipmentRecipeMaster may be null; then IsCraftEquipment and IsEvolutionEquipment both
		/// stay false.
		/// </summary>
		public SmithyGroupModel(GameModel game, EquipmentRecipeMaster equipmentRecipeMaster)
		{
			this._game = game;
			this.SelectedCraftEquipmentSelectionTab = BodyPart.RightHand;
			this.SelectedEquipmentRecipeMaster = equipmentRecipeMaster;

			// The two flags are copied only here, so assigning SelectedEquipmentRecipeMaster later
			// does not update them.
			if (this.SelectedEquipmentRecipeMaster != null)
			{
				this.IsCraftEquipment = this.SelectedEquipmentRecipeMaster.IsCreation;
				this.IsEvolutionEquipment = this.SelectedEquipmentRecipeMaster.IsEvolution;
			}
		}

		/// <summary>
		/// None of the factories cache anything: each call gives a fresh page model that shares
		/// this group's state.
		/// </summary>
		public SmithyPageModel GetSmithy()
		{
			return new SmithyPageModel(this);
		}

		public SmithyCraftEquipmentSelectionPageModel GetSmithyCraftEquipmentSelection()
		{
			return new SmithyCraftEquipmentSelectionPageModel(this);
		}

		public SmithyCraftEquipmentPageModel GetSmithyCraftEquipment()
		{
			return new SmithyCraftEquipmentPageModel(this);
		}

		public SmithyCraftEquipmentHistoryPageModel GetSmithyCraftEquipmentHistory()
		{
			return new SmithyCraftEquipmentHistoryPageModel(this);
		}

		public SmithyEquipmentSeriesSelectionPageModel GetSmithyEquipmentSeriesSelection()
		{
			return new SmithyEquipmentSeriesSelectionPageModel(this);
		}

		public SmithyCraftEquipmentSeriesItemSelectionPageModel GetSmithyCraftEquipmentSeriesItemSelection()
		{
			return new SmithyCraftEquipmentSeriesItemSelectionPageModel(this);
		}

		public SmithyUpgradeEquipmentRecipeSelectionPageModel GetSmithyUpgradeEquipmentRecipeSelection()
		{
			return new SmithyUpgradeEquipmentRecipeSelectionPageModel(this);
		}

		public SmithyUpgradeEquipmentComparisonPageModel GetSmithyUpgradeEquipmentComparison()
		{
			return new SmithyUpgradeEquipmentComparisonPageModel(this);
		}

		public SmithyInventoryEquipmentSelectionPageModel GetSmithyInventoryEquipmentSelection()
		{
			return new SmithyInventoryEquipmentSelectionPageModel(this);
		}

		public SmithyRedrawInstanceAbilityPageModel GetSmithyRedrawInstanceAbility()
		{
			return new SmithyRedrawInstanceAbilityPageModel(this);
		}

		public SmithyInventoryEquipmentFilteredSelectionPageModel GetSmithyInventoryEquipmentFilteredSelection()
		{
			return new SmithyInventoryEquipmentFilteredSelectionPageModel(this);
		}

		public SmithyCraftEquipmentFilteredSelectionPageModel GetSmithyCraftEquipmentFilteredSelection()
		{
			return new SmithyCraftEquipmentFilteredSelectionPageModel(this);
		}

		public SmithyEquipmentEvolutionSelectionPageModel GetSmithyEquipmentEvolutionSelection()
		{
			return new SmithyEquipmentEvolutionSelectionPageModel(this);
		}

		public SmithyEquipmentEvolutionFilteredSelectionPageModel GetSmithyEquipmentEvolutionFilteredSelection()
		{
			return new SmithyEquipmentEvolutionFilteredSelectionPageModel(this);
		}

		public SmithyEquipmentEvolutionPageModel GetSmithyEquipmentEvolution()
		{
			return new SmithyEquipmentEvolutionPageModel(this);
		}

		public SmithyEquipmentEvolutionMaterialSelectionPageModel GetSmithyEquipmentEvolutionMaterialSelection()
		{
			return new SmithyEquipmentEvolutionMaterialSelectionPageModel(this);
		}

		public ICurrentRepository CurrentRepository
		{
			// Read again on each access, so it always goes through GameModel's current repository.
			get { return this._game.Repository.Current; }
		}

		public SmithyModel Model
		{
			get { return this._game.Smithy; }
		}

		private ValiantModel ValiantModel
		{
			get { return this._game.Valiant; }
		}

		public InventoryModel InventoryModel
		{
			get { return this._game.Inventory; }
		}

		public GalleryModel GalleryModel
		{
			get { return this._game.Gallery; }
		}

		public BodyPart SelectedCraftEquipmentSelectionTab { get; set; }

		/// <summary>
		/// Null means no scroll position has been saved for that list yet.
		/// </summary>
		public float? SmithyCraftEquipmentSelectionViewPosition { get; set; }

		public float? SmithyCraftEquipmentFilteredSelectionViewPosition { get; set; }
		
		public bool IsCraftEquipment { get; private set; }

		public bool IsEvolutionEquipment { get; private set; }

		public EquipmentRecipeMaster SelectedEquipmentRecipeMaster { get; set; }

		public IEnumerable<EquipmentRecipeMaster> EquipmentCreationRecipeMasters
		{
			get { return this._game.Masters.EquipmentCreationRecipes; }
		}

		/// <summary>
		/// Lazy: each enumeration builds a craft info for every creation recipe through the
		/// repository and yields its crafted equipment.
		/// </summary>
		public IEnumerable<Belsavio.DataModels.Equipment> CraftEquipments
		{
			get { return this.EquipmentCreationRecipeMasters.Select(e => e.ToCraftInfo(this._game.Repository).CraftedEquipment); }
		}

		public int CurrentValiantLevel
		{
			// Read from the indexed valiant on each access rather than cached.
			get { return this.ValiantModel.GetIndexedValiant().Item.Level; }
		}

		public int CurrentValiantId
		{
			get { return this.ValiantModel.GetIndexedValiant().Item.Id; }
		}

		public EquipmentSeriesMaster SelectedEquipmentSeriesMaster { get; set; }

		/// <summary>
		/// Defaults to 0 until a page sets it; RedrawInstanceAbilityAsync acts on this value.
		/// </summary>
		public int SelectedEquipmentId { get; set; }

		/// <summary>
		/// Nullable so that no evolution target can be told apart from id 0.
		/// </summary>
		public int? SelectedToEvoluteEquipmentId { get; set; }

		/// <summary>
		/// Stored on SmithyModel, so it is shared with anything else holding that model rather than
		/// just this group.
		/// </summary>
		public ItemSort CraftEquipmentSort
		{
			get { return this.Model.CraftEquipmentSort; }
			set { this.Model.CraftEquipmentSort = value; }
		}

		public ItemSort CraftEquipmentSeriesItemSort
		{
			get { return this.Model.CraftEquipmentSeriesItemSort; }
			set { this.Model.CraftEquipmentSeriesItemSort = value; }
		}

		/// <summary>
		/// Unlike the sorts, this part is held on the group itself.
		/// </summary>
		public BodyPart UpgradeEquipmentViewBodyPart
		{
			get { return this._upgradeEquipmentViewBodyPart; }
			set { this._upgradeEquipmentViewBodyPart = value; }
		}

		public ItemSort UpgradeEquipmentItemSort
		{
			get { return this.Model.UpgradeEquipmentItemSort; }
			set { this.Model.UpgradeEquipmentItemSort = value; }
		}

		public float? UpgradeEquipmentViewPosition { get; set; }

		public float? SmithyInventoryEquipmentFilteredSelectionViewPosition { get; set; }

		/// <summary>
		/// Tells the inventory selection pages which kind of selection is in progress.
		/// </summary>
		public InventoryEquipmentSelectionType InventorySelectionType { get; set; }

		/// <summary>
		/// Null until a page assigns it; the filtered craft selection page reads SelectedBodyPart
		/// and SelectedAbilities from it when updating.
		/// </summary>
		public AbilityFilterCondition SmithyCraftEquipmentFilteredSelectionCondition { get; set; }

		public AbilityFilterCondition SmithyInventoryEquipmentFilteredSelectionCondition { get; set; }

		public IEnumerable<EquipmentRecipeMaster> EquipmentEvolutionRecipeMasters
		{
			get { return this._game.Masters.EquipmentEvolutionRecipes; }
		}

		public IEnumerable<Belsavio.DataModels.Equipment> EvolvableEquipments
		{
			// Same lazy pattern as CraftEquipments, but over the evolution recipes.
			get { return this.EquipmentEvolutionRecipeMasters.Select(e => e.ToCraftInfo(this._game.Repository).CraftedEquipment); }
		}

		public BodyPart SelectedEquipmentEvolutionSelectionPart { get; set; }

		public ItemSort EvolutionEquipmentItemSort
		{
			get { return this.Model.EvolutionEquipmentItemSort; }
			set { this.Model.EvolutionEquipmentItemSort = value; }
		}

		/// <summary>
		/// Scroll position and filter condition for the evolution filtered selection, kept here
		/// like those of the craft list.
		/// </summary>
		public float? SmithyEquipmentEvolutionFilteredSelectionViewPosition { get; set; }
		public AbilityFilterCondition SmithyEquipmentEvolutionFilteredSelectionCondition { get; set; }

		public MaterialGroupModel CreateMaterialGroupModel(int materialId)
		{
			// The material group gets the same GameModel, so it sees the same repository and
			// masters.
			return new MaterialGroupModel(this._game, materialId);
		}

		public SmithyCraftConfirmationDialogModel CreateSmithyCraftConfirmationDialogModel(SmithyEquipmentModel model, CraftEquipmentActionType type)
		{
			// The confirmation dialog gets the current coin along with the
			// valiant level and id, read at creation time.
			return new SmithyCraftConfirmationDialogModel(
				model,
				this.CurrentRepository.GetCurrentIncrement((ParameterCode)ResourceType.Coin),
				this.CurrentValiantLevel,
				this.CurrentValiantId,
				type
			);
		}

		public Task CreateEquipmentAsync(int recipeMasterId, bool instantly)
		{
			// instantly is passed through unchanged, as it also is for upgrades.
			return this.Model.CreateEquipmentAsync(recipeMasterId, instantly);
		}

		public Task UpgradeEquipmentAsync(int requiredEquipmentId, int recipeMasterId, bool instantly)
		{
			return this.Model.UpgradeEquipmentAsync(requiredEquipmentId, recipeMasterId, instantly);
		}

		public Task RedrawInstanceAbilityAsync()
		{
			// Acts on whatever SelectedEquipmentId currently holds.
			return this.Model.RedrawInstanceAbilityAsync(this.SelectedEquipmentId);
		}

		public AbilityDisplayMaster GetAbilityDisplayMaster(AbilityCode code)
		{
			// Looks up the display master for one ability code in the game masters.
			return this._game.Masters.GetAbilityDisplay(code);
		}

		public Belsavio.DataModels.Equipment.EquipmentStatus GetEquipmentStatus(Belsavio.DataModels.Equipment equipment)
		{
			// When the repository holds no hero, returns the default status without asking the
			// equipment or reading the current valiant id.
			return this._game.Repository.ValiantRepository.Hero.Item != null ? equipment.GetStatus(this.CurrentValiantId) : default(Belsavio.DataModels.Equipment.EquipmentStatus);
		}

		public Task<IEnumerable<GalleryItem>> GetGalleryItemsAsync()
		{
			// The filtered craft selection page turns these items into the set of equipment master
			// ids marked as already in the gallery.
			return this.GalleryModel.GetGalleryItemsAsync(2);
		}
	}
}
