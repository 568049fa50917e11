/*
 * Keeps a ScrollRect and the field layout's position model in sync in both directions. Each scroll
 * change converts the content's anchored position into a view position, pushes it into the layout
 * and refreshes the city guide. External view-position changes write the anchored position back
 * directly. Dragging cancels any running animated scroll. Animated scrolls can reset the zoom
 * scale and finish with a position update. Job tracking first scrolls to a job and then follows it
 * every frame until cancelled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.Inventories;
using WelneLio.Support.Unity;
using WelneLio.UI.Controls;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using Belsavio.Field.DataModels;
using SystemAsync;

namespace Belsavio.Pages.Field
{
    /// <summary>
    /// マップのスクロールを制御する
    /// </summary>
    internal class Scroller : IDisposable
    {
        /// <summary>
        /// The content is given 10,000,000 units per side so that scrolling is practically
        /// unbounded.
        /// </summary>
        private const float ScrollSize = 10000000;
        private const int ScrollDuration = 500;
        private const int ScrollDurationJob = 100;
        private FieldLayoutModel _layout;
        private ScrollRect _scrollRect;
        private BackgroundCameraScaler _scaler;
        private System.Threading.CancellationTokenSource _scrollCts;
        private CityGuide _cityGuide;
        private readonly System.Reactive.Disposables.CompositeDisposable _disposables = new System.Reactive.Disposables.CompositeDisposable();

        public Scroller(FieldLayoutModel layout, ScrollRect scrollRect, BackgroundCameraScaler scaler, CityGuide cityGuide)
        {
            _layout = layout;
            _scrollRect = scrollRect;
            _scaler = scaler;
            _cityGuide = cityGuide;
            _scrollRect.content.sizeDelta = new Vector2(ScrollSize, ScrollSize);
            // Publish with Connect shares a single onValueChanged subscription between the
            // per-change handler and the throttled one below.
            IConnectableObservable<Vector2> scroll = _scrollRect.onValueChanged.AsObservable().Publish();
            scroll.Connect();

            scroll.Subscribe(_ => OnScrollValueChanged()).AddTo(_disposables);
            // スクロール停止後指定時間でホームボタンの表示更新
            scroll.Throttle(TimeSpan.FromSeconds(1)).ObserveOnMainThread().Subscribe(_ => cityGuide.ShowHomeButton(false, false)).AddTo(_disposables);
            // Drag begin and end are merged into one bool stream, and only true (begin) acts in
            // OnBeginDrag.
            Observable.Merge(
                _scrollRect.OnBeginDragAsObservable().Select(_ => true),
                _scrollRect.OnEndDragAsObservable().Select(_ => false)
                ).Subscribe(x => OnBeginDrag(x)).AddTo(_disposables);

            _layout.Position.ViewPositionChanged.Subscribe(r => OnViewPositionChanged(r)).AddTo(_disposables);

            // Clicking home marks the position as changing and scrolls to the city, keeping the
            // current scale and forcing the final update.
            cityGuide.HomeButtonClick.Subscribe(_ =>
            {
                _layout.Position.EnterPositionChanging();
                ScrollAsync((PositionIndex)layout.Terrain.CityPosition.Item, CancellationToken.None, true, true)
                    .FireAndForget();
            });

            // 初期化
            UpdatePosition(_layout.Position.ViewPosition);
            UpdateAngle();
        }

#region スクロール位置の変換
        /// <summary>
        /// View and anchored positions differ only in the sign of X. View (300, 120) corresponds to
        /// anchored (-300, 120).
        /// </summary>
        private Vector CameraPosition
        {
            get
            {
                Vector2 pos = _scrollRect.content.anchoredPosition;
                return ToViewPosition(pos);
            }
            set
            {
                var pos = ToScrollRectPosition(value);
                _scrollRect.content.anchoredPosition = pos;
            }
        }

        private static Vector ToViewPosition(Vector2 scrollRectPos)
        {
            return new Vector(-scrollRectPos.x, scrollRectPos.y);
        }
#endregion      

        // スクロール通知
        private void OnScrollValueChanged()
        {
            // Each scroll change updates the layout first, so UpdateAngle reads the new model
            // position.
            Vector updatedPosition = CameraPosition;
            UpdatePosition(updatedPosition);
            UpdateAngle();
        }

        private void OnBeginDrag(bool beginDrag)
        {
            if (beginDrag)
            {
                // A drag stops any running animated scroll, so the user's drag is not overridden.
                if (_scrollCts != null)
                {
                    _scrollCts.Cancel();
                }
                _layout.Position.EnterPositionChanging();
            }
        }

        private static Vector2 ToScrollRectPosition(Vector pos)
        {
            return new Vector2(-pos.X, pos.Y);
        }
        
        private void UpdateAngle()
        {
            TerrainViewModel viewModel = _layout.Terrain;
            World world = viewModel.World;
            // The model position comes from the layout after UpdatePosition, and the watching flag
            // lets the guide hide the button.
            _cityGuide.UpdateAngle(_layout.Position.ModelPosition, viewModel.CityPosition.Item, _layout.ConvertMatrix, world.IsWatching);
        }
        /// <summary>
        /// ForceDifference is used when isForced is set, and Difference otherwise.
        /// </summary>
        public void UpdatePosition(PositionIndex pos, bool isForced=false)
        {
            _layout.Position.Update(pos, isForced ? FieldObjectUpdater.UpdateMode.ForceDifference : FieldObjectUpdater.UpdateMode.Difference);
        }

        /// <summary>
        /// Per-scroll updates use this overload and pass no update mode.
        /// </summary>
        private void UpdatePosition(Vector pos)
        {
            _layout.Position.Update(pos);
        }

        private void UpdatePosition(Vector pos, bool isForced)
        {
            _layout.Position.Update(pos, isForced ? FieldObjectUpdater.UpdateMode.ForceDifference : FieldObjectUpdater.UpdateMode.Difference);
        }

        // 外部強制移動
        private void OnViewPositionChanged(Vector viewPosition)
        {
            CameraPosition = viewPosition;
        }

        public System.Threading.Tasks.Task ScrollAsync(Vector viewPosition)
        {
            return ScrollAsync(viewPosition, ScrollDuration, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ScrollAsync(PositionIndex modelPosition, System.Threading.CancellationToken immediateCt, bool retainScale = false,  bool forceUpdate = false)
        {
            Vector viewPosition = _layout.ConvertMatrix.Convert(modelPosition);
            return ScrollAsync(viewPosition, ScrollDuration, immediateCt, retainScale, forceUpdate);
        }

        /// <summary>
        /// A new scroll always cancels the previous one. If a caller token is given, the two are
        /// merged so either can stop the animation.
        /// </summary>
        private System.Threading.Tasks.Task ScrollAsync(Vector viewPosition, int duration, System.Threading.CancellationToken immediateCt, bool retainScale = false, bool forceUpdate = false)
        {
            // 前回キャンセルされていなければ終了を待たずスクロールキャンセル
            if (_scrollCts != null)
            {
                _scrollCts.Cancel();
            }
            _scrollCts = new CancellationTokenSource();
            CancellationToken timeoutCt = _scrollCts.Token;
            // CancellationToken.None is not merged, so the scroll's own source alone controls the
            // token.
            if (immediateCt != CancellationToken.None)
            {
                timeoutCt = timeoutCt.Merge(immediateCt).Token;
            }

            var tasks = System.Threading.Tasks.Task.WhenAll(GetScrollTasks(ToScrollRectPosition(viewPosition), retainScale, timeoutCt));
            // The layout is updated from the final content position only after both tasks succeed,
            // forced when forceUpdate is set.
            return tasks.OnSuccess(() => UpdatePosition(CameraPosition, forceUpdate), _scrollRect);
        }

        /// <summary>
        /// At scale 2 without retainScale, both a scale-to-1 task and the scroll are returned, and
        /// WhenAll awaits them together.
        /// </summary>
        private IEnumerable<System.Threading.Tasks.Task> GetScrollTasks(Vector2 to, bool retainScale, System.Threading.CancellationToken ct)
        {
            // スケールを等倍に戻しつつ移動する
            if (_scaler.Scale > 1 && !retainScale)
            {
                yield return _scaler.UpdateScaleAsync(1, ScrollDuration, ct);
            }
            yield return _scrollRect.ScrollAsync(to, ScrollDuration, ct);
        }

        /// <summary>
        /// オブジェクトを追従する。
        /// </summary>
        public IDisposable TrackScroll(INotifyItemChangedItem<JobObject> job, System.Threading.CancellationToken immediateCt)
        {
            // ViewPosition追従以外にズームや移動中ジョブ中断で止める方法がないので分けておく
            var trackCts = immediateCt.ToCancellationTokenSourceOneWay();
            ScrollAsync(job.Item.ViewPosition, ScrollDurationJob, immediateCt)
                .OnSuccess(() => TrackMovableObjectAsync(job, trackCts.Token))
                .FireAndForget();
            return System.Reactive.Disposables.Disposable.Create(() => trackCts.Cancel());
        }

        private System.Threading.Tasks.Task TrackMovableObjectAsync(INotifyItemChangedItem<JobObject> job, System.Threading.CancellationToken ct)
        {
            return TaskHelper.StartCoroutine(TrackMovableObjectIterator(job, ct));
        }

        /// <summary>
        /// Runs once per frame and stops when the token is cancelled or the job item becomes null.
        /// </summary>
        private IEnumerator TrackMovableObjectIterator(INotifyItemChangedItem<JobObject> job, System.Threading.CancellationToken ct)
        {
            while (!ct.IsCancellationRequested && job.Item != null)
            {
                UpdatePosition(job.Item.ViewPosition);
                yield return null;
            }
        }

        /// <summary>
        /// Disposing the shared composite ends the scroll, throttle, drag and view-position
        /// subscriptions.
        /// </summary>
        void IDisposable.Dispose()
        {
            _disposables.Dispose();
        }
    }
}
