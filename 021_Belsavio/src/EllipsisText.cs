/*
 * Cuts UI Text that overflows its box and ends it with "..", checking in LateUpdate only when the
 * text differs from the last one seen. A layout generator, fed the text with spaces swapped for
 * dots, counts visible characters; AppendEllipsis then truncates and keeps trimming until the text
 * fits. _cachedText is taken after truncation, so the shortened text is not processed again.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio {
	/// <summary>
	/// Textがはみ出したときに".."を末尾につけて表示する(空白は"."に置き換えて計測する)
	/// </summary>
	[RequireComponent(typeof(Text))]
	[ExecuteInEditMode]
	public class EllipsisText : MonoBehaviour {
		string _cachedText;
		RectTransform _transform;
		Text _uiText;

		[SerializeField, Tooltip("TextのRectTransformが可変の場合、ここで明示的にサイズを指定する。")]
		Vector2 _rectSize = Vector2.zero;

		public Text UIText {
			get { return _uiText; }
		}

		void Start () {
			_uiText = GetComponent<Text>();
			_transform = GetComponent<RectTransform>();
		}

		void LateUpdate () {
			if (_cachedText == _uiText.text) {
				return;
			}

			var textGenerator = _uiText.cachedTextGeneratorForLayout;

			if (IsOverflow) {
				// A zero component of _rectSize falls back to the RectTransform's size, floored at
				// 0.
				var size = new Vector2(_rectSize.x == 0 ? Mathf.Max(0, _transform.rect.size.x) : _rectSize.x, _rectSize.y == 0 ? Mathf.Max(0, _transform.rect.size.y) : _rectSize.y);
				textGenerator.Populate(_uiText.text.Replace(' ', '.'), _uiText.GetGenerationSettings(size));
				AppendEllipsis(textGenerator.characterCountVisible);
			}
		    
			_cachedText = _uiText.text;
		}

		public void AppendEllipsis(int count) {
			var textBuilder = new StringBuilder();

			if (_uiText.text.Length > 0) {
				// Keeps count − 1 characters to leave room for the dots: 10 visible characters
				// leave 9 plus "..".
				textBuilder.Append(_uiText.text.Remove(Mathf.Max(0,count-1)));
			}
			textBuilder.Append("..");
			_uiText.text = textBuilder.ToString();

			// Each pass removes the character just before ".." until the text fits or only ".." is
			// left.
			while (IsOverflow && textBuilder.Length > 2) {
				textBuilder.Remove(_uiText.text.Length-3, 1);
				_uiText.text = textBuilder.ToString();
			}
		}

		bool IsOverflow {
			get {
				var width = _rectSize.x == 0 ? Mathf.Max(0, _transform.rect.size.x) : _rectSize.x;
				var height = _rectSize.y == 0 ? Mathf.Max(0, _transform.rect.size.y) : _rectSize.y;
                
				//文字がRectTransformから規制したのは、preferredX、preferredY、両方が必要
				return _uiText.preferredWidth > width && _uiText.preferredHeight > height;
			}
		}
	}
}
