/*
 * Runs a paged banner carousel that snaps between pages. SetBannerContentModels binds the banners
 * and builds one page indicator per banner. It subscribes to snap index changes and to both paging
 * buttons, and returns a single disposable for all of these. Every page change goes through
 * OnChangePageIndex, which updates the indicators and arrows. When there is more than one page, it
 * also restarts one shared timer that moves to the next banner after the current banner's
 * DurationSeconds. NextPage and the arrows only ask ScrollRectSnap to animate, and the
 * IndexChanged that follows calls OnChangePageIndex again, which keeps the rotation going.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Pages.Announcement;
using Belsavio.Pages.Main;
using UnityEngine;
using UniRx.Triggers;
using UnityEngine.UI;
using System.Reactive.Disposables;
using Belsavio.ResourceModel;
using System.Threading;

namespace Belsavio
{
    public class AnnouncementBannerListView : MonoBehaviour
    {
        /// <summary>
        /// Animation length in seconds, used for both automatic rotation and arrow-button paging.
        /// </summary>
        const float RotateDurationSeconds = 0.6f;
        [SerializeField]
        private ScrollRectSnap _scrollRectSnap;
        [SerializeField]
        private Selector _contentListView;
        [SerializeField]
        private GridLayoutGroup _layoutGroup;
        [SerializeField]
        private ItemsControl _toggleItemsControl;
        [SerializeField]
        private CanvasGroup _pagingLeftCanvasGroup;
        [SerializeField]
        private CommonButton _pagingLeftButton;
        [SerializeField]
        private CanvasGroup _pagingRightCanvasGroup;
        [SerializeField]
        private CommonButton _pagingRightButton;

        /// <summary>
        /// Cancels the pending auto-advance delay; it is replaced on every page change, so at most
        /// one advance is waiting.
        /// </summary>
        private CancellationTokenSource _rotationBannerCts;

        public IObservable<ItemEventPattern> ItemClicked
        {
            get
            {
                return _contentListView.ItemClicked;
            }
        }

        public object DataContext
        {
            get
            {
                return _contentListView.DataContext;
            }
            set
            {
                _contentListView.DataContext = value;
            }
        }

        /// <summary>
        /// Sizes each grid cell to the snap viewport's rect so that one banner fills exactly one
        /// page.
        /// </summary>
        public void SetLayout()
        {
            var nextCellSize = _scrollRectSnap.GetComponent<RectTransform>().rect.size;
            _layoutGroup.cellSize = nextCellSize;
        }

        public IDisposable SetBannerContentModels(AnnouncementBannerContentModel[] value, CancellationToken navigationToken)
        {
            _contentListView.DataContext = value;

            // The list DataContext is assigned above, so a null or empty array still clears the
            // banners, while the indicators and subscriptions are left as they were.
            if (!value.EmptyIfNull().Any())
            {
                return Disposable.Empty;
            }

            var pageIndicators = new List<PageIndicatorModel>();
            pageIndicators.AddRange(value.Select(x => new PageIndicatorModel()));
            _toggleItemsControl.DataContext = pageIndicators;


            // Last valid page: 3 banners give 2, and a single banner gives 0, which hides both
            // arrows and turns off rotation.
            var maxPageIndex = pageIndicators.Count - 1;

            var self = new CompositeDisposable();

            // Page 0 is applied at once only when the object is active in the hierarchy; otherwise
            // the list's first dimensions change applies it once, and the flag ignores later
            // resizes.
            if (this.gameObject.activeInHierarchy)
            {
                OnChangePageIndex(pageIndicators, value, 0, maxPageIndex, navigationToken);
            }
            else
            {
                var isFirstLayoutHandled = false;
                self.Add(_contentListView.OnRectTransformDimensionsChangeAsObservable().Subscribe(_ =>
                {
                    if (isFirstLayoutHandled)
                    {
                        return;
                    }
                    isFirstLayoutHandled = true;
                    OnChangePageIndex(pageIndicators, value, 0, maxPageIndex, navigationToken);
                }));
            }

            self.Add(_scrollRectSnap.IndexChanged.Subscribe(r =>
            {
                OnChangePageIndex(pageIndicators, value, r, maxPageIndex, navigationToken);
            }));

            self.Add(_pagingLeftButton.Click.Subscribe(_ =>
            {
                OnPageChangeButtonClicked(-1, maxPageIndex, navigationToken);
            }));

            self.Add(_pagingRightButton.Click.Subscribe(_ =>
            {
                OnPageChangeButtonClicked(1, maxPageIndex, navigationToken);
            }));

            return self;
        }


        private void OnChangePageIndex(IEnumerable<PageIndicatorModel> pageIndicators, IEnumerable<AnnouncementBannerContentModel> contentModels, int currentPageIndex, int maxPageIndex, CancellationToken ct)
        {
            for (var i = 0; i < pageIndicators.Count(); i++)
            {
                pageIndicators.ElementAt(i).IsSelected = (i == currentPageIndex);
            }

            // Arrows are hidden with alpha 0 and made non-interactive rather than deactivated;
            // with 3 pages, index 0 hides the left arrow and index 2 hides the right one.
            var isShowLeftButton = (currentPageIndex != 0);

            _pagingLeftCanvasGroup.alpha = isShowLeftButton ? 1 : 0;
            _pagingLeftCanvasGroup.interactable = isShowLeftButton;

            var isShowRightButton = currentPageIndex != maxPageIndex;

            _pagingRightCanvasGroup.alpha = (isShowRightButton) ? 1 : 0;
            _pagingRightCanvasGroup.interactable = (isShowRightButton);
            
            if(maxPageIndex == 0)
            {
                return;
            }

            // Cancelling the earlier timer restarts the countdown on each page change, so an old
            // pending advance cannot skip past a page chosen by hand.
            if(_rotationBannerCts != null)
            {
                _rotationBannerCts.Cancel();
            }

            var currentContentModel = contentModels.ElementAt(currentPageIndex);
            var intervalSeconds = currentContentModel.DurationSeconds;
            // A new source built from the navigation token; the next page change cancels it, which
            // stops this delay.
            _rotationBannerCts = ct.ToCancellationTokenSourceOneWay();
            TaskHelper.Delay((float)intervalSeconds, this, _rotationBannerCts.Token).OnSuccess(() =>
            {
                NextPage(maxPageIndex, ct);
            }).FireAndForget();
        }

        private void NextPage(int maxIndex ,CancellationToken ct)
        {
            int beforeIndex = _scrollRectSnap.CurrentIndex;
            int nextIdx = beforeIndex + 1;

            // Wraps from the last page back to the first, so with maxIndex 2 the order is 0, 1, 2,
            // 0.
            if (beforeIndex == maxIndex)
            {
                nextIdx = 0;
            }
            _scrollRectSnap.UpdatePositionAsync( nextIdx, ct, AnnouncementBannerListView.RotateDurationSeconds).FireAndForget();
        }

        private void OnPageChangeButtonClicked(int addiveIndex, int max, CancellationToken ct)
        {
            int index = (int)_scrollRectSnap.CurrentIndex + addiveIndex;
            // Clamping means the arrows never wrap: left on page 0, or right on the last page,
            // stays put.
            index = Mathf.Clamp(index, 0, max);
            _scrollRectSnap.UpdatePositionAsync(index, ct, AnnouncementBannerListView.RotateDurationSeconds).FireAndForget();
        }
    }
}
