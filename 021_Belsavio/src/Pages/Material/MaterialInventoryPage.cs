/*
 * Inventory page for materials. It binds a fresh inventory view model on initialize and exposes
 * the view's return and item-click tasks. On Dispose it saves the scroll position back into the
 * group model.
 */
namespace Belsavio.Pages.Material
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Threading;
	using System.Threading.Tasks;
	using GeneratedCommon.Tasks;
	using WelneLio.UI.Controls;
	using UniRx;
	using Belsavio.DataModels;
	using UnityEngine;

	public class MaterialInventoryPage : CustomPageBase, IDisposable
	{
		private MaterialGroupModel _data;
		[SerializeField] private MaterialInventoryView _materialInventoryView;

		protected override void OnDataContextChanged()
		{
			_data = (MaterialGroupModel)DataContext;
		}

		protected override CommonView View
		{
			get
			{
				return _materialInventoryView;
			}
		}

		protected override IEnumerator InitializeIterator(CancellationToken ct)
		{
			// Builds a new view model each time the page initializes.
			_materialInventoryView.DataContext = _data.CreateMaterialInventoryViewModel();
			yield break;
		}

		public Task AwaitReturn(CancellationToken ct)
		{
			return _materialInventoryView.AwaitReturn(ct);
		}

		public Task<DataModels.Material> AwaitItemClick(CancellationToken ct)
		{
			return _materialInventoryView.AwaitItemClick(ct);
		}

		/// <summary>
		/// Saves the scroll position into InventoryViewPosition so that returning to the inventory
		/// can restore it.
		/// </summary>
		public void Dispose()
		{
			_data.InventoryViewPosition = _materialInventoryView.ViewPosition;
		}
	}
}
