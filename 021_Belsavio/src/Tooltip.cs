/*
 * Shows a text balloon for a target object and fades it in. It keeps the balloon horizontally
 * inside the world rectangle of the nearest enabled parent Mask, or else the parent Canvas,
 * captured once at start. Each LateUpdate re-clamps the balloon when its size changes and fades it
 * out once the selected object is no longer the target.
 */
using UnityEngine;
using UnityEngine.UI;
using WelneLio;
using Belsavio.DataModels;
using WelneLio.UI.Controls;
using WelneLio.Timeline;
using UnityEngine.EventSystems;

namespace Belsavio
{
	public class Tooltip : CommonView
	{
		#region Component

		[SerializeField]
		private CanvasGroup _tooltipGroup;
		[SerializeField]
		private Canvas _tooltipCanvas;
		[SerializeField]
		private Text _tooltipText;
		[SerializeField]
		private RectTransform _balloonTransform;

		private bool _isFocused = false;
		private GameObject _target;
		private Rect? _rect;
		private Vector2 _size = Vector2.zero;

		private Canvas _parentCanvas;

		#endregion

		/// <summary>
		/// The bounds are computed once, so later moves or resizes of the mask or canvas are not
		/// picked up.
		/// </summary>
		protected override void StartInternal()
		{
			this._parentCanvas = GetComponentInParent<Canvas>();
			var mask = GetComponentInParent<Mask>();
			if (mask != null && mask.enabled)
			{
				this._rect = GetWorldRect(mask.rectTransform);
			}
			else
			{
				this._rect = GetWorldRect(this._parentCanvas.GetComponent<RectTransform>());
			}
		}

		private static Rect GetWorldRect(RectTransform rectTransform)
		{
			var corners = new Vector3[4];
			rectTransform.GetWorldCorners(corners);
			// Corner 0 is bottom-left and corner 2 is top-right, giving the min and max.
			return Rect.MinMaxRect(corners[0].x, corners[0].y, corners[2].x, corners[2].y);
		}

		public void Show(GameObject target, string text, bool isOverride = false)
		{
			this._isFocused = true;
			this._target = target;

			// Places the tooltip canvas on the parent's sorting layer, one sorting order above the
			// parent canvas.
			if (isOverride && _tooltipCanvas != null && _parentCanvas != null)
			{
				this._tooltipCanvas.overrideSorting = true;
				this._tooltipCanvas.sortingLayerName = this._parentCanvas.sortingLayerName;
				this._tooltipCanvas.sortingOrder = this._parentCanvas.sortingOrder + 1;
			}

			this._tooltipText.text = text;

			FadeTooltip(true);
		}

		public void AdjustPosition()
		{
			if (_rect == null)
			{
				return;
			}
			// Width in world units. Example: with bounds xMin 0, a center x of 30 and a width of
			// 100, the left edge sits at -20, so the balloon moves right by 20 to center 50. The
			// right edge is then checked the same way.
			var width = this._balloonTransform.rect.width * this._balloonTransform.lossyScale.x;
			var rect = _rect.Value;

			var xMin = this._balloonTransform.position;
			xMin.x -= (width / 2);
			if (xMin.x < rect.xMin)
			{
				var position = this._balloonTransform.position;
				position.x -= xMin.x - rect.xMin;
				this._balloonTransform.position = position;
			}

			var xMax = this._balloonTransform.position;
			xMax.x += (width / 2);
			if (xMax.x > rect.xMax)
			{
				var position = this._balloonTransform.position;
				position.x -= xMax.x - rect.xMax;
				this._balloonTransform.position = position;
			}
		}

		private void FadeTooltip(bool fadeIn)
		{
			// Starts from the current alpha, so a fade reversed midway continues from where it is.
			var anim = new FloatAnimation()
			{
				Duration = new Duration(100),
				From = this._tooltipGroup.alpha,
				To = fadeIn ? 1 : 0
			};
			anim.StartAsync(() =>
			{
				if (this._tooltipGroup != null)
				{
					this._tooltipGroup.alpha = anim.Value;
				}
			});
		}

		protected virtual void LateUpdate()
		{
			if (_isFocused)
			{
				if (_size != this._balloonTransform.sizeDelta)
				{
					this.AdjustPosition();
					_size = this._balloonTransform.sizeDelta;
				}

				var selected = EventSystem.current.currentSelectedGameObject;
				// With no target, the tooltip never fades out here.
				if (this._target != null && selected != this._target)
				{
					FadeTooltip(false);
					this._isFocused = false;
				}
			}
		}

		protected override void OnDisableInternal()
		{
			base.OnDisableInternal();
			this._tooltipGroup.alpha = 0;
		}
	}
}
