/*
 * Shows one walking citizen on the city map and moves it along the paths its data model streams.
 * When a data context is set, the speed and message icon are applied and a progress channel is
 * started with the current cancellation token. Each progress step loads the walker prefab on
 * appearance and runs a movement coroutine. Disposing the data context cancels that token,
 * replaces it with a fresh source and resets the visuals, so the next data context starts clean.
 * IsSuspend pauses movement from outside, and model changes to Speed and MessageIconImageId are
 * reapplied as they arrive.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.Timeline;
using WelneLio.UI.Controls;
using WelneLio.Support.Unity;
using Belsavio.Pages.City.Progress;
using Belsavio.ResourceModel;
using TaskInteraction;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.City
{
	[DataContextType(typeof(CityWalkerContentModel))]
	public class CityWalkerContent : CityNpcContentBase, IComposite, IDataContextType, IAssetConsumer
	{
		private const float DefaultSpeed = 0.6f;

		private float _speed;

		private AnimationTriggerType? _verticalTrigger;

		private AnimationTriggerType? _horizontalTrigger;

		[SerializeField]
		private CanvasGroup _canvasGroup;

		private float _speedRandomness;

		/// <summary>
		/// Replaced on each data-context disposal; the channel and movement coroutines keep the
		/// token that was current when they started.
		/// </summary>
		private CancellationTokenSource _dataContextDisposeCts = new CancellationTokenSource();

		/// <summary>
		/// Image ids that get a lower message mark offset in OnProgressAsync.
		/// </summary>
		private static int[] SmallWalkerImageIds = new int[2] { 3, 4 };

		Type IDataContextType.DataContextType => typeof(CityWalkerContentModel);

		[BindingProperty("Speed")]
		public float Speed
		{
			get
			{
				return _speed;
			}
			set
			{
				// Stores the model speed scaled by 0.6 and this walker's random factor: a model
				// speed of 1 with a factor of 1.2 gives 0.72. The factor is drawn in AwakeAsync,
				// so a value set before that is multiplied by zero.
				_speed = 0.6f * value * _speedRandomness;
			}
		}

		[BindingProperty("MessageIconImageId")]
		public int? MessageIconImageId
		{
			set
			{
				UpdateMessageMark(value);
			}
		}

		public bool IsSuspend { get; set; }

		protected override Task AwakeAsync(CancellationToken ct)
		{
			// Per-walker factor in [0.7, 1.3] so walkers sharing a model speed do not move in
			// step.
			_speedRandomness = UnityEngine.Random.Range(0.7f, 1.3f);
			return base.AwakeAsync(ct);
		}

		private void OnDataInitialized(CityWalkerContentModel data)
		{
			// On disposal, cancel the running channel and coroutines, swap in a new token source
			// for the next data context and clear the visuals.
			base.DataContextDisposables.Add(Disposable.Create(delegate
			{
				if (_dataContextDisposeCts != null)
				{
					_dataContextDisposeCts.Cancel();
				}
				_dataContextDisposeCts = new CancellationTokenSource();
				Reset();
			}));
			Channel<CityWalkerProgress> channel = data.CreateChannel();
			Listener<CityWalkerProgress> listener = new Listener<CityWalkerProgress>();
			listener.SetAsyncHandler<CityWalkerProgress>(OnProgressAsync);
			channel.AddManualListener(listener);
			// The channel runs without being awaited and stops when the token captured here is
			// cancelled.
			TaskApplicationExtensions.FireAndForget(channel.ExecuteAsync(_dataContextDisposeCts.Token));
		}

		private Task OnProgressAsync(CityWalkerProgress progress)
		{
			// Unity's overloaded equality makes this true once the component is destroyed, so late
			// progress steps are dropped.
			if (this == null)
			{
				return Task.CompletedTask;
			}
			// A new appearance replaces the old character: the previous animator is destroyed and
			// the direction triggers cleared so UpdateDirection fires them again on the new
			// animator.
			if (_animator != null && progress.IsAppear)
			{
				_characterGroup.transform.DetachChildren();
				AsyncFrameworkElement.Destroy(_animator.gameObject);
				_verticalTrigger = null;
				_horizontalTrigger = null;
			}
			CityWalkerContentModel model = progress.Model;
			Task task;
			if (progress.IsAppear)
			{
				task = this.GetAssetManager().GetCityWalkerPrefabAsync(model.ImageId).OnSuccess(delegate(GameObject p)
				{
					return _animator = p.Create<Animator>(_characterGroup.gameObject);
				}, this);
			}
			else
			{
				task = Task.CompletedTask;
			}
			RectTransform component = _messageContentControl.GetComponent<RectTransform>();
			Vector2 anchoredPosition = component.anchoredPosition;
			// Small walkers (image ids 3 and 4) raise the message mark 60 units, others 70.
			anchoredPosition.y = (SmallWalkerImageIds.Contains(model.ImageId) ? 60 : 70);
			component.anchoredPosition = anchoredPosition;
			// Movement starts only after the prefab has loaded, and the coroutine stops when this
			// game object is destroyed.
			return task.OnSuccessWithTask(() => TaskHelper.StartCoroutine(MoveIterator(progress.IsAppear, progress.IsDisappear, progress.From, progress.To, _dataContextDisposeCts.Token).TakeUntilDestroyed(base.gameObject), null), this);
		}

		private IEnumerator MoveIterator(bool isAppear, bool isDisappear, GraphTool.Layout.NodePosition from, GraphTool.Layout.NodePosition to, CancellationToken ct)
		{
			ct.ThrowIfCancellationRequested();
			Vector2 fromPos = new Vector2(from.X, from.Y);
			Vector2 toPos = new Vector2(to.X, to.Y);
			Vector2 dir = toPos - fromPos;
			// Appearing walkers start 10 units short of the destination along the path: from (0,0)
			// to (30,0) the start becomes (20,0).
			if (isAppear)
			{
				float mag = dir.magnitude - 10f;
				Vector2 fromOffset = Vector2.ClampMagnitude(dir, mag);
				fromPos += fromOffset;
				_canvasGroup.alpha = 0f;
			}
			// Disappearing walkers walk at most 10 units from the start before fading out: from
			// (0,0) toward (30,0) they stop at (10,0).
			if (isDisappear)
			{
				Vector2 toOffset = Vector2.ClampMagnitude(dir, 10f);
				toPos = fromPos + toOffset;
			}
			UpdatePosition(fromPos);
			UpdateDirection(dir);
			_messageContentControl.gameObject.SetActive(true);
			// The animator is held still while the walker fades in over half a second, then runs
			// at Speed; otherwise it runs at no less than 1.
			if (isAppear)
			{
				_animator.speed = 0f;
				yield return _canvasGroup.FadeAsync(1f, 0.5f, ct);
				_animator.speed = Speed;
			}
			else
			{
				_animator.speed = Math.Max(Speed, 1f);
			}
			// Draw order follows the lower of the two node orders.
			Order = Math.Min(from.Order, to.Order);
			while (base.transform != null && !ct.IsCancellationRequested)
			{
				// While suspended, the animator is paused and the flag is rechecked every second.
				if (IsSuspend)
				{
					if (_animator.speed != 0f)
					{
						_animator.speed = 0f;
					}
					yield return Task.Delay(1000, ct);
					continue;
				}
				if (_animator.speed == 0f)
				{
					_animator.speed = Math.Max(Speed, 1f);
				}
				// A path with no direction gets a random pause of 1 to 4 before moving on.
				if (dir == Vector2.zero)
				{
					Task t = TaskHelper.Delay(UnityEngine.Random.Range(1, 5), this);
					if (!t.IsCompleted)
					{
						yield return t;
					}
				}
				float distance = Vector2.Distance(base.transform.localPosition, toPos);
				// MoveTowards lands exactly on the target, so an exact zero distance ends the
				// walk.
				if (distance == 0f)
				{
					break;
				}
				if (!ReactionTask.IsCompleted)
				{
					yield return ReactionTask;
				}
				// Moves at most Speed units per frame, not scaled by frame time.
				UpdatePosition(Vector2.MoveTowards(base.transform.localPosition, toPos, Speed));
				yield return null;
				ct.ThrowIfCancellationRequested();
			}
			ct.ThrowIfCancellationRequested();
			if (isDisappear)
			{
				_animator.speed = 0f;
				yield return _canvasGroup.FadeAsync(0f, 0.5f, ct);
			}
		}

		private void UpdateDirection(Vector2 dir)
		{
			// A zero direction leaves the animation as it is. A zero y counts as Down and a zero x
			// as Right; each trigger is set only when it changes or has not been set yet.
			if (!(dir == Vector2.zero))
			{
				AnimationTriggerType vertical = ((!(dir.y > 0f)) ? AnimationTriggerType.Down : AnimationTriggerType.Up);
				AnimationTriggerType horizontal = ((!(dir.x < 0f)) ? AnimationTriggerType.Right : AnimationTriggerType.Left);
				if (_verticalTrigger != vertical || !_verticalTrigger.HasValue)
				{
					_verticalTrigger = vertical;
					_animator.SetTrigger(vertical.ToString());
				}
				if (_horizontalTrigger != horizontal || !_horizontalTrigger.HasValue)
				{
					_horizontalTrigger = horizontal;
					_animator.SetTrigger(horizontal.ToString());
				}
			}
		}

		protected void Reset()
		{
			// Returns the overlay group under this object and removes the character and its
			// animator so the component can take a new walker.
			_overlayGroup.transform.SetParent(base.transform);
			_characterGroup.transform.DestroyChildren();
			if (_animator != null)
			{
				AsyncFrameworkElement.Destroy(_animator.gameObject);
			}
			_verticalTrigger = null;
			_horizontalTrigger = null;
			_messageContentControl.gameObject.SetActive(false);
		}

		public CityWalkerContentModel ViewModel => (CityWalkerContentModel)base.DataContext;

		protected override void SetData(object source)
		{
			// Nothing is bound for a null source or a destroyed component; any type other than
			// CityWalkerContentModel throws.
			if (source == null || this == null)
			{
				return;
			}
			CityWalkerContentModel cityWalkerContentModel = source as CityWalkerContentModel;
			if (cityWalkerContentModel == null)
			{
				throw new InvalidCastException(source.GetType().ToString() + " can't cast Belsavio.Pages.City.CityWalkerContentModel");
			}
			base.SetData(source);
			SetData(cityWalkerContentModel);
		}

		private void SetData(CityWalkerContentModel data)
		{
			// Speed and icon are applied before the channel starts so the first movement uses the
			// model's speed.
			Speed = data.Speed;
			MessageIconImageId = data.MessageIconImageId;
			OnDataInitialized(data);
		}

		protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);
			CityWalkerContentModel cityWalkerContentModel = base.DataContext as CityWalkerContentModel;
			if (cityWalkerContentModel == null)
			{
				return;
			}
		}

		protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);
			CityWalkerContentModel cityWalkerContentModel = base.DataContext as CityWalkerContentModel;
			if (cityWalkerContentModel == null)
			{
				return;
			}
			// Reapplies from the model's raw value, so the random factor is applied once and not
			// compounded.
			if (e.PropertyName == "Speed")
			{
				Speed = cityWalkerContentModel.Speed;
			}
			if (e.PropertyName == "MessageIconImageId")
			{
				MessageIconImageId = cityWalkerContentModel.MessageIconImageId;
			}
		}
	}
}
