/*
 * Shows a number or text badge, capping numbers at 99 with a trailing plus. It hides the badge by
 * setting its canvas group alpha to zero when the value is zero or the text is empty.
 */
using UnityEngine;
using UnityEngine.UI;
using WelneLio.UI.Controls;

namespace Belsavio
{
	public class CommonBadge : CommonView
	{
		private const int MaxBadgeCount = 99;

		[SerializeField]
		private Text _badgeText;

		[SerializeField]
		private CanvasGroup _canvasGroup;

		public void SetData(int value)
		{
			if (_badgeText != null)
			{
				// For 150, number is 99 and plus is true, so the text reads 99+.
				var number = Mathf.Min(MaxBadgeCount, value);
				var plus = value > MaxBadgeCount;
				_badgeText.text = $"{number}{(plus ? "+" : string.Empty)}";
			}

			ToggleActive(value != 0);
		}

		public void SetData(string text)
		{
			if (_badgeText != null)
			{
				_badgeText.text = text;
			}

			ToggleActive(!string.IsNullOrEmpty(text));
		}

		void ToggleActive(bool isActive)
		{
			var alpha = isActive ? 1 : 0;
			_canvasGroup.alpha = alpha;
		}
	}
}
