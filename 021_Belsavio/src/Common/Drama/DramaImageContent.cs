/*
 * Shows one animated image during a drama sequence. The model carries the animation id, fade-in
 * duration, animator trigger, position and scale. The view loads the matching prefab into its
 * container and keeps it in step with the model. When the view starts, and again whenever its data
 * context changes, it drops the previous image and starts a new load. It also applies trigger,
 * position and scale at once, and later property changes reapply only the setting they name.
 * Hiding goes through the model's async event, which the view answers by fading its canvas group
 * to zero.
 */
using System;
using System.Collections;
using System.Threading.Tasks;
using UniRx;
using UnityEngine;
using SystemAsync;
using WelneLio;
using WelneLio.Timeline;
using WelneLio.UI.Controls;
using WelneLio.Inventories;
using WelneLio.ComponentModel;
using GeneratedCommon;
using GeneratedCommon.Data;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.ResourceModel;

namespace Belsavio.Common.Drama
{
	public class DramaImageContentModel : BindableBase, IIdentifiable
	{
		/// <summary>
		/// Backs the Hide event. The task HideAsync returns comes from invoking these handlers, so
		/// a caller can await the fade a subscribed view runs.
		/// </summary>
		private			AsyncHandlerList<float>		_hide		= new AsyncHandlerList<float>();

		Identity		IIdentifiable.Id			=> (Identity) this.Id;
		/// <summary>
		/// Identity mirrors AnimationId, so two models showing the same animation report the same
		/// id.
		/// </summary>
		public 	int		Id							=> this.AnimationId;

		public 			int							AnimationId		{ get; private set; }
		public			float						Duration		{ get; private set; }
		public			string						Trigger			{ get; private set; }
		public			Belsavio.DataModels.Position		Position		{ get; private set; }
		public			double?						Scale			{ get; private set; }

		public			IAsyncEvent<float>			Hide			=> this._hide;

		/// <summary>
		/// Values are copied once from the action. Only Trigger changes afterwards, through
		/// ChangeAnimation, so Position and Scale stay as built.
		/// </summary>
		public DramaImageContentModel(DramaActionShowAnimation animation, float duration)
		{
			this.AnimationId	= animation.AnimationId;
			this.Duration		= duration;
			this.Trigger		= animation.Trigger;
			this.Position		= animation.Position;
			this.Scale			= animation.Scale;
		}

		/// <summary>
		/// Raising the change for Trigger makes a bound view fire the new trigger on the loaded
		/// prefab's animator.
		/// </summary>
		public	void	ChangeAnimation(string trigger)
		{
			this.Trigger		= trigger;
			this.OnPropertyChanged(nameof(this.Trigger));
		}

		public	Task	HideAsync(float dulation)
		{
			return this._hide.InvokeAsync(this, dulation);
		}
	}

	[WelneLio.DataContextType(typeof(DramaImageContentModel))]
	public class DramaImageContent : WelneLio.UI.Controls.CommonView, WelneLio.UI.Controls.IComposite, WelneLio.IDataContextType, Belsavio.ResourceModel.IAssetConsumer
	{
		[SerializeField]
		private				CanvasGroup	_rootCanvasGroup		= default(CanvasGroup);
		[SerializeField]
		private				GameObject	_imageContainer			= default(GameObject);
		/// <summary>
		/// The prefab instance currently shown; it is destroyed before each new context starts its
		/// own load.
		/// </summary>
		private				GameObject	_imageObject			= default(GameObject);
		/// <summary>
		/// Bumped once per bind; each load coroutine captures it and compares it again after its
		/// await, to tell whether it has been superseded.
		/// </summary>
		private				int			_loadVersion			= 0;

		Type		WelneLio.IDataContextType.DataContextType	=> typeof(DramaImageContentModel);

		public DramaImageContentModel	ViewModel	=> (DramaImageContentModel)this.DataContext;

		/// <summary>
		/// The final block repeats the context-changed handler because a context set before start
		/// raises no later change for this view to react to.
		/// </summary>
		private void	OnStart()
		{
			this.DataContextChanged
				.Subscribe(dc =>
				{
					if (this.ViewModel == null)
						return;
					this.SetBindingThis(this.ViewModel);
					this.SetTrigger(this.ViewModel?.Trigger);
					this.SetPosition(this.ViewModel?.Position);
					this.SetScale(this.ViewModel?.Scale);
				});
			this.SourcePropertyChangedEvent
				.Subscribe(value =>
				{
					// Only Trigger, Position and Scale change what is on screen. The image and its
					// fade-in are fixed at bind time, and Hide is handled through its own
					// subscription, so the other names do nothing here.
					switch (value.EventArgs.PropertyName)
					{
					case nameof(this.ViewModel.Id):
					case nameof(this.ViewModel.AnimationId):
					case nameof(this.ViewModel.Duration):
						break;
					case nameof(this.ViewModel.Trigger):
						this.SetTrigger(this.ViewModel?.Trigger);
						break;
					case nameof(this.ViewModel.Position):
						this.SetPosition(this.ViewModel?.Position);
						break;
					case nameof(this.ViewModel.Scale):
						this.SetScale(this.ViewModel?.Scale);
						break;
					case nameof(this.ViewModel.Hide):
						break;
					default:
						break;
					}
				});

			if (this.ViewModel != null)
			{
				this.SetBindingThis(this.ViewModel);
				// This can run while the prefab is still loading. SetTrigger then does nothing,
				// and the load coroutine applies the trigger again after its fade-in.
				this.SetTrigger(this.ViewModel?.Trigger);
				this.SetPosition(this.ViewModel?.Position);
				this.SetScale(this.ViewModel?.Scale);
			}
		}

		protected 	override	void 	StartInternal()
		{
			base.StartInternal();

			this.OnStart();
		}

		private	void	SetBindingThis(DramaImageContentModel value)
		{
			if (this._imageObject != null)
				Destroy(this._imageObject);

			// Two quick binds bump this to 1 and then 2. The first load, holding 1, finishes after
			// the second bind and throws its instance away.
			this._loadVersion++;
			// Run as a coroutine on this GameObject and not awaited, so SetBindingThis returns
			// before the prefab exists.
			this.SetBindingThisIterator(value)
				.StartCoroutine(this.gameObject)
				.FireAndForget();

			// The Hide subscription is added to the context's disposables, so it is kept with the
			// other subscriptions of the bound model.
			this.DataContextDisposables.Add(value.Hide.Subscribe(this.OnHide));
		}

		private	IEnumerator	SetBindingThisIterator(DramaImageContentModel value)
		{
			var		version		= this._loadVersion;
			var		loadTask	= this._imageContainer.SetDramaImagePrefabAsync(this.GetAssetManager(), value.AnimationId, this.CancelOnDestroy);
			yield return loadTask;

			// A newer context started its own load meanwhile, so this image is dropped.
			if (version != this._loadVersion)
			{
				// A load can finish with no instance, so only a non-null result is destroyed.
				if (loadTask.Result != null)
					Destroy(loadTask.Result);
				yield break;
			}

			this._imageObject		= loadTask.Result;
			// If the view was destroyed while loading, this throws and stops the coroutine before
			// any sorting, fade or trigger.
			this.CancelOnDestroy.ThrowIfCancellationRequested();

			this.SetSortingLayer();

			// Fades the root in to full opacity over the model's Duration; the trigger fires only
			// after the fade completes.
			yield return this._rootCanvasGroup.FadeAsync(1f, value.Duration, this.CancelOnDestroy);

			this.SetTrigger(value.Trigger);
		}

		private	void	SetTrigger(string value)
		{
			// An empty trigger, a missing image or a prefab without an Animator leaves the
			// animation untouched.
			if (!string.IsNullOrEmpty(value) && this._imageObject != null)
			{
				var		animator	= this._imageObject.GetComponent<Animator>();
				if (animator != null)
					animator.SetTrigger(value);
			}
		}

		private	void	SetPosition(Belsavio.DataModels.Position value)
		{
			// A null Position recentres the container at its parent's origin instead of keeping
			// the old offset.
			this._imageContainer.transform.localPosition	= (value == null )? Vector2.zero: value.ToVector2();
		}

		private	void	SetScale(double? value)
		{
			// A null Scale keeps whatever scale the container already had, unlike Position, which
			// resets.
			if (value.HasValue)
			{
				var		scale	= (float)value.Value;
				this._imageContainer.transform.localScale	= new Vector3(scale, scale, 1f);
			}
		}

		private void SetSortingLayer()
		{
			// The image draws with the sorting layer and order of the nearest parent Canvas;
			// without one, renderers keep their own settings.
			var		canvas		= this.gameObject.GetComponentInParent<Canvas>();
			if (canvas == null)
				return;

			var		layerName	= canvas.sortingLayerName;
			var		order		= canvas.sortingOrder;

			// Passing true includes inactive children, so renderers enabled later by the animation
			// also get the same sorting.
			foreach (var renderer in this.GetComponentsInChildren<Renderer>(true))
			{
				renderer.sortingLayerName	= layerName;
				renderer.sortingOrder		= order;
			}

		}

		private	Task	OnHide(object sender, float duration)
		{
			// Unity's overloaded equality makes this true once the component is destroyed, so a
			// late hide resolves at once instead of fading a dead canvas group.
			if (this == null)
				return Task.CompletedTask;

			return this._rootCanvasGroup.FadeAsync(0f, duration, this.CancelOnDestroy);
		}
	}
}
