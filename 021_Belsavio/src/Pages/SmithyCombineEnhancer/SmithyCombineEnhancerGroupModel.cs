/*
 * Holds the shared state of the enhancer-combine flow and builds the page models for its screens.
 * The navigator reads SelectedEnhancerId to choose its first screen and sets it when an enhancer
 * is picked. The combine page then builds its comparison model from that id. The sort order is
 * stored on the game's smithy model rather than here. Two small content models are also defined:
 * one pairs an ability with its combined counterpart, and one marks an enhancer as the base item
 * or not.
 */
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages.Enhancer;
using Belsavio.Pages.Smithy;
using WelneLio;
using WelneLio.UI.Controls;

namespace Belsavio.Pages.SmithyCombineEnhancer
{
	public class SmithyCombineEnhancerGroupModel
	{
		private readonly Belsavio.Models.GameModel _game;

		public SmithyCombineEnhancerGroupModel(Belsavio.Models.GameModel game)
		{
			_game = game;
		}
		
		/// <summary>
		/// When an enhancer id is supplied, the navigator starts directly on the combine screen
		/// instead of the selection screen.
		/// </summary>
		public SmithyCombineEnhancerGroupModel(Belsavio.Models.GameModel game, int equippedEnhancerId, int? equipmentId)
			: this(game)
		{
			SelectedEnhancerId = equippedEnhancerId;
			EquipmentId = equipmentId;
		}

		public SmithyCombineEnhancerSelectionPageModel GetSmithyCombineEnhancerSelection()
			=> new SmithyCombineEnhancerSelectionPageModel(this);

		public SmithyCombineEnhancerPageModel GetSmithyCombineEnhancer()
			=> new SmithyCombineEnhancerPageModel(this);


		public Belsavio.Models.SmithyModel Smithy => _game.Smithy;

		internal int? SelectedEnhancerId { get; set; }

		internal int? EquipmentId { get; set; }

		internal float? ViewPosition { get; set; }

		public SmithyCombineEnhancerPageModel CreateSmithyCombineEnhancerComparisonViewModel()
			=> new SmithyCombineEnhancerPageModel(this, this.Smithy, SelectedEnhancerId.Value, EquipmentId != null);

		public EnhancerGroupModel CreateEnhancerGroupModel(int enhancerId)
			=> new EnhancerGroupModel(_game, enhancerId);

		public EnhancerGroupModel CreateEnhancerGroupModel(AbilityFilterCondition condition)
			=> new EnhancerGroupModel(_game, condition);
		
		public ItemSort CurrentSort
		{
			// Reads and writes go straight to the smithy model, so anything else reading
			// CombineEnhancerSort sees the same sort.
			get { return Smithy.CombineEnhancerSort; }
			set { Smithy.CombineEnhancerSort = value; }
		}
	}

	public class SmithyCombineEnhancerAbilityContentModel : AbilityContentModel
	{
		private AbilityContentModel _combinedItemContentModel;
		
		public SmithyCombineEnhancerAbilityContentModel(AbilityDisplay ability, AbilityDisplay combined)
			: base(ability)
		{
			// Without a combined ability, CombinedItemFormattedValue is empty text and
			// DifferenceGain is null.
			if (combined != null)
			{
				_combinedItemContentModel = new AbilityContentModel(combined);
			}
		}

		public string CombinedItemFormattedValue
			=> _combinedItemContentModel != null ? _combinedItemContentModel.FormattedValue : string.Empty;

		/// <summary>
		/// The gain is the combined raw value minus this ability's raw value; for example, 120
		/// against 100 gives 20, and 80 against 100 gives -20.
		/// </summary>
		public long? DifferenceGain
			=> _combinedItemContentModel != null ? (long?)(_combinedItemContentModel.RawValue - RawValue) : default(long?);
	}

	public class SmithyCombineEnhancerContentModel
	{
		public SmithyCombineEnhancerContentModel(Belsavio.DataModels.Enhancer enhancer, bool isBaseItem)
		{
			Enhancer = enhancer;
			IsBaseItem = isBaseItem;
		}

		public Belsavio.DataModels.Enhancer Enhancer { get; private set; }

		public bool IsBaseItem { get; private set; }
	}
}
