/*
 * Prepares one craft of the recipe selected in the group model and sends it when asked. The
 * constructor derives every displayed value once, from a CraftEquipmentInfo and a
 * SmithyEquipmentModel built on it. Each bindable value sits in one struct and raises its own
 * change notification. CraftEquipmentAsync chooses between a creation and an upgrade from the
 * recipe. The group model must already hold a selected recipe, and for an upgrade a selected
 * equipment id, when this is constructed.
 */
using System.Collections;
using System.ComponentModel;
using System.Threading.Tasks;
using Belsavio.Common;
using Belsavio.DataModels;
using Belsavio.Pages.Equipment;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;

namespace Belsavio.Pages.Smithy
{
	/// <summary>
	/// One craft of the chosen recipe: a creation, or an upgrade of the chosen owned equipment.
	/// </summary>
	public class SmithyCraftEquipmentPageModel : DisposeOnDetachingBindableBase
	{
		private readonly SmithyGroupModel _groupModel;

		/// <summary>
		/// Every bindable value lives in this one struct. SetProperty can take a ref to its fields
		/// because _value is a field, not a property.
		/// </summary>
		private NotifyRecord _value;

		private struct NotifyRecord
		{
			public EquipmentContentModel EquipmentThumbnail;
			public SmithyEquipmentModel SmithyEquipment;
			public ItemSufficiencyContentModel<Belsavio.DataModels.Material>[] ItemSufficiencies;
			public long InstantlyPrice;
			public CraftEquipmentInfo CraftEquipmentInfo;
			public AbilityContentModel[] EquipmentAbilities;
			public AbilityContentModel[] InstanceAbilities;
			public AbilityContentModel[] EnhancerAbilities;
			public EquipmentRecipeType RecipeType;
		}

		/// <summary>
		/// These are cached event arguments whose names match the properties they announce.
		/// </summary>
		private static readonly PropertyChangedEventArgs EquipmentThumbnailProperty = new PropertyChangedEventArgs("EquipmentThumbnail");
		private static readonly PropertyChangedEventArgs SmithyEquipmentProperty = new PropertyChangedEventArgs("SmithyEquipment");
		private static readonly PropertyChangedEventArgs ItemSufficienciesProperty = new PropertyChangedEventArgs("ItemSufficiencies");
		private static readonly PropertyChangedEventArgs InstantlyPriceProperty = new PropertyChangedEventArgs("InstantlyPrice");
		private static readonly PropertyChangedEventArgs CraftEquipmentInfoProperty = new PropertyChangedEventArgs("CraftEquipmentInfo");
		private static readonly PropertyChangedEventArgs EquipmentAbilitiesProperty = new PropertyChangedEventArgs("EquipmentAbilities");
		private static readonly PropertyChangedEventArgs InstanceAbilitiesProperty = new PropertyChangedEventArgs("InstanceAbilities");
		private static readonly PropertyChangedEventArgs EnhancerAbilitiesProperty = new PropertyChangedEventArgs("EnhancerAbilities");
		private static readonly PropertyChangedEventArgs RecipeTypeProperty = new PropertyChangedEventArgs("RecipeType");

		public SmithyCraftEquipmentPageModel(SmithyGroupModel groupModel)
		{
			_groupModel = groupModel;
			var recipe = _groupModel.SelectedEquipmentRecipeMaster;
			// A creation takes no equipment; an upgrade takes the owned equipment chosen before.
			int? requiredEquipmentId = recipe.IsCreation ? default(int?) : _groupModel.SelectedEquipmentId;
			Belsavio.DataModels.Equipment baseEquipment = requiredEquipmentId == null ? null
				: _groupModel.Model.Equipments.Equipments.GetItem(requiredEquipmentId.Value.ToIdentity());

			// This order matters. CraftEquipmentInfo comes first because SmithyEquipment is built
			// from it, and the thumbnail, abilities and sufficiencies all read from
			// SmithyEquipment.
			CraftEquipmentInfo = _groupModel.Model.CreateCraftEquipmentInfo(recipe, requiredEquipmentId);
			RecipeType = recipe.RecipeType;
			SmithyEquipment = new SmithyEquipmentModel(CraftEquipmentInfo, QuantityDisplayMode.AvailableQuantity, baseEquipment, false);
			EquipmentThumbnail = SmithyEquipment.CreateEquipmentContentModel(_groupModel.CurrentValiantId);
			EquipmentAbilities = SmithyEquipment.BaseAbilities.ToIndexedArray();
			InstanceAbilities = SmithyEquipment.InstanceAbilities.ToIndexedArray();
			EnhancerAbilities = SmithyEquipment.EnhancerAbilities.ToIndexedArray();
			// The price is copied once, so a later change in CraftEquipmentInfo does not reach
			// this property.
			InstantlyPrice = CraftEquipmentInfo.InstantlyPrice;
			ItemSufficiencies = SmithyEquipment.ItemSufficiencies;
		}

		public EquipmentContentModel EquipmentThumbnail
		{
			get { return _value.EquipmentThumbnail; }
			set { SetProperty(ref _value.EquipmentThumbnail, value, EquipmentThumbnailProperty); }
		}

		public SmithyEquipmentModel SmithyEquipment
		{
			get { return _value.SmithyEquipment; }
			set { SetProperty(ref _value.SmithyEquipment, value, SmithyEquipmentProperty); }
		}

		public ItemSufficiencyContentModel<Belsavio.DataModels.Material>[] ItemSufficiencies
		{
			get { return _value.ItemSufficiencies; }
			set { SetProperty(ref _value.ItemSufficiencies, value, ItemSufficienciesProperty); }
		}

		public long InstantlyPrice
		{
			get { return _value.InstantlyPrice; }
			set { SetProperty(ref _value.InstantlyPrice, value, InstantlyPriceProperty); }
		}

		public CraftEquipmentInfo CraftEquipmentInfo
		{
			get { return _value.CraftEquipmentInfo; }
			set { SetProperty(ref _value.CraftEquipmentInfo, value, CraftEquipmentInfoProperty); }
		}

		public AbilityContentModel[] EquipmentAbilities
		{
			get { return _value.EquipmentAbilities; }
			set { SetProperty(ref _value.EquipmentAbilities, value, EquipmentAbilitiesProperty); }
		}

		public AbilityContentModel[] InstanceAbilities
		{
			get { return _value.InstanceAbilities; }
			set { SetProperty(ref _value.InstanceAbilities, value, InstanceAbilitiesProperty); }
		}

		public AbilityContentModel[] EnhancerAbilities
		{
			get { return _value.EnhancerAbilities; }
			set { SetProperty(ref _value.EnhancerAbilities, value, EnhancerAbilitiesProperty); }
		}

		public EquipmentRecipeType RecipeType
		{
			get { return _value.RecipeType; }
			set { SetProperty(ref _value.RecipeType, value, RecipeTypeProperty); }
		}

		/// <summary>
		/// This and IsCapacityLack read through CraftEquipmentInfo on each access and raise no
		/// change notifications.
		/// </summary>
		public InventoryCapacity EquipmentCapacity
		{
			get { return CraftEquipmentInfo.EquipmentCapacity; }
		}

		public bool IsCapacityLack
		{
			get { return CraftEquipmentInfo.LacksCapacity(); }
		}

		/// <summary>
		/// Passes the model and the action type through to the group model unchanged.
		/// </summary>
		public SmithyCraftConfirmationDialogModel CreateConfirmationDialogModel(SmithyEquipmentModel model, CraftEquipmentActionType type)
		{
			return _groupModel.CreateSmithyCraftConfirmationDialogModel(model, type);
		}

		/// <summary>
		/// Only the Instantly action type makes the craft instant. An upgrade reads
		/// SelectedEquipmentId at call time, not the value seen by the constructor.
		/// </summary>
		public Task CraftEquipmentAsync(CraftEquipmentActionType type)
		{
			var instantly = type == CraftEquipmentActionType.Instantly;
			var recipeId = CraftEquipmentInfo.Recipe.Id;
			return CraftEquipmentInfo.Recipe.IsCreation
				? _groupModel.CreateEquipmentAsync(recipeId, instantly)
				: _groupModel.UpgradeEquipmentAsync(_groupModel.SelectedEquipmentId, recipeId, instantly);
		}

		/// <summary>
		/// Switches the recipe mode, as the recipe dialog's mode change asks: a creation turns to an
		/// upgrade, any other recipe to an evolution.
		/// </summary>
		public IEnumerator GetSmithyCraftEquipmentRecipeChangedAsync()
		{
			// Only RecipeType changes, and Evolution stays Evolution. The iterator yields nothing,
			// so it completes in a single step.
			RecipeType = RecipeType == EquipmentRecipeType.Creation ? EquipmentRecipeType.Upgrade : EquipmentRecipeType.Evolution;
			yield break;
		}
	}
}
