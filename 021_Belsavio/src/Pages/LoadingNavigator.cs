/*
 * Drives the loading indicator, the footer's interactivity and the page background around page
 * navigation. It does this by reacting to the events of a PageGroupNavigator that the constructor
 * subscribes to. When a page is disposed, the footer is disabled and a fade-out starts. When the
 * next page arrives, the indicator shows and the background texture loads before the fade-in: at
 * once for pages with HasFadeIn, otherwise once the data context is set. The fade-out task is kept
 * in a field so the destroy step can wait on it, and IsPageLoading is true from disposal until the
 * new page reports loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using TaskNavigation;
using TaskNavigation.Behaviours;
using TaskNavigation.GroupNavigation;
using TaskNavigation.Navigatables;
using TaskNavigation.Navigation;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using UniRx;

using GeneratedCommon.Tasks;

using Belsavio.ResourceModel;
using WelneLio;
using SystemAsync;
using Object = UnityEngine.Object;

namespace Belsavio.Pages
{
    class LoadingNavigator
    {
        /// <summary>
        /// Name of the scene object whose Background child is the fallback target when the
        /// background canvas has no active Background child.
        /// </summary>
        private const string PageObjectName = "Page";
        /// <summary>
        /// 注意：페이지 직하에 1개만 존재하여야 한다
        /// </summary>
        private const string BackgroundObjectName = "Background";

        private Canvas _backgroundCanvas;
        private AssetManager _assetManager;
        private LoadingIndicator _loading;
        private Main.Footer _footer;

        /// <summary>
        /// Set in OnPageDisposing; OnPageDestroying returns it while it is still running.
        /// </summary>
        private Task _fadeOutTask;

        public bool IsPageLoading { get; private set; }

        public LoadingNavigator(Canvas backgroundCanvas, AssetManager assetManager, LoadingIndicator loading,
            PageGroupNavigator navigator, Main.Footer footer)
        {
            _backgroundCanvas = backgroundCanvas;
            _assetManager = assetManager;
            _loading = loading;
            _footer = footer;
            Subscribe(navigator);
        }

        private void Subscribe(PageGroupNavigator navigator)
        {
            // These handlers only hide the indicator; they leave the footer and IsPageLoading as
            // they are.
            navigator.Cancel.Subscribe(_ => { _loading.Loading(false); });
            navigator.Error.Subscribe(ex => { _loading.Loading(false); });
            navigator.PageNavigatedFrom.Subscribe(x => OnPageNavigatedFrom(x));
            navigator.PageDataContextChanged.Subscribe(x => OnPageDataContextChanged(x));
            navigator.PageLoaded.Subscribe(x => OnPageLoaded(x));
            navigator.PageDisposing.Subscribe(x => OnPageDisposing(x));
            navigator.PageNavigatingTo.Subscribe(x => OnPageNavigatingTo(x));
            navigator.PageDestroying.Subscribe(x => OnPageDestroying(x));
        }

        Task LoadPageBackgroundAndFadeInAsync(NavigationEventArgs x)
        {
            // The fade-in starts only after the background coroutine has finished, so the new page
            // is revealed with its texture already set.
            return TaskHelper.StartCoroutine(LoadPageBackgroundIterator(x)).ThenWithTask(_ => _loading.FadeAsync(false, IsSpecialFade(x.GroupKey), GetSpecialFadePage(x)));
        }

        IEnumerator LoadPageBackgroundIterator(NavigationEventArgs x)
        {
            var page = (PageViewBase)x.Page;
            var imageId = page.ToPageBackgroundImageName(x.DataContext);
            // An id of 0 ends the coroutine without loading anything, and the fade-in still
            // follows.
            if (imageId == 0)
                yield break;
            // 페이지의 배경 오브젝트를 찾는다
            Transform background = null;
            // An active Background child of the background canvas is preferred; only when there is
            // none is the Background child of the object named Page used.
            background = FindBackgroundObject();
            if (background == null)
                background = GameObject.Find(PageObjectName).transform.FindChild(BackgroundObjectName);
            // A missing object or RawImage ends the coroutine quietly, and the fade-in still runs.
            if (background == null)
                yield break;
            var image = background.GetComponent<RawImage>();
            if (image == null)
                yield break;

            yield return image.SetPageBackgroundTextureAsync(_assetManager, imageId);
        }

        Transform FindBackgroundObject()
        {
            // Children with the right name that are inactive are skipped, and the first active
            // match is returned.
            foreach (Transform child in _backgroundCanvas.transform)
            {
                if (child.name == BackgroundObjectName && child.gameObject.activeSelf)
                    return child;
            }

            return null;
        }

        Task OnPageNavigatedFrom(NavigationEventArgs x)
        {
            _loading.Loading(true, IsSpecialFade(x.GroupKey));

            // This handler and OnPageDataContextChanged test HasFadeIn in opposite ways, so for a
            // given page only one of them starts the background load and fade-in.
            if (((PageViewBase)x.Page).HasFadeIn)
                return LoadPageBackgroundAndFadeInAsync(x);

            return Task.CompletedTask;
        }

        Task OnPageDataContextChanged(NavigationEventArgs x)
        {
            return TaskHelper.StartCoroutine(OnPageDataContextChangedIterator(x));
        }

        IEnumerator OnPageDataContextChangedIterator(NavigationEventArgs x)
        {
            if (!((PageViewBase)x.Page).HasFadeIn)
            {
                var t = LoadPageBackgroundAndFadeInAsync(x);
                yield return t;
            }

            // Reached for both kinds of page, and for pages without HasFadeIn only after their
            // fade-in; hides the indicator and re-enables the footer that OnPageDisposing
            // disabled.
            _loading.Loading(false);
            _footer.SetInteractable(true);
        }

        void OnPageLoaded(NavigationEventArgs x)
        {
            IsPageLoading = false;
        }

        Task OnPageDisposing(NavigationEventArgs x)
        {
            _footer.SetInteractable(false);
            IsPageLoading = true;

            var isSpecialFade = IsSpecialFade(x.GroupKey);
            _fadeOutTask = _loading.FadeAsync(true, isSpecialFade, GetSpecialFadePage(x));

            // For a City/Field switch, disposal does not wait for the fade-out; OnPageDestroying
            // waits on the same task instead.
            if (isSpecialFade)
                return Task.CompletedTask;

            return _fadeOutTask;
        }

        Task OnPageNavigatingTo(NavigationEventArgs x)
        {

            return Task.CompletedTask;
        }

        Task OnPageDestroying(NavigationEventArgs x)
        {
            // A fade-out that is still running is returned so destruction waits for it; a null
            // field or a finished fade gives a completed task.
            if (_fadeOutTask != null && !_fadeOutTask.IsCompleted)
                return _fadeOutTask;

            return Task.CompletedTask;
        }

        ISpecialFadePage GetSpecialFadePage(NavigationEventArgs args)
        {
            // Null when the page does not implement ISpecialFadePage.
            return args.Page as ISpecialFadePage;
        }

        bool IsSpecialFade(ValueChangedEventArgs<string> groupKey)
        {
            // True only when both the old and new group keys are City or Field; for example, City
            // to Field gives true, and City to any other key gives false.
            return (groupKey.OldValue == "City" || groupKey.OldValue == "Field")
                && (groupKey.NewValue == "City" || groupKey.NewValue == "Field");
        }
    }
}
