/*
 * Shows the detail of one gallery item: a title and a content control bound to the view model's
 * content model, plus previous and next buttons that step through items. When it starts, the page
 * binds to any view model already set, and binds again whenever the data context changes. Later
 * changes to Title or ContentModel redraw only that part. Initialization preloads the current
 * content's assets before the page appears, and each step preloads the neighbouring item before
 * the view model's index moves. Callers await the return button, or the material-selection task
 * shared with the view model.
 */
#pragma warning disable 108  // 'new' keyword not required

using System;
using System.Collections;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using TaskNavigation;
using TaskNavigation.Behaviours;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ComponentModel = WelneLio.ComponentModel;


namespace Belsavio.Pages.Gallery
{
	[WelneLio.DataContextType(typeof(Belsavio.Pages.Gallery.GalleryDetailPageModel))]
	public partial class GalleryDetailPage : PageViewBase<MainScene>, IAssetConsumer
	{
		#pragma warning disable 649
		[SerializeField] private Text _titleText;
		[SerializeField] private ScrollRectManager _scrollRectManager;
		[SerializeField] private ContentControl _detailContent;
		[SerializeField] private CommonButton _prevButton;
		[SerializeField] private CommonButton _nextButton;
		[SerializeField] private CommonButton _returnButton;
		#pragma warning restore 649

		/// <summary>
		/// Copied from the view model in SetBindingThis, so AwaitSelectMaterial needs a bound view
		/// model first.
		/// </summary>
		private TaskCompletionSource<int> _selectMaterialTcs;

		public GalleryDetailPageModel ViewModel => (GalleryDetailPageModel)
			((AsyncFrameworkElement)this).DataContext;

		private void OnStart()
		{
			DataContextChanged
				.Subscribe(dc =>
				{
					// The handler ignores a cleared data context, so the previous title and
					// content stay on screen.
					if (ViewModel == null) return;

					this.SetBindingThis(ViewModel);
					this.SetTitle(ViewModel?.Title);
					this.SetContentModel(ViewModel?.ContentModel);
				});


			SourcePropertyChangedEvent
				.Subscribe(value =>
				{
					switch (value.EventArgs.PropertyName)
					{
						case nameof(ViewModel.Title):
							this.SetTitle(ViewModel?.Title);
							break;

						case nameof(ViewModel.ContentModel):
							this.SetContentModel(ViewModel?.ContentModel);
							break;

						// Index changes are matched but need no work here, because moving also
						// raises ContentModel, which redraws the content.
						case nameof(ViewModel.IndexedGalleryItem):
							break;
					}
				});

			// Covers a data context that was assigned before the subscriptions above existed.
			if (ViewModel != null)
			{
				this.SetBindingThis(ViewModel);
				this.SetTitle(ViewModel?.Title);
				this.SetContentModel(ViewModel?.ContentModel);
			}
		}


		protected override IEnumerator InitializeIterator(CancellationToken ct)
		{
			// Holds the page back until the current content's assets are loaded, so ViewModel must
			// already be set at this point.
			yield return ViewModel.ContentModel.PreloadAsync(this);

		}


		protected override void StartInternal()
		{
			this.OnStart();
		}



		protected override void OnInitialized(CancellationToken ct)
		{
			base.OnInitialized(ct);

			_returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back;

			// Both buttons stay hidden until SetBindingThis shows them according to
			// AllowMoveGalleryItemIndex.
			_prevButton.gameObject.SetActive(false);
			_nextButton.gameObject.SetActive(false);
		}


		private void SetBindingThis(GalleryDetailPageModel value)
		{
			_selectMaterialTcs = value.SelectMaterialTcs;


			DataContextDisposables.Add(_prevButton.Click.Subscribe(_ =>
			{
				TaskHelper.StartCoroutine(PreviousIterator(value)).FireAndForget();
			}));

			DataContextDisposables.Add(_nextButton.Click.Subscribe(_ =>
			{
				TaskHelper.StartCoroutine(NextIterator(value)).FireAndForget();
			}));

			var movable = ViewModel.AllowMoveGalleryItemIndex;
			_prevButton.gameObject.SetActive(movable);
			_nextButton.gameObject.SetActive(movable);
		}


		private IEnumerator PreviousIterator(GalleryDetailPageModel value)
		{
			// The neighbour's assets load before the move, so the content swap triggered by
			// MovePrevious finds them ready.
			yield return value.IndexedGalleryItem.PreviousItem.PreloadAsync(this);
			value.MovePrevious();
		}


		private IEnumerator NextIterator(GalleryDetailPageModel value)
		{
			yield return value.IndexedGalleryItem.NextItem.PreloadAsync(this);
			value.MoveNext();
		}


		private void SetTitle(string value)
		{
			_titleText.text = value;
		}


		private void SetContentModel(IGalleryDetailContentModel value)
		{
			_detailContent.DataContext = value;
			// Passes null rather than a saved position, unlike the selection page, because a new
			// item's content has no stored scroll state.
			_scrollRectManager.SetVerticalNormalizedPosition(null);
		}



		public Task AwaitReturn(CancellationToken ct)
		{
			return _returnButton.Click.ToFirstTask(ct);
		}


		public Task<int> AwaitSelectMaterial(CancellationToken ct)
		{
			// Each call returns the same task source, so once it has completed, later calls get
			// the finished result at once.
			ct.Register(_selectMaterialTcs);
			return _selectMaterialTcs.Task;
		}
	}
}
