/*
 * Bends a scrolling list into an arc of radius 510 by shifting each item's first child sideways.
 * Whenever the item's world y changes, its y in viewport space is treated as a point on the circle
 * and the cosine of that angle gives the offset.
 */
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio {
	/// <summary>
	/// CircleMenu用のLayoutElement
	/// </summary>
	[ExecuteInEditMode]
	public class CircleMenuLayoutElement : CommonView {
		float _y;
		RectTransform _child;
		ScrollRect _scrollRect;

		float _radius = 510f; 

		RectTransform Child => _child ?? (_child = transform.GetChild(0).GetComponent<RectTransform>());
		ScrollRect ScrollRect => _scrollRect ?? (_scrollRect = gameObject.GetComponentInParent<ScrollRect>());

        protected override void StartInternal () {
            base.StartInternal ();
            SetPosition ();
		}

		protected virtual void LateUpdate () {
			if (_y == transform.position.y) {
				return;
			}

			SetPosition ();
		}

		void SetPosition () {
			_y = transform.position.y;

			var position = transform.localPosition;
			if (ScrollRect != null) {
				position = ScrollRect.viewport.InverseTransformPoint (transform.position);
			}

			// y = 255 gives asin(0.5) = 30°, x = 510 × 0.866 ≈ 441.7, so the child sits at −68.3;
			// y = 0 gives 0, and |y| past the radius is clamped, giving −510.
			var th = Mathf.Asin (Mathf.Clamp (position.y / _radius, -1f, 1f));
			var x = _radius * Mathf.Cos (th);

			var childPosition = Child.anchoredPosition;
			childPosition.x = x - _radius;
			Child.anchoredPosition = childPosition;
		}
	}
}
