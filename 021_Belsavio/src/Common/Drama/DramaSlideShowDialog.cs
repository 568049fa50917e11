/*
 * Pages through a drama slideshow in a dialog. SetSlideshow turns the model's Slideshow into a
 * title, one list item per image and one page indicator per image. It then wires the snap
 * scroller's index changes and the prev/next buttons to OnChangePageIndex and
 * OnPageChangeButtonClicked. OnChangePageIndex keeps the indicators, the page counter and the
 * arrows in step with the current page. The close button stays hidden until the last page has been
 * shown; from then on the dialog also allows external closing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.Pages.Main;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.ResourceModel;
using TaskNavigation.Navigatables.Dialogs;
using SystemAsync;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Common.Drama
{
    [DataContextType(typeof(DramaSlideShowDialogModel))]
    public class DramaSlideShowDialog : DialogBase, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer
    {
        [SerializeField]
        private Text _titleText;

        [SerializeField]
        private ScrollRectSnap _scrollRectSnap;

        [SerializeField]
        private ListView _listView;

        [SerializeField]
        private ItemsControl _togglesControl;

        [SerializeField]
        private CommonButton _prevButton;

        [SerializeField]
        private CommonButton _nextButton;

        [SerializeField]
        private Text _pagingText;

        [SerializeField]
        private CommonButton _closeButton;

        #region Properties

        Type IDataContextType.DataContextType
        {
            get { return typeof (DramaSlideShowDialogModel); }
        }

        public DramaSlideShowDialogModel ViewModel
        {
            // NOTE: 型による分離を避けるためにキャストする
            get { return (DramaSlideShowDialogModel) DataContext; }
        }

        #endregion // Properties

        #region Methods

        #region Start

        /// <summary>
        /// Runs once from StartInternal. The subscriptions follow later model swaps and Slideshow
        /// changes, and the final block applies a model that is already set when Start runs.
        /// </summary>
        private void OnStart()
        {
			// データコンテキストが変更された時
			DataContextChanged
				.Subscribe(dc =>
			{
				if (ViewModel == null) return;
				SetSlideshow(ViewModel == null ? null : ViewModel.Slideshow);
			});

			// 関連プロパティが変更された時
			SourcePropertyChangedEvent
				.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
					case "Slideshow":
					    SetSlideshow(ViewModel == null ? null : ViewModel.Slideshow);
						break;
				}
			});

			// 管理コードから設定された場合
			if (ViewModel != null)
			{
				SetSlideshow(ViewModel == null ? null : ViewModel.Slideshow);
			}
        }

        protected override void StartInternal()
        {
            OnStart();

            // The close button gets its localized label and its handler here but starts hidden;
            // OnChangePageIndex reveals it on the last page.
            _closeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Close;
            _closeButton.Click.Subscribe(() =>
            {
                // Any playing voice is stopped before the dialog closes.
                this.StopVoice();
                Close();
            });
            _closeButton.gameObject.SetActive(false);
        }

        #endregion

        private void SetSlideshow(DramaActionSlideshow value)
        {
            // value must not be null, since its Title and ImageNames are read directly.
            _titleText.text = value.Title;

            var models = new List<DramaSlideShowContentModel>();
            for (int i = 0, count = value.ImageNames.Length; i < count; i++)
            {
                models.Add(new DramaSlideShowContentModel(value.ImageNames[i]));
            }

            // The list and the indicator row get collections of equal length, so list page i
            // matches indicator i.
            _listView.DataContext = models;

            var pageIndicators = new List<PageIndicatorModel>();
            pageIndicators.AddRange(models.Select(x => new PageIndicatorModel()));

            _togglesControl.DataContext = pageIndicators;

            // The last page index: three images give 2, and one image gives 0.
            var maxIndex = models.Count() - 1;
            // Page 0 is shown at once. With a single image this is already the last page, so the
            // close button appears immediately.
            OnChangePageIndex(pageIndicators, 0, maxIndex);

            // All three subscriptions go into DataContextDisposables, so they are released with
            // the data context's other disposables.
            DataContextDisposables.Add(_scrollRectSnap.IndexChanged.Subscribe(r => OnChangePageIndex(pageIndicators, r, maxIndex)));
            DataContextDisposables.Add(_nextButton.Click.Subscribe(_ => OnPageChangeButtonClicked(_scrollRectSnap, 1, maxIndex)));
            DataContextDisposables.Add(_prevButton.Click.Subscribe(_ => OnPageChangeButtonClicked(_scrollRectSnap, -1, maxIndex)));
        }

        /// <summary>
        /// Moves by addiveIndex and clamps the result to 0..max. For example, from page 2 with max
        /// 2, Next gives 3, which is clamped back to 2. The scroll task runs with NavigationToken
        /// and is not awaited.
        /// </summary>
        private void OnPageChangeButtonClicked(ScrollRectSnap snap, int addiveIndex, int max)
        {
            var index = snap.CurrentIndex + addiveIndex;
            index = Mathf.Clamp(index, 0, max);
            snap.UpdatePositionAsync(index, NavigationToken, 0.4f, false).FireAndForget();
        }

        private void OnChangePageIndex(IEnumerable<PageIndicatorModel> pageIndicators, int currentPageIndex, int max)
        {
            // When currentPageIndex is in 0..max, exactly one indicator ends up selected and all
            // others are cleared.
            for (int i = 0; i < pageIndicators.Count(); i++)
            {
                pageIndicators.ElementAt(i).IsSelected = (i == currentPageIndex);
            }

            // The counter is one-based: index 1 with max 2 reads "2/3".
            _pagingText.text = $"{currentPageIndex + 1}/{max + 1}";
            // Prev hides on the first page and Next on the last; with a single page both are
            // hidden.
            _prevButton.gameObject.SetActive(currentPageIndex != 0);
            _nextButton.gameObject.SetActive(currentPageIndex != max);

            // Nothing here hides the close button again. Once the last page has been shown, the
            // button stays visible and external closing stays allowed, even after paging back.
            if (currentPageIndex == pageIndicators.Count() - 1)
            {
                _closeButton.gameObject.SetActive(true);
                CanCloseExternally = true;
            }
        }

        #endregion // Methods
    }
}
