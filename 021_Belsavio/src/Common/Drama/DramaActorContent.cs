/*
 * Shows one drama actor bound to a DramaActorContentModel and turns model changes into focus,
 * face, emotion, effect and hide calls on its base class. When the data context changes, it waits
 * for the base handling, loads the actor object, sets the container scale and side clipping from
 * Position, places the emotion and then shows the actor. Jump and swell effects run as coroutines
 * that store the container's starting position or scale in shared fields, so a later effect can
 * put them back. Each effect that is started cancels the previous one through one
 * CancellationTokenSource, which is also cancelled on destroy.
 */
namespace Belsavio.Common.Drama
{
	using WelneLio;
	using WelneLio.UI;
	using WelneLio.UI.Controls;
	using WelneLio.UI.Controls.BindingTarget;
	using Belsavio.DataModels;
	using Belsavio.ResourceModel;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Threading;
	using UniRx;
	using UnityEngine;
	using UnityEngine.UI;

	using System.Threading.Tasks;
	using GeneratedCommon.Tasks;

	[DataContextType(typeof(DramaActorContentModel))]
	public class DramaActorContent : DramaActorContentBase, IComposite, IDataContextType, IAssetConsumer
	{
		[SerializeField]
		private AlphaRectMask2D _actorMask = null;

		[SerializeField]
		private RectTransform _maskRect = null;

		/// <summary>
		/// Token source of the most recent actor effect; GetCancellationToken replaces it and
		/// OnDestroyInternal cancels it.
		/// </summary>
		private CancellationTokenSource _cts;

		/// <summary>
		/// Anchored position saved by JumpIterator while a jump runs; it is null once the jump ends
		/// or SetEffectActor has restored it.
		/// </summary>
		private Vector2? _effectStartPos;

		/// <summary>
		/// Local scale saved by SwellIterator while a swell runs, cleared the same way as
		/// _effectStartPos.
		/// </summary>
		private Vector3? _effectStartScale;

		Type IDataContextType.DataContextType
		{
			get { return typeof(DramaActorContentModel); }
		}

		public DramaActorContentModel ViewModel
		{
			get
			{
				return (DramaActorContentModel)DataContext;
			}
		}

		public DramaActorContent()
		{
		}

		/// <summary>
		/// Subscribes to context and property changes, then runs the same five setters once when a
		/// model is already present.
		/// </summary>
		private void OnStart()
		{
			DataContextChanged
				.Subscribe(dc =>
				{
					if (ViewModel == null)
					{
						return;
					}

					SetFocus(ViewModel?.Focus ?? false);
					SetFaceType(ViewModel?.FaceType);
					SetEmotionType(ViewModel?.EmotionType ?? EmotionType.None);
					SetEffectActor(ViewModel?.EffectActor);
					SetHideActor(ViewModel?.HideActor);
				});
			SourcePropertyChangedEvent
				.Subscribe(value =>
				{
					// Names whose case only breaks, such as ImageId or Position, do nothing here,
					// and names not listed are ignored as well.
					switch (value.EventArgs.PropertyName)
					{
						case "ImageId":
							break;
						case "Focus":
							SetFocus(ViewModel?.Focus ?? false);
							break;
						case "FaceType":
							SetFaceType(ViewModel?.FaceType);
							break;
						case "EmotionType":
							SetEmotionType(ViewModel?.EmotionType ?? EmotionType.None);

							break;
						case "EffectActor":
							SetEffectActor(ViewModel?.EffectActor);
							break;
						case "HideActor":
							SetHideActor(this.ViewModel?.HideActor);
							break;
						case "Message":
							break;
						case "Position":
							break;
						case "ShowDuration":
							break;
						case "AppearanceType":
							break;
					}
				});
			if (ViewModel != null)
			{
				SetFocus(ViewModel?.Focus ?? false);
				SetFaceType(ViewModel?.FaceType);
				SetEmotionType(ViewModel?.EmotionType ?? EmotionType.None);
				SetEffectActor(ViewModel?.EffectActor);
				SetHideActor(this.ViewModel?.HideActor);
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();
		}

		protected override Task OnDataContextChangedAsync(CancellationToken ct)
		{
			return TaskHelper.StartCoroutine(OnDataContextChangedIterator(ct));
		}

		/// <summary>
		/// The steps run in order: the actor object must be loaded before transform, clipping and
		/// emotion placement can use it, and ShowActor comes last.
		/// </summary>
		private IEnumerator OnDataContextChangedIterator(CancellationToken ct)
		{
			yield return base.OnDataContextChangedAsync(ct);

			var initializeTask = this.InitializeActorAsync(ViewModel);
			yield return initializeTask;
			var actorObject = initializeTask.Result;

			SetActorTransform(actorObject, ViewModel.Position);
			SetActorClipping(actorObject);
			SetEmotionPosition(actorObject);

			ShowActor();
		}

		private void SetActorTransform(GameObject actorObject, DramaAlignment position)
		{
			// Center actors are drawn at 1.2 times size; every other alignment uses 1.
			var scale = position == DramaAlignment.Center
				? new Vector3(1.2f, 1.2f, 1f) : new Vector3(1, 1, 1);
			_actorContainer.localScale = scale;
		}

		private void SetActorClipping(GameObject actorObject)
		{
			// Only Left and Right actors are masked; other alignments turn the mask off and keep
			// the container position.
			if (ViewModel.Position != DramaAlignment.Left && ViewModel.Position != DramaAlignment.Right)
			{
				_actorMask.enabled = false;
				return;
			}

			_actorMask.enabled = true;
			var isLeft = ViewModel.Position == DramaAlignment.Left;

			{
				var containerLocalPosition = _actorContainer.localPosition;
				// Left and Right mirror each other: Left puts the container at x -300 and the mask
				// at 480, and Right uses 300 and -480.
				containerLocalPosition.x = isLeft ? -300 : 300;
				_actorContainer.localPosition = containerLocalPosition;
			}
			{
				var maskContainerLocalPosition = _maskRect.localPosition;
				maskContainerLocalPosition.x = isLeft ? 480 : -480;
				_maskRect.localPosition = maskContainerLocalPosition;
			}

			// The 60 border goes in the first component for Left and in the third for Right.
			Vector4 border = isLeft ? new Vector4(60.0f, 0, 0, 0) : new Vector4(0, 0, 60.0f, 0);
			_actorMask.ModifyBorder(border, false, DramaActorExtensions.GetModifiedMaterial(actorObject));
		}

		private void SetFocus(bool value)
		{
			if (ViewModel == null)
			{
				return;
			}
			// In Unity UI a later sibling draws over earlier ones, so a focused side actor's
			// parent moves to the front; Center actors keep their order.
			if (ViewModel.Position != DramaAlignment.Center && value)
			{
				transform.parent.SetAsLastSibling();
			}
			SetFocusInternal(value);
		}

		private void SetFaceType(FacialType? value)
		{
			SetFaceTypeInternal(value);
		}

		private void SetEmotionType(EmotionType value)
		{
			this.SetEmotionTypeInternal(value);
		}

		/// <summary>
		/// Cancels the token handed to the previous effect, then creates and returns a new one.
		/// </summary>
		private CancellationToken GetCancellationToken()
		{
			if (_cts != null)
			{
				_cts.Cancel();
			}
			_cts = new CancellationTokenSource();
			return _cts.Token;
		}

		private void SetHideActor(DramaActionHideActor value)
		{
			if (value == null)
			{
				return;
			}
			if (ViewModel == null)
			{
				return;
			}
			// Unity's overloaded equality makes a destroyed component compare equal to null, so a
			// destroyed view is skipped.
			if (this == null)
			{
				return;
			}
			this.SetHideActorInternal(value);
		}

		protected override void OnDestroyInternal()
		{
			if (_cts != null)
			{
				_cts.Cancel();
			}
		}

		private void SetEffectActor(DramaActionEffectActor value)
		{
			if (value == null)
			{
				return;
			}
			if (value.ActorEffectType == ActorEffectType.None)
			{
				return;
			}
			// Taking the token first cancels a running jump or swell before it can reset itself,
			// which is why the saved values are restored next.
			var ct = this.GetCancellationToken();
			// Puts back the position and scale an effect that was just stopped had not restored yet.
			if (_effectStartPos.HasValue)
			{
				_actorContainer.anchoredPosition = _effectStartPos.Value;
				_effectStartPos = null;
			}
			if (_effectStartScale.HasValue)
			{
				_actorContainer.localScale = _effectStartScale.Value;
				_effectStartScale = null;
			}

			switch (value.ActorEffectType)
			{
				case ActorEffectType.Jump:
					// Without a Value the jump height is 200.
					float jumpHight = value.Value.HasValue ? (float)value.Value : 200;
					TaskHelper.StartCoroutine(JumpIterator(
								_actorContainer,
								jumpHight,
								DramaDialogModel.GetDuration(value)
						), ct, gameObject).FireAndForget();

					break;

				case ActorEffectType.Swell:

					// Without a Value the scale grows by 2 at its peak, so a scale of 1 reaches 3
					// halfway through.
					float swellScale = value.Value.HasValue ? (float)value.Value : 2;
					TaskHelper.StartCoroutine(SwellIterator(
								_actorContainer,
								swellScale,
								DramaDialogModel.GetDuration(value)
						), ct, gameObject).FireAndForget();
					break;

				case ActorEffectType.Shake:
				// Shake and Dameged both run the same shake.
				case ActorEffectType.Dameged:

					var direction = EffectShake.Direction.HorizontalAndVertical;
					var effectType = EffectShake.Style.EaseOut;

					EffectShake.ShakeAsync(_actorContainer.gameObject, DramaDialogModel.GetDuration(value), 16f, 4, direction, effectType, ct);
					break;

				case ActorEffectType.None:
					break;
			}
		}

		/// <summary>
		/// Loads an effect prefab named after the effect type, destroys it after its particle
		/// system's duration, and waits the given duration.
		/// </summary>
		private IEnumerator EffectIterator(ActorEffectType type, float duration, CancellationToken ct)
		{
			var name = type.ToString();

			var loadTask = _actorContainer.gameObject.SetDramaActorEffectPrefabAsync(this.GetAssetManager(), name, ct);
			yield return loadTask;
			GameObject effect = loadTask.Result;

			if (effect == null)
			{
				yield break;
			}

			var ps = effect.GetComponent<ParticleSystem>();
			if (ps != null)
			{
				TaskHelper
					.Delay(ps.duration, this)
					.Then(_ =>
					{
						if (effect != null)
						{
							AsyncFrameworkElement.Destroy(effect);
						}
					})
					.FireAndForget();
			}
			yield return TaskHelper.Delay(duration, this);
		}

		private IEnumerator JumpIterator(RectTransform tr, float jumpHight, float duration)
		{
			var startPos = tr.anchoredPosition;
			_effectStartPos = startPos;

			float elapsed = 0;
			while (true)
			{
				var rate = elapsed / duration;
				// The height follows half a sine wave: with jumpHight 200, rate 0.5 gives 200 and
				// rate 0 gives 0.
				var h = jumpHight * Mathf.Sin(180 * rate * Mathf.Deg2Rad);
				var pos = startPos + new Vector2(0, h);
				tr.anchoredPosition = pos;

				yield return null;
				elapsed += Time.deltaTime;
				// The check comes after the frame wait, so rate stays below 1 inside the loop, and
				// the final position is set after it.
				if (elapsed >= duration)
				{
					break;
				}
			}
			// Clearing the saved value stops SetEffectActor from restoring it again.
			tr.anchoredPosition = startPos;
			_effectStartPos = null;
		}

		private IEnumerator SwellIterator(RectTransform tr, float scale, float duration)
		{
			var startPos = tr.localScale;
			_effectStartScale = startPos;

			float elapsed = 0;
			while (true)
			{
				var rate = elapsed / duration;
				var h = scale * Mathf.Sin(180 * rate * Mathf.Deg2Rad);
				// The swell adds the same amount to x and y and leaves z unchanged.
				var pos = startPos + new Vector3(h, h, 0);
				tr.localScale = pos;

				yield return null;
				elapsed += Time.deltaTime;
				if (elapsed >= duration)
				{
					break;
				}
			}
			tr.localScale = startPos;
			_effectStartScale = null;
		}
	}
}
