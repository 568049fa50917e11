/*
 * Input field that grows its LayoutElement's min height to fit the typed text, never below its
 * starting min height. Start records that height, sets the margin and lets text overflow
 * vertically; every value change then calls Resize.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.UI
{
	[RequireComponent(typeof (LayoutElement))]
	public class ExpansionInputField : OcInputField
	{
		LayoutElement _layoutElement;
		// ExpansionInputFieldの余白
		int _margin;
		float _defaultHeight;

		protected override void Start()
		{
			// 設定しているLayoutElementを取得
			_layoutElement = GetComponent<LayoutElement>();

			// 設定しているLayoutElementのMinHeight取得
			_defaultHeight = _layoutElement.minHeight;

			// A font size of 28 gives a margin of 14.
			_margin = this.textComponent.fontSize / 2;
			// textComponentのoverflowMode設定
			this.textComponent.verticalOverflow = VerticalWrapMode.Overflow;

			// 入力欄の行数に応じて初期設定しているLayoutElemetHeightを変動させる
			onValueChanged.AddListener(s => {Resize();});
		}

		void Resize()
		{
			// 入力欄テキスト取得
			var inputText = this.text;
			// textComponentの大きさ取得
			var size = this.textComponent.rectTransform.rect.size;
			// 質問を表示するのに、必要な高さを取得する
			var settings = this.textComponent.GetGenerationSettings(size);
			settings.generateOutOfBounds = false;
			var generator = new TextGenerator();
			// With starting height 60, a measured 90 sets the min height to 90, while 40 leaves it
			// at 60.
			var height = generator.GetPreferredHeight(inputText, settings) + _margin;

			// 高さ(塊)に変動があった時
			if (height > this.textComponent.rectTransform.rect.height - _margin || height < this.textComponent.rectTransform.rect.height + _margin)
			{
				// LayoutElementの高さを計算した値に設定
				_layoutElement.minHeight = Mathf.Max(_defaultHeight, height);
			}
		}
	}
}
