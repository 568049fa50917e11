/*
 * Runs the loading screen shown while startup assets preload. It shows progress, and it cycles
 * background tips or actor pages until the view is destroyed. A view model, whether present at
 * start or arriving later through DataContextChanged, binds progress to the slider and text and
 * starts a coroutine. That coroutine steps through the image tips and fades backgrounds when the
 * image changes. The actor mode fills a snapping list, and each page change plays a voice, shows
 * text and arms a timer that advances to the next page. A page change cancels the previous timer.
 */
namespace Belsavio.Pages.Startup
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Belsavio.DataModels;
    using Belsavio.Pages.Main;
    using Belsavio.ResourceModel;
    using GeneratedCommon.Tasks;
    using WelneLio;
    using WelneLio.Common;
    using WelneLio.Timeline;
    using WelneLio.UI.Controls;
    using UniRx;
    using UnityEngine;
    using UnityEngine.UI;

    [DataContextType(typeof(StartupPreloadViewModel))]
    public class StartupPreloadView : CommonView, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer
    {
        /// <summary>
        /// Seconds an image tip stays on screen when its Duration is null.
        /// </summary>
        private const float DefaultBackgroundDuration = 8f;
        /// <summary>
        /// Seconds an actor page stays before auto-advancing when its Duration is null.
        /// </summary>
        private const float DefaultActorDuration = 5f;

        [SerializeField]
        private CanvasGroup _pageCanvasGroup;
        [SerializeField]
        private CanvasGroup _backgroundCanvasGroup;
        [SerializeField]
        private RawImage _backgroundRawImage;
        [SerializeField]
        private GameObject _actorGroup;
        [SerializeField]
        private ScrollRectSnap _scrollRectSnap;
        [SerializeField]
        private ListView _actorListView;
        [SerializeField]
        private ItemsControl _toggleItemsControl;
        [SerializeField]
        private CanvasGroup _windowCanvasGroup;
        [SerializeField]
        private Text _nameText;
        [SerializeField]
        private Text _descriptionText;
        [SerializeField]
        private Slider _progressSlider;
        [SerializeField]
        private Text _progressText;
        [SerializeField]
        private Text _noticeText;

        /// <summary>
        /// Index into the image tips that the background loop shows next. As a field it keeps its
        /// place between iterations and wraps to 0 after the last tip.
        /// </summary>
        private int _backgroundIndex;

        /// <summary>
        /// Source for the pending auto-advance timer of the actor pages. It is replaced on each
        /// page change, so only the newest page's timer can call NextPage.
        /// </summary>
        private CancellationTokenSource _cts;

        Type IDataContextType.DataContextType => typeof(StartupPreloadViewModel);

        /// <summary>
        /// Null when no data context is set. A data context of another type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public StartupPreloadViewModel ViewModel => (StartupPreloadViewModel) this.DataContext;

        private void OnStart()
        {
            // Subscribes first and binds directly afterwards. This covers a view model that is
            // already present at start as well as one assigned later.
            this.DataContextChanged
                .Subscribe(dc =>
                {
                    // A cleared data context is ignored, so only a real view model starts the
                    // loop.
                    if (this.ViewModel == null)
                        return;

                    this.SetBindingThis(this.ViewModel);
                    this.SetProgress(this.ViewModel?.Progress);
                });

            // Only Progress changes redraw anything; the other listed names match and do nothing.
            this.SourcePropertyChangedEvent
                .Subscribe(value =>
                {
                    switch (value.EventArgs.PropertyName)
                    {
                        case nameof(StartupPreloadViewModel.Progress):
                            this.SetProgress(this.ViewModel?.Progress);
                            break;

                        case "IsFirst":
                            break;

                        case nameof(StartupPreloadViewModel.Tips):
                            break;

                        case nameof(StartupPreloadViewModel.BackgroundImageId):
                            break;
                    }
                });

            if (this.ViewModel != null)
            {
                this.SetBindingThis(this.ViewModel);
                this.SetProgress(this.ViewModel?.Progress);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            // Both groups start invisible; the loops fade them in once their content is ready.
            this._backgroundCanvasGroup.alpha = 0f;
            this._windowCanvasGroup.alpha = 0f;

            this.OnStart();

            this._noticeText.text = I2.Loc.ScriptLocalization.TermDefinition_StartupPreloadView.ThisMightTakeSomeTimeDependingOnNetworkConditionPleasePlayAtPlaceWhereNetworkConditionIsGood;

            // On destruction, any voice still playing fades out over 0.2 seconds.
            this.CancelOnDestroy.Register(() => this.FadeOutVoice(0.2f));
        }

        private void SetBindingThis(StartupPreloadViewModel value)
        {
            this.StartBackgroundLoop(value);
        }

        private void StartBackgroundLoop(StartupPreloadViewModel value)
        {
            // Image mode hides the actor pager.
            this._actorGroup.SetActive(false);

            // Only image tips drive this loop. With none, no coroutine starts and the background
            // stays at alpha 0.
            var images = value.Tips.OfType<LoadingTipsMasterImage>().ToArray();
            if (images.Any())
            {
                this.StartCoroutine(this.BackgroundLoopIterator(images));
            }
        }

        private IEnumerator BackgroundLoopIterator(LoadingTipsMasterImage[] images)
        {
            // The tip window fades in once, at the start, without waiting.
            this._windowCanvasGroup.FadeAsync(1f, 0.5f).FireAndForget();

            LoadingTipsMasterImage currentItem = null;
            while (!this.CancelOnDestroy.IsCancellationRequested)
            {
                var newItem = images[this._backgroundIndex];

                // Fades out only when switching to a different image, never on the first pass.
                // Consecutive tips that share an ImageId keep the picture without flicker.
                if (currentItem != null && currentItem.ImageId != newItem.ImageId)
                {
                    yield return this._backgroundCanvasGroup.FadeAsync(0f, 0.5f, this.CancelOnDestroy);
                }

                // Loads and fades in on the first pass or after an image change; otherwise only
                // the text changes.
                if (currentItem == null || currentItem.ImageId != newItem.ImageId)
                {
                    yield return this.SetBackgroundAsync(newItem.ImageId);
                    yield return this._backgroundCanvasGroup.FadeAsync(1f, 0.5f, this.CancelOnDestroy);
                }

                currentItem = newItem;
                this.SetText(currentItem.Name, currentItem.Description);

                // Increment BackgroundIndex
                this._backgroundIndex++;
                // With three images the index runs 0, 1, 2, 0, …
                if (this._backgroundIndex >= images.Length)
                    this._backgroundIndex = 0;

                double duration = currentItem.Duration ?? DefaultBackgroundDuration;
                // Waits the tip's duration, cut short when the view is destroyed.
                yield return TaskHelper.Delay((float) duration, this, this.CancelOnDestroy);
            }
        }

        /// <summary>
        /// Actor mode. The background from BackgroundImageId fades in once loaded, and the window
        /// fades in. If there are tips, the method fills the list, makes one page indicator per
        /// tip, selects page 0 and follows snap index changes. It keeps the subscription in
        /// DataContextDisposables.
        /// </summary>
        private void StartActorLoop(StartupPreloadViewModel value)
        {
            this.SetBackgroundAsync(value.BackgroundImageId)
                .Fire(_ =>
                {
                    this._backgroundCanvasGroup.FadeAsync(1f, 0.2f).FireAndForget();
                });

            // Show window
            this._windowCanvasGroup.FadeAsync(1f, 0.2f).FireAndForget();

            // Set Actor and PageIndicator
            var actors = value.Tips;
            if (!actors.Any())
                return;

            this._actorGroup.SetActive(true);

            this._actorListView.DataContext = actors;

            var pageIndicators = new List<PageIndicatorModel>();
            pageIndicators.AddRange(actors.Select(x => new PageIndicatorModel()));
            this._toggleItemsControl.DataContext = pageIndicators;

            // Last valid page index; for example, 4 tips give 3.
            var maxIndex = actors.Count() - 1;

            this.OnChangePageIndex(pageIndicators, 0, maxIndex);
            this.DataContextDisposables.Add(this._scrollRectSnap.IndexChanged.Subscribe(r => this.OnChangePageIndex(pageIndicators, r, maxIndex)));
        }

        /// <summary>
        /// Moves the snap one page forward and wraps. With maxIndex 3, page 3 goes to 0 and page 1
        /// goes to 2.
        /// </summary>
        private void NextPage(int maxIndex)
        {
            var currentIndex = this._scrollRectSnap.CurrentIndex;
            var index = currentIndex + 1;
            if (currentIndex == maxIndex)
            {
                index = 0;
            }

            this._scrollRectSnap.UpdatePositionAsync(index, this.CancelOnDestroy).FireAndForget();
        }

        private void OnChangePageIndex(IEnumerable<PageIndicatorModel> pageIndicators, int currentPageIndex, int maxIndex)
        {
            // Marks exactly one indicator as selected, the one at currentPageIndex.
            foreach (var item in pageIndicators.Select((value, index) => new { value, index }))
            {
                item.value.IsSelected = (item.index == currentPageIndex);
            }

            // Expects ItemsSource to be a LoadingTipsMaster array whose entry at this page is a
            // LoadingTipsMasterDramaActor; other types make the casts throw.
            var actors = (LoadingTipsMaster[]) this._actorListView.ItemsSource;
            var currentActor = (LoadingTipsMasterDramaActor) actors[currentPageIndex];

            string voiceName = currentActor.VoiceName;
            // Actors without a voice name just show their text.
            if (!string.IsNullOrEmpty(voiceName))
            {
                this.PlayVoice(voiceName);
            }

            this.SetText(currentActor.Name, currentActor.Description);

            // Next Page
            this._cts?.Cancel();
            // Takes a fresh source from CancelOnDestroy for this page's timer.
            this._cts = this.CancelOnDestroy.ToCancellationTokenSourceOneWay();

            double duration = currentActor.Duration ?? DefaultActorDuration;
            TaskHelper.Delay((float) duration, this, this._cts.Token)
                .OnSuccess(() =>
                {
                    this.NextPage(maxIndex);
                })
                .FireAndForget();
        }

        private void SetProgress(Fraction<int> value)
        {
            // Ratio of Top to Bottom; for example, 30/120 gives 0.25 on the slider.
            float progress = (float) value.Top / (float) value.Bottom;
            this._progressSlider.value = progress;

            // For example, 0.25 becomes "25.00/100%".
            this._progressText.text = string.Format("{0:0.00}/{1}%", progress * 100, 100);
        }

        private Task SetBackgroundAsync(int imageId)
        {
            return this._backgroundRawImage.SetStartupPreloadBackgroundAsync(this.GetAssetManager(), imageId);
        }

        private void SetText(string name, string description)
        {
            // The name is wrapped in corner brackets.
            this._nameText.text = $"【{name}】";
            this._descriptionText.text = description;
        }

        /// <summary>
        /// Fades the whole page to transparent over one second under the caller's token.
        /// </summary>
        public Task FadeOutAsync(CancellationToken ct)
        {
            return this._pageCanvasGroup.FadeAsync(0f, 1f, ct);
        }
    }
}
