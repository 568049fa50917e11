/*
 * Inventory menu view. On start it sets localized labels on the title, the shop and point shop
 * buttons, and the eight menu buttons. Each Await method turns one button's Click stream into a
 * task for its first click, which the token can cancel. All buttons are fixed by serialized
 * fields, and the empty view model carries no data.
 */
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Inventory {
	[DataContextType(typeof(InventoryViewModel))]
	public class InventoryView : CommonView, Belsavio.Dialog.IDialogUser, Belsavio.Controls.IHelpDialogUser {

		[SerializeField] Text _titleText;

		[SerializeField] CommonButton _shopButton;

		[SerializeField] CommonButton _pointShopButton;

		/// <summary>
		/// Menu buttons are read by index, so the serialized list must have at least eight entries
		/// in this order: consumable, equipment, material, enhancer, treasure box, memorial title,
		/// troops skin, user icon. A shorter list throws when a missing button is read.
		/// </summary>
		[SerializeField] List<CommonButton> _menuButton;

		/// <summary>
		/// The cast throws if DataContext holds a type other than InventoryViewModel, the type the
		/// attribute declares.
		/// </summary>
		public InventoryViewModel ViewModel { get { return (InventoryViewModel)DataContext; } }

		CommonButton ConsumableButton { get { return _menuButton[0]; } }

		CommonButton EquipmentButton { get { return _menuButton[1]; } }

		CommonButton MaterialButton { get { return _menuButton[2]; } }

		CommonButton EnhancerButton { get { return _menuButton[3]; } }

		CommonButton TreasureBoxButton { get { return _menuButton[4]; } }

		CommonButton MemorialTitleButton { get { return _menuButton[5]; } }

		CommonButton TroopsSkinButton { get { return _menuButton[6]; } }

		CommonButton UserIconButton { get { return _menuButton[7]; } }

		protected override void StartInternal() {
			base.StartInternal();

			_titleText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.Item;
			_shopButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Shop;
			_pointShopButton.Label = I2.Loc.ScriptLocalization.TermDefinition_InventoryView.MedalShop;
			// The consumable menu button has the same label as the view title.
			ConsumableButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Item;
			EquipmentButton.Label = I2.Loc.ScriptLocalization.TermDefinition_InventoryView.Equip;
			MaterialButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Material;
			EnhancerButton.Label = I2.Loc.ScriptLocalization.TermDefinition_InventoryView.Card;
			TreasureBoxButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.TreasureChest;
			MemorialTitleButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.MemorialTitle;
			UserIconButton.Label = I2.Loc.ScriptLocalization.TermDefinition_InventoryView.ProfileIcon;
			TroopsSkinButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.TroopsSkin;
		}

		internal Task AwaitShopClick(CancellationToken ct) { return _shopButton.Click.ToFirstTask(ct); }

		public Task AwaitPointShopClick(CancellationToken ct) { return _pointShopButton.Click.ToFirstTask(ct); }

		public Task AwaitConsumableClick(CancellationToken ct) { return ConsumableButton.Click.ToFirstTask(ct); }

		public Task AwaitEquipmentClick(CancellationToken ct) { return EquipmentButton.Click.ToFirstTask(ct); }

		public Task AwaitMaterialClick(CancellationToken ct) { return MaterialButton.Click.ToFirstTask(ct); }

		public Task AwaitEnhancerClick(CancellationToken ct) { return EnhancerButton.Click.ToFirstTask(ct); }

		public Task AwaitTreasureBoxClick(CancellationToken ct) { return TreasureBoxButton.Click.ToFirstTask(ct); }

		public Task AwaitMemorialTitleClick(CancellationToken ct) { return MemorialTitleButton.Click.ToFirstTask(ct); }

		public Task AwaitUserIconClick(CancellationToken ct) { return UserIconButton.Click.ToFirstTask(ct); }

		public Task AwaitTroopsSkinClick(CancellationToken ct) { return TroopsSkinButton.Click.ToFirstTask(ct); }
	}
}
