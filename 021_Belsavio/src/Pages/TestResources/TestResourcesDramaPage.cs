/*
 * Shows the test dramas in a virtualizing grid and plays the clicked one. A click saves the list's
 * scroll offset to PlayerPrefs, plays every drama of the chosen master one after another through
 * the DramaManager from the data bag, then stops the BGM. Each time a view model is bound, the
 * saved offset is loaded back, so the list opens where it was left. AwaitReturn gives the
 * navigator a task that ends on the first press of the return button.
 */
using WelneLio.UI.Controls;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Belsavio.ResourceModel;
using Belsavio.Common;
using Belsavio.DataModels;
using Belsavio.Dialog;
using WelneLio;
using WelneLio.Audio;
using TaskNavigation;
using TaskNavigation.Behaviours;
using TaskNavigation.Navigatables;
using GeneratedCommon.Tasks;
using Belsavio.Controls;
using System.Threading.Tasks;
using System.Threading;
using System;

namespace Belsavio.Pages.TestResources
{
	[DataContextType(typeof(TestResourcesDramaPageModel))]
	public class TestResourcesDramaPage : PageViewBase<MainScene>, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer, IDialogUser
	{
		[SerializeField]
		private VirtualizingGridListView _dramaListView;

		[SerializeField]
		private CommonButton _returnButton;

		/// <summary>
		/// Key used to save and load the scroll offset in PlayerPrefs.
		/// </summary>
		const string BackupScrollPosition = "BackupScrollPositon";

		Type IDataContextType.DataContextType { get { return typeof(TestResourcesDramaPageModel); } }
		
		public TestResourcesDramaPageModel ViewModel
		{
			get { return (TestResourcesDramaPageModel)DataContext; }
		}

		private void OnStart()
		{
			// Binds again whenever the data context is replaced. The check after this handles a
			// context that was already set before start.
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null)
				{
					return;
				}

				SetBindingThis(ViewModel);
				SetDramas(ViewModel?.Dramas);
			});

			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
				SetDramas(ViewModel?.Dramas);
			}
		}

		protected override void StartInternal()
		{
			OnStart();
		}

		void SetBindingThis(TestResourcesDramaPageModel value)
		{
			//ドラマのボタンをタッチしたらドラマを再生する
			DataContextDisposables.Add(_dramaListView.ItemClicked.Subscribe(
			t =>
			{
				// Items in the list are TestResourcesDramaContentModel, and their Master holds the
				// dramas. BGM is stopped once the playback task completes.
				ShowDramaAsync(((TestResourcesDramaContentModel)t.EventArgs.Item).Master).Then(_ =>
				{
					this.Stop(AudioCategories.Bgm);
				}).FireAndForget();
			}));
			// Loading here, after the click handler is in place, restores the offset saved by
			// SaveScrollPosition before the last drama started.
			LoadScrollPosition();
		}

		//表示するドラマデータ
		void SetDramas(IEnumerable<TestResourcesDramaContentModel> value)
		{
			// The list view gets its own array taken from the sequence at the time of the call.
			_dramaListView.DataContext = value.ToArray();
		}

		Task ShowDramaAsync(DramaMaster dramaMaster)
		{
			SaveScrollPosition();
			// The navigation token is passed to every PlayDramaAsync call made for this master.
			var ct = this.GetNavigationToken();
			return ShowDramaIterator(dramaMaster, ct).StartCoroutine();
		}
		
		IEnumerator ShowDramaIterator(DramaMaster dramaMaster, CancellationToken ct)
		{
			var dramaManager = this.GetDataBagValue<DramaManager>();
			foreach (var d in dramaMaster.Dramas)
			{
				// Each task is yielded in turn, so the dramas play in the order of
				// dramaMaster.Dramas and the next one starts only after the current one.
				yield return dramaManager.PlayDramaAsync(d, ct);
			}
		}
		
		//スクロールバーの位置を記録する
		void SaveScrollPosition()
		{
			float posY = _dramaListView.ItemsContainer.GetComponent<RectTransform>().anchoredPosition.y; ;
			// The items container's anchored y is the scroll offset, so this is the value that
			// LoadScrollPosition writes back.
			PlayerPrefs.SetFloat(BackupScrollPosition, posY);
		}
		
		//スクロールバーの位置をロードする
		void LoadScrollPosition()
		{
			// GetFloat returns 0 for a missing key, so on first use the list starts at y = 0. X is
			// always reset to 0.
			float posY = PlayerPrefs.GetFloat(BackupScrollPosition);
			_dramaListView.ItemsContainer.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, posY);
		}
		
		public Task AwaitReturn(CancellationToken ct)
		{
			return _returnButton.Click.ToFirstTask(ct);
		}
	}
}
