/*
 * Keeps the field view and a Unity ScrollRect in step in both directions. User scrolling flows
 * from the ScrollRect's value events into the layout model's position and the city-guide arrow
 * angle, and refreshes the home button after one quiet second. Positions pushed by the model flow
 * back by moving the ScrollRect content. Programmatic scrolls animate the content, optionally with
 * a zoom back to scale 1, and share one cancellation source, so a new scroll or a user drag
 * cancels the running one. While a scroll started with updateOnCompletion runs, scroll events use
 * Difference updates, and a Whole update follows when it succeeds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.Inventories;
using WelneLio.Support.Unity;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.Field.DataModels;
using UniRx;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Threading;
using System.Threading.Tasks;
using SystemAsync;
using UniRx.Triggers;
using Debug = UnityEngine.Debug;

namespace Belsavio.Pages.Field
{
    /// <summary>
    /// 表示先へフィールド表示を移動させる処理を管理する。
    /// </summary>
    internal class FieldScrollView : IDisposable
    {
        /// <summary>
        /// Content width and height; this makes the scrollable range so large that it is
        /// effectively unbounded.
        /// </summary>
        private const float ScrollSize = 10000000.0f;
        /// <summary>
        /// Default duration passed to both the scale and the scroll animations.
        /// </summary>
        private const int ScrollDuration = 500;

        /// <summary>
        /// Holds every subscription made in the constructor; all of them are released in Dispose.
        /// </summary>
        private readonly CompositeDisposable _disposables = new CompositeDisposable();

        private FieldLayoutModel _layout;
        private ScrollRect _scrollRect;
        private BackgroundCameraScaler _scaler;

        /// <summary>
        /// Source for the scroll in flight. Each ScrollAsync that moves replaces it, and a new
        /// scroll, a drag start or Dispose cancels it.
        /// </summary>
        private CancellationTokenSource _scrollCts;
        private FieldCityGuide _cityGuide;

        /// <summary>
        /// True while a scroll started with updateOnCompletion is running; it switches scroll
        /// events to Difference updates.
        /// </summary>
        private bool _onForcedScroll;

        /// <summary>
        /// 初期化を行います。
        /// </summary>
        /// <param name="scrollRect">フィールドに表示されるスクロールビューの ScrollRect の実体</param>
        /// <param name="scaler">フィールドに設定されるカメラの拡大率を司る Scaler</param>
        public FieldScrollView(
            FieldLayoutModel layout,
            ScrollRect scrollRect,
            BackgroundCameraScaler scaler,
            FieldCityGuide cityGuide)
        {
            _layout = layout;
            _scrollRect = scrollRect;
            _scaler = scaler;
            _cityGuide = cityGuide;

            // スクロールの範囲を指定
            _scrollRect.content.sizeDelta = new Vector2(ScrollSize, ScrollSize);

            // マップを移動した際の処理
            var sro = _scrollRect.onValueChanged.AsObservable().Publish();
            // Publish shares one subscription to onValueChanged among the three consumers below.
            // Connect starts it, and the connection is disposed together with the rest.
            sro.Connect().AddTo(_disposables);

            sro.Subscribe(_ => OnScrollValueChanged())
                .AddTo(_disposables);

            // Captured here so the throttled callback below is sent through this context rather
            // than run wherever the timer delivers it.
            var sync = SynchronizationContext.Current;

            // マップを移動した際の住人都市へのジャンプボタンを表示
            sro.Throttle(TimeSpan.FromSeconds(1))
               .Subscribe(_ => sync.PostIfNotCurrent(() => cityGuide.ShowHomeButton(false, false)))
               .AddTo(_disposables);

            // ビューに触れた際にフィールドの位置状態を更新状態にする
            _scrollRect.OnBeginDragAsObservable().Select(_ => true)
                .Merge(_scrollRect.OnEndDragAsObservable().Select(_ => false))
               .Subscribe(x => OnBeginDrag(x))
               .AddTo(_disposables);

            // ビュー位置が要求された際に、フィールドをスクロールさせる
            _layout.Position.ViewPositionChanged
               .Subscribe(r => OnViewPositionChanged(r))
               .AddTo(_disposables);

            // The home button scrolls to the city position at the current zoom and requests a
            // Whole update on arrival; the task is not awaited.
            cityGuide.HomeButtonClick
               .Subscribe(_ =>
                {
                    _layout.Position.EnterPositionChanging();
                    ScrollAsync(layout.Terrain.CityPosition.Item, CancellationToken.None, retainScale : true, updateOnCompletion : true).FireAndForget();
                })
               .AddTo(_disposables);

            // Brings the model and the city arrow in line with the starting position before any
            // scroll event arrives.
            UpdatePosition(_layout.Position.ViewPosition, FieldObjectUpdater.UpdateMode.ForceDifference);
            UpdateAngle();
        }

        /// <summary>
        /// View coordinates mirror anchoredPosition on x: view (100, 50) is anchoredPosition (-100,
        /// 50), so moving the content left reveals larger view x.
        /// </summary>
        private WelneLio.Vector CameraPosition
        {
            get
            {
                var scrollRectPos = _scrollRect.content.anchoredPosition;
                var viewPos = ToViewPosition(scrollRectPos);

                return viewPos;
            }
            set
            {
                var scrollRectPos = ToScrollRectPosition(value);

                // Skips the assignment when the content is already at that position, so setting
                // the same view position changes nothing.
                if (_scrollRect.content.anchoredPosition != scrollRectPos)
                    _scrollRect.content.anchoredPosition = scrollRectPos;
            }
        }

        private static WelneLio.Vector ToViewPosition(Vector2 scrollRectPos)
        {
            return new WelneLio.Vector(-scrollRectPos.x, scrollRectPos.y);
        }

        /// <summary>
        /// 移動（ドラッグやクリックによる座標の移動）が発生した際に呼び出される。
        /// </summary>
        private void OnScrollValueChanged()
        {
            var viewPosition = CameraPosition;
            // Difference during a forced scroll, otherwise ForceDifference; the final Whole update
            // for a forced scroll comes from ScrollAsync.
            var position = _onForcedScroll ? FieldObjectUpdater.UpdateMode.Difference : FieldObjectUpdater.UpdateMode.ForceDifference;
            UpdatePosition(viewPosition, position);

            UpdateAngle();
        }

        /// <summary>
        /// 拡大表示フィールドのスクロールが、ユーザーの操作で開始されようとしている際に呼び出す
        /// </summary>
        /// <param name="beginDrag">スクロール中フラグ</param>
        private void OnBeginDrag(bool beginDrag)
        {
            if (beginDrag)
            {
                // A user drag takes over from any running programmatic scroll.
                if (_scrollCts != null)
                    _scrollCts.Cancel();

                _layout.Position.EnterPositionChanging();
            }
        }

        /// <summary>
        /// 表示用の座標情報から、
        /// フィールドメッシュ表示でドラッグ等で利用する座標情報を取得する。
        /// </summary>
        /// <param name="pos">表示用座標情報</param>
        /// <returns>フィールド座標情報</returns>
        private static Vector2 ToScrollRectPosition(WelneLio.Vector pos)
        {
            return new Vector2(-pos.X, pos.Y);
        }

        /// <summary>
        /// お城の位置を示す矢印の角度を更新する
        /// </summary>
        private void UpdateAngle()
        {
            var terrainViewModel = _layout.Terrain;
            // The arrow angle runs from the current model position to the city position, using the
            // layout's conversion matrix.
            _cityGuide.UpdateAngle(_layout.Position.ModelPosition, terrainViewModel.CityPosition.Item, _layout.ConvertMatrix);
        }

        /// <summary>
        /// フィールドを指定座標へ移動させる
        /// </summary>
        /// <param name="pos">フィールド座標</param>
        public void UpdatePosition(PositionIndex pos, FieldObjectUpdater.UpdateMode updateMode = FieldObjectUpdater.UpdateMode.ForceDifference)
        {
            _layout.Position.Update(pos, updateMode);
        }

        private void UpdatePosition(WelneLio.Vector pos, FieldObjectUpdater.UpdateMode updateMode = FieldObjectUpdater.UpdateMode.ForceDifference)
        {
            _layout.Position.Update(pos, updateMode);
        }

        /// <summary>
        /// フィールド表示位置が変更された際に呼び出す。
        /// </summary>
        /// <param name="viewPosition">フィールド表示位置</param>
        private void OnViewPositionChanged(WelneLio.Vector viewPosition)
        {
            // Moves the content at once, without animation.
            CameraPosition = viewPosition;
        }

        /// <summary>
        /// フィールドを指定座標へスクロールさせる
        /// </summary>
        /// <param name="viewPosition">フィールド表示位置</param>
        /// <returns>スクロール処理のTask</returns>
        public Task ScrollAsync(WelneLio.Vector viewPosition)
        {
            // Uses the default duration and no outside cancellation, zooms out if zoomed in, and
            // makes no Whole update afterwards.
            return ScrollAsync(viewPosition, ScrollDuration, CancellationToken.None, false, false);
        }

        /// <summary>
        /// フィールドを指定座標へスクロールさせる
        /// </summary>
        /// <param name="modelPosition">フィールド座標</param>
        /// <param name="immediateCt">スクロール処理を中断する際に使用するCancellationToken</param>
        /// <param name="retainScale">拡大率を維持するかのフラグ</param>
        /// <param name="updateOnCompletion">スクロール完了後にフィールド情報を更新するかのフラグ</param>
        /// <returns>スクロール処理のTask</returns>
        public Task ScrollAsync(PositionIndex modelPosition, CancellationToken immediateCt, bool retainScale = false, bool updateOnCompletion = false)
        {
            // Model coordinates are converted to view coordinates before scrolling.
            var viewPosition = _layout.ConvertMatrix.Convert(modelPosition);

            return ScrollAsync(viewPosition, ScrollDuration, immediateCt, retainScale, updateOnCompletion);
        }

        public Task ScrollAsync(WelneLio.Vector viewPosition, int duration, CancellationToken immediateCt, bool retainScale, bool updateOnCompletion)
        {
            // 移動中だったらキャンセルする
            if (_scrollCts != null)
            {
                // The previous scroll is cancelled even when this call turns out to have nothing
                // to do below.
                _scrollCts.Cancel();
            }

            var now = CameraPosition;
            // Already at the target, so there is nothing to animate and _scrollCts keeps the
            // cancelled source.
            if (viewPosition == now)
            {
                return Task.CompletedTask;
            }

            // Later ScrollAsync calls, drags and Dispose cancel this scroll through _scrollCts,
            // while immediateCt lets the caller stop it.
            _scrollCts = immediateCt.ToCancellationTokenSourceOneWay();
            var token = _scrollCts.Token;
            // WhenAll enumerates GetScrollTasks, which starts the zoom and scroll animations
            // together, and it completes when both have finished.
            var task = Task.WhenAll(GetScrollTasks(ToScrollRectPosition(viewPosition), duration, retainScale, token));

            if (updateOnCompletion)
            {
                // Set before the animations finish; a continuation clears it once the task ends.
                _onForcedScroll = true;
                task.Then(_ => _onForcedScroll = false).FireAndForget();
                // On success, one Whole update is made at the final camera position.
                return task.OnSuccess(() => UpdatePosition(CameraPosition, FieldObjectUpdater.UpdateMode.Whole), _scrollRect);
            }

            return task;
        }

        private IEnumerable<Task> GetScrollTasks(Vector2 to, int duration, bool retainScale, CancellationToken ct)
        {
            // 拡大していた場合は縮小させるアニメーションをさせる
            if (_scaler.Scale > 1 && !retainScale)
                yield return _scaler.UpdateScaleAsync(scale : 1, duration : duration, ct : ct);

            // This is the only task yielded when the scale is already at most 1 or retainScale is
            // set.
            yield return _scrollRect.ScrollAsync(anchoredPosition: to,
                                                 duration: duration,
                                                 ct: ct);
        }

        /// <summary>
        /// 移動中のオブジェクトに追従してスクロールを行うTaskを返却する。
        /// </summary>
        /// <param name="job">移動しているオブジェクトを表す情報</param>
        /// <param name="immediateCt">スクロール処理を中断する際に使用するCancellationToken</param>
        /// <returns>キャンセルされるかオブジェクトが無くなるまで続くタスク</returns>
        public Task TrackScrollAsync(INotifyItemChangedItem<JobObject> job, CancellationToken immediateCt)
            => TaskHelper.StartCoroutine(TrackMovableObjectIterator(job, immediateCt));

        private IEnumerator TrackMovableObjectIterator(INotifyItemChangedItem<JobObject> job, CancellationToken ct)
        {
            // Yielding null in a Unity coroutine resumes on the next frame, so this runs once per
            // frame until the token is cancelled or the job's item becomes null.
            while (!ct.IsCancellationRequested && job.Item != null)
            {
                // Each frame follows the moving object's view position with a ForceDifference
                // update.
                UpdatePosition(job.Item.ViewPosition, FieldObjectUpdater.UpdateMode.ForceDifference);
                yield return null;
            }
        }

        void IDisposable.Dispose()
        {
            // Stops all subscriptions first, then cancels any running scroll.
            _disposables.Dispose();
            if (_scrollCts != null)
                _scrollCts.Cancel();
        }
    }
}
