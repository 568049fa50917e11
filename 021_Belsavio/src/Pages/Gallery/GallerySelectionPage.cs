/*
 * Shows a thumbnail grid for one gallery category and waits for the player to pick an entry.
 * Initialization waits for ViewModel.LoadAsync before the page appears. A click completes a
 * one-shot task source only when the view model reports a smithy; otherwise it shows a warning
 * dialog. The scroll position is restored from ViewModel.ViewPosition whenever content is set, and
 * saved back on Dispose, so returning to the page keeps the player's place.
 */
#pragma warning disable 108  // 'new' keyword not required

using System;
using System.Collections;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using Belsavio.Common;
using Belsavio.Common.Thumbnail;
using Belsavio.Dialog;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using TaskNavigation;
using TaskNavigation.Behaviours;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ComponentModel = WelneLio.ComponentModel;

namespace Belsavio.Pages.Gallery
{
	[WelneLio.DataContextType(typeof(Belsavio.Pages.Gallery.GallerySelectionPageModel))]
	public partial class GallerySelectionPage : PageViewBase<MainScene>, IDisposable, Belsavio.Dialog.IDialogUser
	{
		#pragma warning disable 649
		[SerializeField] private Text _titleText;
		[SerializeField] private CommonButton _infoButton;
		[SerializeField] private VirtualizingGridListView _contentListView;
		[SerializeField] private CommonButton _returnButton;
		[SerializeField] private ScrollRectManager _scrollManager;
		#pragma warning restore 649

		/// <summary>
		/// Created once per page; TrySetResult keeps only the first accepted click, so
		/// AwaitItemClick keeps returning that item.
		/// </summary>
		private TaskCompletionSource<Common.Thumbnail.GalleryThumbnailContentModel> _itemClickTcs =
			new TaskCompletionSource<Common.Thumbnail.GalleryThumbnailContentModel>();



		public GallerySelectionPageModel ViewModel => (GallerySelectionPageModel)
			((AsyncFrameworkElement)this).DataContext;

		private void OnStart()
		{
			DataContextChanged
				.Subscribe(dc =>
				{
					if (ViewModel == null) return;

					this.SetBindingThis(ViewModel);
					SetContentModels(ViewModel?.ContentModels);
					SetTitleText(ViewModel?.TitleText);
				});


			SourcePropertyChangedEvent
				.Subscribe(value =>
				{
					switch (value.EventArgs.PropertyName)
					{
						case nameof(ViewModel.ContentModels):
							SetContentModels(ViewModel?.ContentModels);
							break;

						case nameof(ViewModel.TitleText):
							SetTitleText(ViewModel?.TitleText);
							break;

						// Position changes need no redraw; the view reads ViewPosition only when
						// content is set.
						case nameof(ViewModel.ViewPosition):
							break;
					}

				});

			if (ViewModel != null)
			{
				this.SetBindingThis(ViewModel);
				SetContentModels(ViewModel?.ContentModels);
				SetTitleText(ViewModel?.TitleText);
			}
		}

		protected override IEnumerator InitializeIterator(CancellationToken ct)
		{
			// ContentModels and the counts used by the info dialog come from this load, so the
			// page waits for it.
			yield return ViewModel.LoadAsync();
		}


		protected override void StartInternal()
		{
			this.OnStart();
			_returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
		}


		private void SetBindingThis(GallerySelectionPageModel value)
		{
			// Unlike the info button, this subscription is added to Disposables rather than
			// DataContextDisposables.
			Disposables.Add(_contentListView.ItemClicked.Subscribe(e =>
			{
				var item = (Common.Thumbnail.GalleryThumbnailContentModel)e.EventArgs.Item;
				// Without a smithy the task stays incomplete, so the awaiting caller keeps waiting
				// while the warning shows.
				if (value.HasSmithy)
				{
					_itemClickTcs.TrySetResult(item);
				}
				else
				{
					this.GetDialogGroup()
						.ShowWarningMessageAsync(ScriptLocalization.TermDefinition.NoBuilding)
						.FireAndForget();
				}
			}));

			DataContextDisposables.Add(_infoButton.Click.Subscribe(() =>
			{
				TaskHelper.StartCoroutine(ShoweGalleryRegistrationCountDialog()).FireAndForget();
			}));
		}


		private IEnumerator ShoweGalleryRegistrationCountDialog()
		{
			var model = new GallerySummaryDialogModel
			{
				Count = ViewModel.CreatedCount,
				Total = ViewModel.Total,
				Title = ScriptLocalization.TermDefinition.GalleryTermNameEquipment,
				Text = ScriptLocalization.TermDefinition.TutourialDialog3_5,
			};

			yield return this.ShowDialogAsync(model);
		}

		private void SetTitleText(string value)
		{
			_titleText.text = value;
		}


		private void SetContentModels(Common.Thumbnail.GalleryThumbnailContentModel[] value)
		{
			_contentListView.DataContext = value;
			// Reapplies the saved scroll position every time the grid's content is replaced.
			_scrollManager.SetVerticalNormalizedPosition(ViewModel.ViewPosition);
		}


		public Task<Common.Thumbnail.GalleryThumbnailContentModel> AwaitItemClick(CancellationToken ct)
		{
			// Each call returns the same task source, so once it has completed, later calls get
			// the finished result at once.
			ct.Register(_itemClickTcs);
			return _itemClickTcs.Task;
		}



		public Task AwaitReturn(CancellationToken ct)
		{
			return _returnButton.Click.ToFirstTask(ct);
		}



		public void Dispose()
		{
			// Saves the scroll position into the view model so the next visit can restore it;
			// ViewModel must still be set when this runs.
			ViewModel.ViewPosition = _scrollManager.VerticalNormalizedPosition;
		}

	}
}
