/*
 * Fires the Animator's "Start" trigger, optionally first sizing the menu and its scrolling to an
 * item count.
 */
using UnityEngine;

namespace Belsavio {

	/// <summary>
	/// CircleMenuのAnimationを再生するクラス
	/// </summary>
	public class CircleMenuAnimator : MonoBehaviour {
		const int MaxDisplayCount = 5;
		const float CellSizeY = 130f;

		[SerializeField] Animator _animator;
		[SerializeField] UnityEngine.UI.ScrollRect _scrollRect;

		public void StartInitialAnimation () {
			StartAnimation ();
		}

		public void StartInitialAnimation (int count) {
			var rect = GetComponent<RectTransform> ();
			var sizeDelta = rect.sizeDelta;
			// Eight items give 130 × 5 = 650 high with vertical scrolling on; three give 390 with
			// it off.
			sizeDelta.y = CellSizeY * Mathf.Min (count, MaxDisplayCount);
			rect.sizeDelta = sizeDelta;

			if (_scrollRect != null) {
				_scrollRect.vertical = (count > MaxDisplayCount);
			}

			StartAnimation ();
		}

		void StartAnimation () {
			_animator.SetTrigger ("Start");
		}
	}
}
