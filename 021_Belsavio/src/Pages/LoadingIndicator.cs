/*
 * Shows and hides two Unity loading overlays. The first, indexed Sync, is reference-counted: each
 * Loading(true) increments a counter and each Loading(false) decrements it, and the Animator is
 * shown on the first increment and hidden after the last decrement once its LoadingOff state is
 * entered. Optional progress streams are averaged onto a Slider under that overlay. The second,
 * indexed Page, runs fade-in and fade-out animations as coroutines, and each new fade cancels the
 * one before it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using UniRx.Triggers;
using SystemAsync;


namespace Belsavio.Pages
{
	internal class LoadingIndicator : ILoading
	{
		/// <summary>
		/// Indices into the animator list; the list must hold at least two Animators, because both
		/// indices are read unconditionally.
		/// </summary>
		enum AnimatorIndex
		{
			Page = 0,
			Sync = 1,
		}

		private List<Animator> _loadingAnimators;
		private readonly SynchronizationContext _synchronizationContext;
		private ProgressContent _loadingProgress;
		/// <summary>
		/// Nesting depth of outstanding Loading(true) calls; it is clamped so it never goes below
		/// zero.
		/// </summary>
		private int _loadingCount = 0;
		private CancellationTokenSource _fadeCts;

		public LoadingIndicator(List<Animator> loadingAnimators, SynchronizationContext context)
		{
			_loadingAnimators = loadingAnimators;
			_synchronizationContext = context;
			
			var sliders = _loadingAnimators[(int)AnimatorIndex.Sync].GetComponentInChildren<Slider>(true);	// ゲームオブジェクトがインアクティブでも取得したいので第一引数にtrueを指定する。
			// Without a Slider, _loadingProgress stays null and any progress streams passed to
			// LoadingOn are ignored.
			if (sliders != null)
			{
				_loadingProgress = new ProgressContent(sliders);
			}
		}

		bool ILoading.IsLoading
		{
			get { return _loadingCount > 0; }
		}

		/// <summary>
		/// An already-cancelled token yields a faulted task holding a TaskCanceledException. A
		/// starter that finishes synchronously never shows the indicator.
		/// </summary>
		public Task LoadingOn(AsyncAction starter, CancellationToken ct, IObservable<float> progressUpdated = null)
		{
			if (ct.IsCancellationRequested)
			{
				return Task.FromException(new TaskCanceledException());
			}

			var working = starter(ct);
			if (working.IsCompleted)
			{
				return working;
			}
			
			Loading(true);

			IDisposable progressDisposable = null;
			if (_loadingProgress != null && progressUpdated != null)
			{
				progressDisposable = _loadingProgress.Register(progressUpdated);
			}
			else
			{
				progressDisposable = Disposable.Empty;
			}
			
			// The continuation releases the progress registration and balances the Loading(true)
			// above.
			working
				.Then(_ =>
				{
					progressDisposable.Dispose();
					Loading(false);
				})
				.FireAndForget();

			return working;
		}
		
		/// <summary>
		/// Each emission of start increments the counter and each emission of end decrements it, so
		/// the two streams must emit in matching numbers for the overlay to close.
		/// </summary>
		public void LoadingOn<T>(IObservable<T> start, IObservable<T> end, CancellationToken cancellationToken)
		{
			start.SubscribeUntil(cancellationToken, () =>
				{
					Loading(true);
				});
			end.SubscribeUntil(cancellationToken, () =>
				{
					Loading(false);
				});
		}

		/// <summary>
		/// Routes the counter update and the Animator calls through the stored
		/// SynchronizationContext via PostIfNotCurrent.
		/// </summary>
		public void Loading(bool isLoading, bool hideLoadingIcon = false)
		{
			_synchronizationContext.PostIfNotCurrent(() =>
			{
				LoadingInternal(isLoading, hideLoadingIcon);
			});
		}

		private void LoadingInternal(bool isLoading, bool hideLoadingIcon)
		{
			if (isLoading)
			{
				_loadingCount++;
			}
			else
			{
				if (_loadingCount > 0) { _loadingCount--; }
			}

			var loading = _loadingAnimators[(int)AnimatorIndex.Sync];
			if (isLoading)
			{
				// Only the first of nested calls shows the overlay, so HideIcon comes from that
				// first call; for example, on(hide false) followed by on(hide true) keeps the icon
				// visible.
				if (_loadingCount == 1)
				{
					(loading.gameObject).SetActive(true);
					loading.SetBool("Loading", true);
					loading.SetBool("HideIcon", hideLoadingIcon);
				}
			}
			else
			{
				// On the last release, the wait for the LoadingOff state is registered before the
				// Loading bool is cleared. Deactivation is then skipped if a new Loading(true)
				// raised the count in the meantime.
				if (_loadingCount == 0 && loading.gameObject.activeInHierarchy)
				{
					var behavior = loading.GetBehaviour<ObservableStateMachineTrigger>();
					Observable.Where(behavior.OnStateEnterAsObservable(), x => x.StateInfo.IsName("LoadingOff"))
						.ToFirstTask()
						.Then(_ =>
						{
							if (_loadingCount == 0)
							{
								(loading.gameObject).SetActive(false);
							}
						})
						.FireAndForget();
					loading.SetBool("Loading", false);
				}
			}
		}

		public Task FadeAsync(bool fadeOut, bool isSpecialFade, ISpecialFadePage specialFadePage)
		{
			return TaskHelper.StartCoroutine(FadeIterator(fadeOut, isSpecialFade, specialFadePage));
		}
			
		/// <summary>
		/// Cancels any running fade first. fadeCts keeps this run's own source, so the later
		/// cancellation check is unaffected when a newer fade replaces _fadeCts.
		/// </summary>
		IEnumerator FadeIterator(bool fadeOut, bool isSpecialFade, ISpecialFadePage specialFadePage)
		{
			// 前に行われているパージが中断していることを確認
			if (_fadeCts != null)
			{
				_fadeCts.Cancel();
			}

			_fadeCts = new CancellationTokenSource();
			var fadeCts = _fadeCts;
			
			var pageLoading = _loadingAnimators[(int)AnimatorIndex.Page];
			var loadingCanvas = pageLoading.GetComponent<CanvasGroup>();

			pageLoading.gameObject.SetActive(true);
			var trigger = pageLoading.GetBehaviour<ObservableStateMachineTrigger>();
			
			pageLoading.SetBool("IsSpecial", isSpecialFade);
			var suffix = (isSpecialFade) ? "Special" : "Normal";

			// The state is read before any trigger is set, so it reflects where the previous fade
			// left the Animator.
			var info = pageLoading.GetCurrentAnimatorStateInfo(0);
		    // The special page's fade starts alongside the Animator fade and is not awaited here.
		    if (isSpecialFade && specialFadePage != null)
		    {
		        specialFadePage.FadeAsync(fadeOut, _fadeCts.Token).FireAndForget();
		    }

			if (fadeOut)
			{
				// ローディングパージを表示している場合、操作を受け付けないようにする
				loadingCanvas.blocksRaycasts = true;

				// アニメーションをリセット
				if (info.IsName("Idle") == false)
				{
					pageLoading.SetTrigger("Reset");
				}

				// 表示トリガーをセット
				pageLoading.SetTrigger("Show");

				// フェードインアニメーションが完了するタスク
				var fadeIn = Observable
					.Merge(
						trigger.OnStateExitAsObservable().Where(x => x.StateInfo.IsName("Show" + suffix)).Select(x => new Unit()),
						pageLoading.OnDisableAsObservable()
					).ToFirstTask(_fadeCts.Token);

				yield return fadeIn;
			}
			else
			{
				// アクティブ状態でない場合はトリガーは(たぶん)クリアされているので表示しない
				if (info.IsName("Active" + suffix) == false)
				{
					(pageLoading.gameObject).SetActive(false);
					yield break;
				}

				// 非表示トリガーをセット
				pageLoading.SetTrigger("Hide");

				// フェードアウトアニメーションが完了するタスク
				var fadeOutTask = trigger.OnStateExitAsObservable()
					.Where(x => x.StateInfo.IsName("Hide" + suffix))
					.ToFirstTask(_fadeCts.Token);
				
				yield return fadeOutTask;

				// A newer fade cancelled this one; after resetting, the object stays active and
				// blocking so the newer fade controls it.
				if (fadeCts.IsCancellationRequested)
				{
					// フェードが中断されていたら、リセット トリガをセット
					pageLoading.SetTrigger("Reset");
					yield break;
				}

				// 操作を受け付けるようにする
				loadingCanvas.blocksRaycasts = false;
				
				// 非表示にする
				pageLoading.gameObject.SetActive(false);
			}
		}
		
		/// <summary>
		/// Averages every registered progress stream onto one Slider and hides the Slider while
		/// nothing is registered.
		/// </summary>
		private class ProgressContent
		{
			private List<Mediator> _syncProgressHandlers = new List<Mediator>();
			private Slider _target;
			
			public ProgressContent(Slider target)
			{
				_target = target;
				// Runs with no handlers yet, so the Slider starts hidden.
				Update();
			}
			
			public IDisposable Register(IObservable<float> progressUpdated)
			{
				var handler = new Mediator(progressUpdated, Update, x =>
				{
					_syncProgressHandlers.Remove(x);
					Update();
				});
				
				_syncProgressHandlers.Add(handler);
				Update();

                return handler;
			}
			
			private void Update()
			{
				// Folds all handlers' Progress into a sum and count; two handlers at 0.2 and 0.6
				// give a Rate of 0.4.
				var aggregator = _syncProgressHandlers.Aggregate(new Aggregator(), (f, x) => f.Aggregate(x.Progress));
				Update(aggregator);
			}

			private void Update(Aggregator aggregator)
			{
				// The count check avoids Rate's 0/0 when no handler is registered.
				if (aggregator.Count > 0)
				{
					_target.value = aggregator.Rate;
					if (_target.gameObject.activeSelf == false)
					{
						_target.gameObject.SetActive(true);
					}
				}
				else
				{
					if (_target.gameObject.activeSelf)
					{
						_target.gameObject.SetActive(false);
					}
				}
			}
			
			/// <summary>
			/// Each Aggregate call returns a new value with the running sum and count advanced,
			/// leaving the original unchanged.
			/// </summary>
			struct Aggregator
			{
				private float _sum;
				
				public int Count { get; private set;  }
				
				public float Rate { get { return _sum / Count; } }
				
				public Aggregator Aggregate(float top)
				{
					return new Aggregator
					{
						_sum = this._sum + top,
						Count = this.Count + 1
					};
				}
			}
			
			/// <summary>
			/// Links one progress stream to ProgressContent. Each reported value is stored and
			/// triggers a recompute; Dispose removes the handler and recomputes without it.
			/// </summary>
			class Mediator : IDisposable, IProgress<float>
			{
				private IDisposable _proceedSubscription;
				private Action _update;
				private Action<Mediator> _unregister;
				
				internal Mediator(IObservable<float> progressUpdated, Action update, Action<Mediator> unregister)
				{
					_update = update;
					_unregister = unregister;
					Progress = 0;
					_proceedSubscription = progressUpdated
						.Subscribe(x => Report(x));
				}
				
				public float Progress { get; private set; }

				public void Report(float value)
				{
					Progress = value;
					if (_update != null)
					{
						_update();
					}
				}
				
				public void Dispose()
				{
					// _update is cleared before unsubscribing, so a late Report only stores its
					// value and does not refresh the Slider.
					_update = null;
					_proceedSubscription.Dispose();
					_unregister(this);
				}
			}
		}

		/// <summary>
		/// Same as the cancellable overload, but with CancellationToken.None and no progress
		/// stream.
		/// </summary>
		public Task LoadingOn(AsyncAction starter)
		{
			return LoadingOn(starter, CancellationToken.None);
		}
	}
}
