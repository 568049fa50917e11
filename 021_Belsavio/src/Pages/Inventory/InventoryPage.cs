/*
 * Inventory page: on initialization it starts the inventory music, then gives the view a new view
 * model built by the InventoryGroupModel held as data context. Each Await method forwards to
 * InventoryView and returns a task for one button's click, ended early by the token. Callers can
 * wait on several of them to learn which menu entry the user picks.
 */
using GeneratedCommon.Tasks;
using WelneLio.UI.Controls;
using Belsavio.ResourceModel;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Inventory {

	public class InventoryPage : CustomPageBase, IComposite, IAssetConsumer, IAudioConsumer {

		InventoryGroupModel _data;

		[SerializeField] InventoryView _inventoryView;

		protected override void OnDataContextChanged() {
			// The cast throws if the data context is not an InventoryGroupModel;
			// InitializeIterator depends on _data being set here.
			_data = (InventoryGroupModel)DataContext;
		}

		protected override CommonView View { get { return _inventoryView; } }

		protected override IEnumerator InitializeIterator(CancellationToken ct) {
			// Playback is not awaited, so the view model is set without waiting for the music to
			// start.
			this.Play(MusicNames.Inventory).FireAndForget();
			_inventoryView.DataContext = _data.CreateInventoryViewModel();
			yield break;
		}

		internal Task AwaitShopClick(CancellationToken ct) { return _inventoryView.AwaitShopClick(ct); }

		public Task AwaitConsumableClick(CancellationToken ct) { return _inventoryView.AwaitConsumableClick(ct); }

		public Task AwaitEquipmentClick(CancellationToken ct) { return _inventoryView.AwaitEquipmentClick(ct); }

		public Task AwaitMaterialClick(CancellationToken ct) { return _inventoryView.AwaitMaterialClick(ct); }

		public Task AwaitEnhancerClick(CancellationToken ct) { return _inventoryView.AwaitEnhancerClick(ct); }

		public Task AwaitTreasureBoxClick(CancellationToken ct) { return _inventoryView.AwaitTreasureBoxClick(ct); }

		public Task AwaitMemorialTitleClick(CancellationToken ct) { return _inventoryView.AwaitMemorialTitleClick(ct); }

		public Task AwaitUserIconClick(CancellationToken ct) { return _inventoryView.AwaitUserIconClick(ct); }

		public Task AwaitPointShopClick(CancellationToken ct) { return _inventoryView.AwaitPointShopClick(ct); }

		public Task AwaitTroopsSkinClick(CancellationToken ct) { return _inventoryView.AwaitTroopsSkinClick(ct); }
	}
}
