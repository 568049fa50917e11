/*
 * Zooms the orthographic camera tagged "BackgroundCamera" by a scale factor, driven by two-finger
 * pinches over the ScrollRect or by explicit calls. Setup waits for the canvas content's move to
 * finish, then publishes each frame's touch array, disables scrolling while two or more fingers
 * are down and turns consecutive two-finger frames into clamped scales. Pinch results and frames
 * of UpdateScaleAsync's animation share one merged stream into UpdatePinch, which stores the
 * scale, sets the camera size and publishes ScaleChanged. IsScaleChangeEnabled blocks that stream,
 * while UpdateScale and Reset force past it.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.Timeline;
using Belsavio.Pages;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio {

	/// <summary>
	/// mapminigameのカメラの拡大縮小機能実装
	/// </summary>
	[RequireComponent(typeof(BackgroundCanvasContent))]
	[RequireComponent(typeof (ScrollRect))]
	public class BackgroundCameraScaler : CommonView {
		public const float DefaultScale = 1f;

		const int DefaultOrthographicSize = 640;
		const int DoubleClickThreshold = 300;
		Camera _camera;
		BackgroundCanvasContent _canvasContent;
		[SerializeField, Tooltip("拡大縮小の範囲")]
		Range _scaleRange;
		bool _isOverScrollRect;
		ScrollRect _scrollRect;

		/// <summary>
		/// Looked up lazily by tag; if no such object exists it stays null and the search is
		/// repeated on the next access.
		/// </summary>
		Camera Camera {
			get {
				if (_camera == null) {
					var cameraObject = GameObject.FindGameObjectWithTag("BackgroundCamera");
					_camera = cameraObject != null ? cameraObject.GetComponent<Camera>() : null;
				}
				return _camera;
			}
		}
		BackgroundCanvasContent CanvasContent => _canvasContent ?? (_canvasContent = GetComponent<BackgroundCanvasContent>());
		/// <summary>
		/// Lower clamp bound for pinches; starts at _scaleRange.min in Initialize and can be
		/// changed by SetMinScale, while the upper bound is always _scaleRange.max.
		/// </summary>
		public float MinScale { get; private set; }

		[SerializeField] float _scale = DefaultScale;
		public float Scale => _scale;
		readonly Subject<float> _scaleChanged = new Subject<float>();
		public IObservable<float> ScaleChanged => _scaleChanged;
        
		readonly Subject<float> _forceScaleChanged = new Subject<float>();
		bool _isScaleChangeEnabled = true;

		public bool IsScaleChangeEnabled {
			get => _isScaleChangeEnabled;
			set => _isScaleChangeEnabled = value;
		}
        
        /// <summary>
        /// Initialize runs only once the content's move succeeds, so _scrollRect and the pinch
        /// streams do not exist before then.
        /// </summary>
        protected override void OnInitialized (CancellationToken ct)
		{
			CanvasContent.AwaitMoveAsync(ct)
				.OnSuccess(() => Initialize())
				.FireAndForget();
		}

		void Initialize() 
		{
			MinScale = _scaleRange.min;
			_scrollRect = GetComponent<ScrollRect>();

			// Pushes the serialized starting scale to the camera straight away, unforced, so a
			// disabled scale change skips it.
			UpdatePinch(_scale, false);
			_scrollRect.OnPointerEnterAsObservable().Select(x => true)
				.Merge(_scrollRect.OnPointerExitAsObservable().Select(x => false))
				.Subscribe(x => _isOverScrollRect = x);

			// 拡大縮小処理
			var connectableObservable = this.UpdateAsObservable().Select(_ => Input.touches).Publish();
			// Scrolling is switched off while two or more fingers touch so the pinch does not also
			// drag the content; DistinctUntilChanged sets it only on transitions.
			connectableObservable.Select(x => x.Length < 2)
				.DistinctUntilChanged()
				.Subscribe(x => _scrollRect.enabled = x);
			// Buffer(2, 1) pairs each frame with the one before; both need two touches, so lifting
			// a finger breaks the chain. Example: fingers 100 px apart, then 110 px, give rate
			// 1.1, and scale 2 becomes 2.2 before clamping. Skip(1) drops the first ratio of the
			// stream.
			var scaleChanged = connectableObservable.Buffer(2, 1)
				.Where(touches => _isOverScrollRect && touches.Count >= 2 && touches.All(touch => touch.Length >= 2))
				.Select(touches => this.GetDistance(touches.Last()) / this.GetDistance(touches.First()))
				.Select(x => GetScale(x))
				.Skip(1);

			var empty = Observable.Empty<float>();
			// Both published streams are connected only after the subscription exists, and all
			// three handles go to Disposables to end with the view.
			var connectableObservable2 = Observable.Merge(scaleChanged, _forceScaleChanged, empty).Publish ();
			var disposable = connectableObservable2.Subscribe(x => UpdatePinch(x, false));

			Disposables.Add(new IDisposable[] {
				connectableObservable.Connect(),
				connectableObservable2.Connect (),
				disposable
			});
		}

		/// <summary>
		/// The caller's token is joined with CanvasContent.Reverted, so reverting the content also
		/// cancels the animation.
		/// </summary>
		public Task UpdateScaleAsync(float scale, int duration, CancellationToken ct)
		{
			var tuple = CanvasContent.Reverted.ToCancellationToken(ct);
			return TaskHelper.DisposeOn (tuple, UpdateScaleAsyncInternal (scale, duration, tuple.CancellationToken));
		}

		Task UpdateScaleAsyncInternal(float scale, int duration, CancellationToken ct)
		{
			if (float.IsNaN(scale)) {
				return Task.CompletedTask;
			}

			// An unchanged target or an already cancelled token yields a completed task without
			// animating.
			if (scale == _scale || ct.IsCancellationRequested) {
				return Task.CompletedTask;
			}
			// Stops leftover scroll inertia so it does not drift during the zoom.
			_scrollRect.velocity = Vector2.zero;
			var scaleAnim  = new FloatAnimation {
				From = _scale,
				To = scale,
				Duration = new Duration(duration),
				EasingFunction = new QuadraticEase { Mode = EasingMode.EaseOut },
			};
			// Each animated value goes through _forceScaleChanged into UpdatePinch unforced and
			// unclamped, so frames are dropped while IsScaleChangeEnabled is false.
			return scaleAnim.StartAsync (() => _forceScaleChanged.OnNext (scaleAnim.Value), ct);
		}

		public void UpdateScale(float scale)
		{
			UpdatePinch(scale, true);
		}

		public void Reset()
		{
			this.UpdateScale(DefaultScale);
		}

		/// <summary>
		/// isForce bypasses IsScaleChangeEnabled; NaN is always ignored, and no clamping happens
		/// here.
		/// </summary>
		void UpdatePinch(float scale, bool isForce)
		{
			if (float.IsNaN(scale)) {
				return;
			}

			if (!IsScaleChangeEnabled && !isForce) {
				return;
			}

			_scale = scale;
			SetCameraScale(_scale);
			_scaleChanged.OnNext(_scale);
		}

		void SetCameraScale(float scale)
		{
			// Scale 2 gives size 640 / 2 = 320, showing half as much, so larger scales zoom in.
			Camera.orthographicSize = DefaultOrthographicSize / scale;
		}

		private float GetDistance(Touch[] touches)
		{
			var distance = Vector2.Distance(touches[0].position, touches[1].position);
			return distance;
		}

		/// <summary>
		/// Middle takes the midpoint of the range minimum and 1: a minimum of 0.5 gives 0.75. Small
		/// and any other value give 1.
		/// </summary>
		public void SetMinScale(ExtentOfFieldViewType type)
		{
			switch (type) {
				case ExtentOfFieldViewType.Broad:
				MinScale = _scaleRange.min;
				break;
				case ExtentOfFieldViewType.Middle:
				MinScale = (_scaleRange.min + 1f) / 2f;
				break;
				case ExtentOfFieldViewType.Small:
				default:
				MinScale = DefaultScale;
				break;
			}
		}

		public float ClampScaleRange(float scale)
		{
			return Mathf.Clamp(scale, MinScale, _scaleRange.max);
		}

		private float GetScale(float rate)
		{
			var scale = ClampScaleRange(this._scale * rate);
			return scale;
		}

		/// <summary>
		/// Restores the camera size to 640 if a tagged camera can still be found.
		/// </summary>
		protected override void OnDestroyInternal () {
			base.OnDestroyInternal ();
			if (Camera != null) {
				SetCameraScale (DefaultScale);
			}
		}

		[Serializable]
		struct Range
		{
			public float min;
			public float max;
		}
	}
}
