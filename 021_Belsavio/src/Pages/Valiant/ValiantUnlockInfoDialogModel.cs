/*
 * Holds what the unlock dialog shows: a description and an optional item that can unlock the hero,
 * from which the main constructor derives the unlock type once. A null item gives Nothing, a
 * SkuGroup item gives ChargeCoinShop and a PointShop item gives PointShop; any other discriminator
 * throws, so construction fails for it. Create picks the description and item by how the core
 * ability is provided, and the other constructors copy them from a skin master or a selection-list
 * entry through the main constructor.
 */
using System;
using WelneLio;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using Belsavio.Models;


namespace Belsavio.Pages.Valiant
{
	public class ValiantUnlockInfoDialogModel : DisposeOnDetachingBindableBase
	{
		public ValiantUnlockInfoDialogModel(string description, BuyableItemId buyableItemId = null)
		{
			_description = description;
			_buyableItemId = buyableItemId;
			_type = ToUnlockType(buyableItemId);
		}

		public enum DialogResult
		{
			None,
			ReloadUnlock,
			GoToPointShop,
			Buy,
			Yes,
			CenterMove
		}

		public enum UnlockType
		{
			Nothing,
			ChargeCoinShop,
			PointShop
		}

		private static ValiantUnlockInfoDialogModel.UnlockType ToUnlockType(BuyableItemId itemId)
		{
			return (itemId != null ? ValiantUnlockInfoDialogModel.ToUnlockType(itemId.Discriminator) : ValiantUnlockInfoDialogModel.UnlockType.Nothing);
		}

		private static ValiantUnlockInfoDialogModel.UnlockType ToUnlockType(BuyableItemIdType type)
		{
			switch (type)
			{
			case BuyableItemIdType.SkuGroup:
				return ValiantUnlockInfoDialogModel.UnlockType.ChargeCoinShop;
			case BuyableItemIdType.PointShop:
				return ValiantUnlockInfoDialogModel.UnlockType.PointShop;
			default:
				throw new NotImplementedException(type.ToString());
			}
		}

		public string Description
		{
			get
			{
				return this._description;
			}
		}

		public BuyableItemId BuyableItemId
		{
			get
			{
				return this._buyableItemId;
			}
		}

		public ValiantUnlockInfoDialogModel.UnlockType Type
		{
			get
			{
				return this._type;
			}
		}

		public static ValiantUnlockInfoDialogModel Create(ValiantModel valiantModel, ValiantCoreAbility coreAbility)
		{
			ValiantTemplateMaster master = coreAbility.TemplateMaster;
			switch (coreAbility.AbilityProviderType)
			{
			case ValiantCoreAbility.ProviderType.TemplateGrade:
			{
				// A locked template shows its own condition and item; once it is unlocked, the
				// text instead names the template and the required template level, and no item is
				// passed, so the type is Nothing and the unlock button stays hidden.
				if (!valiantModel.Repository.IsUnlocked(master.Id))
				{
					return new ValiantUnlockInfoDialogModel(master.RequiredCondition, master.RequiredItemId);
				}
				string descriptionFormat = global::I2.Loc.ScriptLocalization.TermDefinition_ValiantStatusCoreAbilityConditionContentModel.UnlockConditionFormat;
				// DefaultName fills argument 0 of the localized format and RequiredTemplateLevel
				// fills argument 1, so for a required level of 5 the {1} placeholder reads 5.
				string description1 = string.Format(descriptionFormat, coreAbility.TemplateMaster.DefaultName, coreAbility.RequiredTemplateLevel);
				return new ValiantUnlockInfoDialogModel(description1, null);
			}
			case ValiantCoreAbility.ProviderType.Core:
				// Core abilities take their text from the ability but the item from the template
				// master, while FriendshipPointLevel takes both from the ability.
				return new ValiantUnlockInfoDialogModel(coreAbility.RequiredCondition, master.RequiredItemId);
			case ValiantCoreAbility.ProviderType.FriendshipPointLevel:
				return new ValiantUnlockInfoDialogModel(coreAbility.RequiredCondition, coreAbility.RequiredItemId);
			default:
				throw new NotImplementedException();
			}
		}

		/// <summary>
		/// All three fields are set once by the main constructor, which every other constructor
		/// chains to, so Type always matches BuyableItemId.
		/// </summary>
		private readonly string _description;

		private readonly UnlockType _type;

		private readonly BuyableItemId _buyableItemId;

		/// <summary>
		/// The status tab the dialog stands over; the status view keeps it on the page's tab while the dialog is open.
		/// </summary>
		public ValiantStatusTabType ViewType { get; private set; }

		public void SelectTabViewType(ValiantStatusTabType type)
		{
			ViewType = type;
		}

		/// <summary>
		/// The unlock dialog of a troops skin: its condition and the item that unlocks it.
		/// </summary>
		public ValiantUnlockInfoDialogModel(TroopsSkinMaster master)
			: this(master.RequiredCondition, master.RequiredItemId)
		{
			Master = master;
		}

		public TroopsSkinMaster Master { get; private set; }
	
		/// <summary>
		/// The unlock dialog of a hero in the selection list, with the page it was opened from.
		/// </summary>
		public ValiantUnlockInfoDialogModel(ValiantSelectionContentModel model, int pageId, ValiantFriendshipPointStoryGroupType groupType, string pageName)
			: this(model)
		{
			// Only this constructor sets the page fields; the other constructors leave them at
			// their default values.
			PageId = pageId;
			GroupType = groupType;
			PageName = pageName;
		}

		public int PageId { get; private set; }

		public ValiantFriendshipPointStoryGroupType GroupType { get; private set; }

		public string PageName { get; private set; }
	

		/// <summary>
		/// The unlock dialog of a hero in the selection list.
		/// </summary>
		public ValiantUnlockInfoDialogModel(ValiantSelectionContentModel model)
			: this(model.ValiantUnlockInfoDialogModel.Description, model.ValiantUnlockInfoDialogModel.BuyableItemId)
		{
		}
	}
}
