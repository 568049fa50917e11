/*
 * Carries the settings for one text input dialog and checks a candidate text against them. Every
 * property has a private setter, so the settings are fixed at construction. The optional
 * parameters default to no minimum length, standard content type, Update mode, and no custom OK
 * label or caution.
 */
using System;

using WelneLio;
using WelneLio.Common;
using UnityEngine;
using UnityEngine.UI;


namespace Belsavio.Common
{
	public class CommonTextInputDialogModel
	{
		public CommonTextInputDialogModel(
			String title,
			String description,
			String defaultText,
			int	limitCount,
			InputFieldManager.ValidationType validationType,
			bool usePlaceholder = false,
			int requiredCount = 0,
			InputField.ContentType contentType = InputField.ContentType.Standard,
			InputDialogMode mode = InputDialogMode.Update,
			string okButtonName = null,
			string caution = null)
		{
			this.Title = title;
			this.Description = description;
			this.DefaultText = defaultText;
			this.LimitCount = limitCount;
			this.ValidationType = validationType;
			this.UsePlaceholder = usePlaceholder;
			this.RequiredCount = requiredCount;
			this.ContentType = contentType;
			this.Mode = mode;
			this.OkButtonName = okButtonName;
			this.Caution = caution;
		}
		/// <summary>
		/// タイトル
		/// </summary>
		public string Title
		{
			get;
			private set;
		}

		/// <summary>
		/// ダイアログの説明文
		/// </summary>
		public string Description
		{
			get;
			private set;
		}

		/// <summary>
		/// 表示するデフォルトの文章
		/// </summary>
		public string DefaultText
		{
			get;
			private set;
		}

		/// <summary>
		/// プレースホルダーを使用するか
		/// </summary>
		public bool UsePlaceholder
		{
			get;
			private set;
		}

		/// <summary>
		/// 編集可能な文字数
		/// </summary>
		public int LimitCount
		{
			get;
			private set;
		}

		/// <summary>
		/// 入力値のバリデーションタイプ
		/// </summary>
		public InputFieldManager.ValidationType ValidationType
		{
			get;
			private set;
		}

		/// <summary>
		/// バリデーションエラーを吐くか(指定文字数以下でエラー)
		/// </summary>
		public int RequiredCount
		{
			get;
			private set;
		}

		/// <summary>
		/// InputFieldのContentType
		/// </summary>
		public InputField.ContentType ContentType
		{
			get;
			private set;
		}

		/// <summary>
		/// 変更点or新規
		/// </summary>
		public InputDialogMode Mode
		{
			get;
			private set;
		}

		/// <summary>
		/// OKボタンのロケール名
		/// </summary>
		public string OkButtonName
		{
			get;
			private set;
		}

		/// <summary>
		/// 注釈
		/// </summary>
		public string Caution
		{
			get;
			private set;
		}

		public enum InputDialogMode
		{
			New,
			Update
		}

		/// <summary>
		/// Returns an empty string when the text is accepted and a localized message otherwise; the
		/// dialog stays open on any non-empty result. Null, empty or whitespace-only text,
		/// including text made only of newlines, fails first. Then the length is compared with
		/// RequiredCount: with RequiredCount 3, "ab" (length 2) gets the minimum-length message
		/// while "abc" passes; with RequiredCount 0, any non-blank text passes.
		/// </summary>
		public string Validate(string str)
		{
			// null、空文字か多段改行でエラー
			if (string.IsNullOrWhiteSpace(str) || String.IsNullOrEmpty(str.Replace("\n", string.Empty)))
				return I2.Loc.ScriptLocalization.TermDefinition_CommonTextInputDialog.PleaseEnterCharacter;

			if (str.Length < this.RequiredCount)
				return string.Format(I2.Loc.ScriptLocalization.TermDefinition_CommonTextInputDialog.MinimumNeedToEnterCharactersFormat, this.RequiredCount);

			return string.Empty;
		}
	}
}
