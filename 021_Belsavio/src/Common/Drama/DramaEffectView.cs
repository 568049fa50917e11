/*
 * Plays one drama effect action and returns a task that completes when the effect ends, so callers
 * can await it. Flash loads a prefab onto the layer in front of the actors and fades it in and
 * out. Shake jitters the configured shake targets, and None only waits out the action's duration.
 * A token that is already cancelled returns a completed task at once, and so does any effect type
 * without a case.
 */
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using UnityEngine;

namespace Belsavio.Common.Drama
{
	/// <summary>
	/// ドラマエフェクトの表示ビュー。
	/// </summary>
	public class DramaEffectView : CommonView, IAssetConsumer
	{
		/// <summary>
		/// Must hold at least two layers, since LowerLayer and UpperLayer read indexes 0 and 1.
		/// </summary>
		[SerializeField]
		private GameObject[] _effectLayers;

		[SerializeField]
		private GameObject[] _shakeTargets;

		// 背景と立ち絵の間
		private GameObject LowerLayer { get { return _effectLayers[0]; } }

		// 立ち絵より前
		private GameObject UpperLayer { get { return _effectLayers[1]; } }

		public Task StartEffectAsync(
			DramaActionEffect effect,
			CancellationToken ct)
		{
			if (ct.IsCancellationRequested)
				return Task.CompletedTask;
			switch (effect.DramaEffectType)
			{
				// throughは遷移開始と終了が非同期に実行される
				case DramaEffectType.Flash:
					return TaskHelper.StartCoroutine(FlashIterator(effect, ct), null);
				case DramaEffectType.Shake:
					var direction = EffectShake.Direction.HorizontalAndVertical;
					var style = EffectShake.Style.EaseOut;

					// Uses strength 16 and moves the targets on every 4th frame, with an ease-out
					// so the jitter fades over the effect's duration.
					return EffectShake.ShakeAsync(
						this._shakeTargets,
						DramaDialogModel.GetDuration(effect),
						16, 4, direction, style, ct);
				case DramaEffectType.Blur:
					return TaskHelper.StartCoroutine(BlurIterator(effect, ct), null);
				case DramaEffectType.Blink:
					return TaskHelper.StartCoroutine(BlinkIterator(effect, ct), null);
				// 間隔を空ける
				case DramaEffectType.None:
					return DramaDialog.AwaitDuration(effect, ct);
				default:
					return Task.CompletedTask;
			}
		}

		private IEnumerator FlashIterator(
			DramaActionEffect effect,
			CancellationToken ct)
		{
			// The prefab is looked up by the effect type's name.
			var loadTask = UpperLayer.SetDramaSceneEffectPrefabAsync(
				this.GetAssetManager(),
				effect.DramaEffectType.ToString(),
				ct
			);
			yield return loadTask;

			var target = loadTask.Result;
			if (target == null)
				yield break;

			var image = target.GetComponent<UnityEngine.UI.Image>();
			if (image != null)
				image.color = effect.Color.ToUnityColor();

			var canvas = target.GetComponent<CanvasGroup>();
			if (canvas == null)
				yield break;

			// Fades in over half the duration, then out over the other half. With the default 0.1,
			// each fade takes 0.05.
			yield return canvas.FadeAsync(1, DramaDialogModel.GetDuration(effect) * 0.5f, ct);
			yield return canvas.FadeAsync(0, DramaDialogModel.GetDuration(effect) * 0.5f, ct);

			if (target != null)
				AsyncFrameworkElement.Destroy(target);
		}

		private IEnumerator BlurIterator(
			DramaActionEffect effect,
			CancellationToken ct)
		{
			yield return null;
		}

		private IEnumerator BlinkIterator(
			DramaActionEffect effect,
			CancellationToken ct)
		{
			yield return null;
		}
	}
}
