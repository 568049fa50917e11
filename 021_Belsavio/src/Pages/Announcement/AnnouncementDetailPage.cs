/*
 * A page showing one announcement's detail, with previous and next paging when the group model
 * holds a successfully fetched outline list. Initialization builds the detail view model or models
 * and loads the selected one. It preloads any document item images, then assigns the model to the
 * view. The Await methods forward directly to the detail view, so callers wait on user actions
 * through the page.
 */
using Belsavio.Pages.ChargeCoinShop;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.Inventories;
using WelneLio.UI;
using WelneLio.UI.Controls;
using System;
using System.Collections;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using TaskStateMachine;
using WelneLio.Audio;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Belsavio.Pages.Announcement
{
	public class AnnouncementDetailPage : CustomPageBase
	{
		private AnnouncementGroupModel
			_data;

		[SerializeField]
		private AnnouncementDetailView
			_announcementDetailView;

		/// <summary>
		/// _data is read by InitializeIterator, so the data context must be set before
		/// initialization runs.
		/// </summary>
		protected override void OnDataContextChanged()
		{
			_data = (AnnouncementGroupModel)
				DataContext;
		}

		protected override CommonView View
		{
			get { return _announcementDetailView; }
		}

		protected override IEnumerator InitializeIterator(
			System.Threading.CancellationToken ct)
		{
			// Outlines is null unless the outline fetch completed successfully. In that case only
			// the selected announcement is built, marked as both first and last. SelectedOutlineId
			// must have a value here, or .Value throws.
			if (_data.Outlines == null)
			{
				var vm = _data.CreateAnnouncementDetailViewModel(
					_data.SelectedOutlineId.Value,
					isFirst: true,
					isLast: true);
				yield return LoadIterator(vm, ct);
			}
			else
			{
				// First and Last throw on an empty array, so a non-empty outline list is required.
				// Position is decided by comparing ids.
				var firstId = _data.Outlines.First().Id;
				var lastId = _data.Outlines.Last().Id;
				// One view model is created per outline up front, and the holder starts at the
				// selected id. Only the current item is loaded.
				var indexedHolder = new InventoryIndexedItemHolder<AnnouncementDetailViewModel>(
					_data.Outlines.Select(_ => InventoryItemHolder.GetItemHolder(_data.CreateAnnouncementDetailViewModel(
						_.Id,
						isFirst: _.Id == firstId,
						isLast: _.Id == lastId)))
						.ToArray(),
					_data.SelectedOutlineId.ToIdentity());
				// Paging runs as unawaited coroutines using NavigationToken rather than the
				// initialization token.
				_announcementDetailView.PrevButtonClicked.Subscribe(_ =>
				{
					WelneLio.TaskHelper.StartCoroutine(PreviousIterator(indexedHolder, NavigationToken))
						.FireAndForget();
				});
				_announcementDetailView.NextButtonClicked.Subscribe(_ =>
				{
					WelneLio.TaskHelper.StartCoroutine(NextIterator(indexedHolder, NavigationToken))
						.FireAndForget();
				});
				yield return LoadIterator(indexedHolder.Item, ct);
			}
		}

		public Task AwaitReturn(
			System.Threading.CancellationToken ct)
		{
			return (_announcementDetailView.
				AwaitReturn(ct));
		}

		public Task<string> AwaitPageGroupKey(
			System.Threading.CancellationToken ct)
		{
			return (_announcementDetailView.
				AwaitPageGroupKey(ct));
		}

		/// <summary>
		/// The view model is fully loaded and its images preloaded before it is assigned. This
		/// means the view binds only to ready data.
		/// </summary>
		private IEnumerator LoadIterator(AnnouncementDetailViewModel vm, System.Threading.CancellationToken ct)
		{
			yield return vm.LoadAsync(ct);
			if (vm.DocumentItemImageIds.Any())
			{
				yield return _announcementDetailView.PreloadBannerTexturesAsync(WWWBannerTextureType.DocumentItem, vm.DocumentItemImageIds);
			}
			_announcementDetailView.DataContext = vm;
		}

		private IEnumerator PreviousIterator(InventoryIndexedItemHolder<AnnouncementDetailViewModel> indexedHolder, System.Threading.CancellationToken ct)
		{
			// After moving, SelectedOutlineId is updated so the group model tracks the
			// announcement now shown.
			indexedHolder.MovePrevious();
			_data.SelectedOutlineId = indexedHolder.Item.Id.AsInt();
			yield return LoadIterator(indexedHolder.Item, ct);
		}

		private IEnumerator NextIterator(InventoryIndexedItemHolder<AnnouncementDetailViewModel> indexedHolder, System.Threading.CancellationToken ct)
		{
			indexedHolder.MoveNext();
			_data.SelectedOutlineId = indexedHolder.Item.Id.AsInt();
			yield return LoadIterator(indexedHolder.Item, ct);
		}

		public Task<ChargeCoinShopGroupModel.Mode> AwaitChargeCoinShopForUnlockValiants(System.Threading.CancellationToken ct)
		{
			return _announcementDetailView.AwaitChargeCoinShopForUnlockValiants(ct);
		}

		public Task<Belsavio.Common.DocumentItemShowRankingEventDetailButtonContentModel> AwaitShowRankingEventDetailButton(System.Threading.CancellationToken ct)
		{
			return _announcementDetailView.AwaitShowRankingEventDetailButton(ct);
		}
	}
}
