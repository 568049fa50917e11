/*
 * Shows a single text input dialog configured by a CommonTextInputDialogModel and closes with the
 * entered string once it passes the model's Validate check. SetData copies every model value into
 * the bound setters, and SourcePropertyChanged copies only the one property that was named. The
 * LimitCount setter derives the character limit, the limit caption, the field layout and the
 * counter, and the field's value-change listener keeps the counter current while the user types.
 * OK runs validation as a coroutine that either shows a warning and leaves the dialog open or
 * closes with the text; Cancel closes without passing a text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;

using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.Common;
using WelneLio.Support.Unity;
using WelneLio.UI;
using WelneLio.UI.Controls;
using TaskNavigation.Navigatables.Dialogs;

namespace Belsavio.Common
{
	/// <summary>
	/// 共通テキスト入力ダイアログ
	/// </summary>
	[DataContextType(typeof(CommonTextInputDialogModel))]
	public partial class CommonTextInputDialog : ResultDialogBase<string>, IDataContextType
	{
		/// <summary>
		/// 1行あたりの文字数
		/// </summary>
		private const int MaxCharacterPerLine = 24;

		/// <summary>
		/// 1行あたりの高さ
		/// </summary>
		private const int CharacterHeight = 28;

		/// <summary>
		/// 入力フィールドのpadding
		/// </summary>
		private const int InputFieldPadding = 34;


		[SerializeField]
		private Text _titleText;

		[SerializeField]
		private Text _descriptionText;

		[SerializeField]
		private InputField _textInputField;

		[SerializeField]
		private LayoutElement _inputFieldLayout;

		[SerializeField]
		private Text _limitText;

		[SerializeField]
		private Text _countText;

		[SerializeField]
		private List<CommonButton> _footerButtons;

		/// <summary>
		/// Minimum length; 0 means no minimum, and the LimitCount setter reads it to pick the
		/// caption format.
		/// </summary>
		private int _requiredCount;
		private int _limitCount;
		/// <summary>
		/// Stored text that UsePlaceholder later places either as the placeholder or as the initial
		/// input.
		/// </summary>
		private String _defaultText;

		Type IDataContextType.DataContextType
		{
			get
			{
				return typeof( CommonTextInputDialogModel );
			}
		}

		private CommonButton CancelButton => this._footerButtons[ 0 ];

		private CommonButton OkButton => this._footerButtons[ 1 ];

		/// <summary>
		/// Labels and sounds set here are defaults; OkButtonName can later replace the OK label
		/// when the model supplies a non-empty name.
		/// </summary>
		protected override void OnInitialized( CancellationToken ct )
		{
			this.CancelButton.Label = ScriptLocalization.TermDefinition_Common.Cancel;
			this.OkButton.Label = ScriptLocalization.TermDefinition_Common.Decision;
			this.OkButton.Sound = SoundEffectNames.Ok;

			this.OkButton
				.Click
				.Subscribe( _ =>
				{
					this.OnOkButtonClicked();
				}
				);

			this.CancelButton.Sound = SoundEffectNames.Cancel;
			this.CancelButton
				.Click
				.Subscribe( _ =>
				{
					this.Close();
				} );

			// The counter follows the current text length, e.g. 5 typed characters with a limit of
			// 20 show "5/20".
			this._textInputField
				.onValueChanged.AddListener( s =>
				{
					this.UpdateCharacterCount( s.Length );
				} );
		}

		[BindingProperty( "Title" )]
		public string Title
		{
			set
			{
				this._titleText.text = value;
			}
		}

		[BindingProperty( "Description" )]
		public string Description
		{
			set
			{
				this._descriptionText.text = value;
			}
		}

		[BindingProperty( "RequiredCount" )]
		public int RequiredCount
		{
			get
			{
				return this._requiredCount;
			}
			set
			{
				this._requiredCount = value;
			}
		}

		[BindingProperty( "LimitCount" )]
		public int LimitCount
		{
			get
			{
				return this._limitCount;
			}
			set
			{
				// RequiredCount must already be set, because the caption depends on it. With
				// RequiredCount 0 and limit 20 the max-characters format is used; RequiredCount 3
				// with limit 3 gives the exact-count format; RequiredCount 2 with limit 10 gives
				// the between format.
				this._limitCount = value;
				this._textInputField.characterLimit = this._limitCount;

				String limitStr = String.Format( ScriptLocalization.TermDefinition_CommonTextInputDialog.MaxCharactersFormat, value );
				if( this.RequiredCount != 0 )
				{
					if( this._limitCount != this.RequiredCount )
						limitStr = String.Format( ScriptLocalization.TermDefinition_CommonTextInputDialog.BetweenToCharactersFormat, this.RequiredCount, this._limitCount );
					else
						limitStr = String.Format( ScriptLocalization.TermDefinition_CommonTextInputDialog.RequiresCharactersFormat, value );
				}

				this._limitText.text = limitStr;

				this.SetLayout( this._limitCount );
				// Resets the counter, so it shows 0/limit until the field's value changes.
				this.UpdateCharacterCount( 0 );
			}
		}

		[BindingProperty( "ValidationType" )]
		public InputFieldManager.ValidationType ValidationType
		{
			get
			{
				return this._textInputField.GetComponent<InputFieldManager>().Validation;
			}
			set
			{
				this._textInputField.GetComponent<InputFieldManager>().Validation = value;
			}
		}

		[BindingProperty( "DefaultText" )]
		public string DefaultText
		{
			get
			{
				return this._defaultText;
			}
			set
			{
				this._defaultText = value;
			}
		}

		[BindingProperty( "UsePlaceholder" )]
		public bool UsePlaceholder
		{
			set
			{
				// Depends on DefaultText being set first: true shows it only as a hint and leaves
				// the field's text as it is, false puts it into the field as editable text.
				if( value )
					this._textInputField.placeholder.GetComponent<Text>().text = this._defaultText;
				else
					this._textInputField.text = this._defaultText;
			}
		}

		[BindingProperty( "ContentType" )]
		public InputField.ContentType ContentType
		{
			set
			{
				this._textInputField.contentType = value;
			}
		}

		[BindingProperty( "OkButtonName" )]
		public string OkButtonName
		{
			set
			{
				// A null or empty name keeps the Decision label set in OnInitialized.
				if( !String.IsNullOrEmpty( value ) )
					this.OkButton.Label = value;
			}
		}

		[BindingProperty( "Caution" )]
		public string Caution
		{
			set
			{
				// Appends to the caption built by LimitCount, so it must be applied after
				// LimitCount, or the caption set there replaces the note.
				if( !String.IsNullOrEmpty( value ) )
					this._limitText.text += " " + value;
			}
		}

		/// <summary>
		/// Up to 24 characters fit one centred line; above that the field becomes multi-line and
		/// left-aligned, and its minimum height grows per line. For a limit of 60: ceil(60 / 24) =
		/// 3 lines, so minHeight = 34 + 28 × 3 = 118.
		/// </summary>
		private void SetLayout( int count )
		{
			var placeHolder = this._textInputField.placeholder.GetComponent<Text>();

			if( count <= MaxCharacterPerLine )
			{
				this._textInputField.lineType = InputField.LineType.SingleLine;
				this._textInputField.textComponent.alignment = TextAnchor.UpperCenter;
				placeHolder.alignment = TextAnchor.UpperCenter;
			}
			else
			{
				this._textInputField.lineType = InputField.LineType.MultiLineNewline;
				this._textInputField.textComponent.alignment = TextAnchor.UpperLeft;
				placeHolder.alignment = TextAnchor.UpperLeft;

				int count_line = UnityEngine.Mathf.CeilToInt( ( float ) count / MaxCharacterPerLine );

				this._inputFieldLayout.minHeight = InputFieldPadding + ( CharacterHeight * count_line );
			}
		}

		private void UpdateCharacterCount( int count )
		{
			this._countText.text = $"{count}/{this.LimitCount}";
		}



		/// <summary>
		/// Validation runs as a coroutine so the warning message can be waited on; the click
		/// handler does not await the task it starts.
		/// </summary>
		private void OnOkButtonClicked()
			=> TaskApplicationExtensions.FireAndForget( TaskHelper.StartCoroutine( this.ExecuteIterator() ) );


		/// <summary>
		/// An invalid text shows why and keeps the dialog open; a valid one closes it with the text.
		/// </summary>
		private System.Collections.IEnumerator ExecuteIterator()
		{
			var text = this._textInputField.text;
			// Validate returns an empty string on success and a localized message otherwise.
			var error = this.ViewModel.Validate( text );
			if( !string.IsNullOrEmpty( error ) )
			{
				yield return this.Group.ShowWarningMessageAsync( error );
				yield break;
			}
			this.Close( text );
		}

		/// <summary>
		/// ビューモデル（データコンテキスト）を取得します。
		/// </summary>
		public CommonTextInputDialogModel ViewModel
			=> ( CommonTextInputDialogModel ) this.DataContext;

		protected override void SetData( object source )
		{
			// A null source leaves the dialog unchanged.
			if( source == null || this == null )
				return;

			var data = source as CommonTextInputDialogModel;
			// A non-null source of any other type is rejected, with its type name in the message.
			if( data == null )
				throw new InvalidCastException( source.GetType() + " can't cast " + typeof( Belsavio.Common.CommonTextInputDialogModel ).FullName );

			base.SetData( source );

			this.SetData( data );
		}

		/// <summary>
		/// Assignment order matters: RequiredCount before LimitCount for the caption, LimitCount
		/// before Caution so the note is appended, not overwritten, and DefaultText before
		/// UsePlaceholder so the right text is placed.
		/// </summary>
		private void SetData( CommonTextInputDialogModel data )
		{
			this.Title = data.Title;
			this.Description = data.Description;
			this.RequiredCount = data.RequiredCount;
			this.LimitCount = data.LimitCount;
			this.ValidationType = data.ValidationType;
			this.DefaultText = data.DefaultText;
			this.UsePlaceholder = data.UsePlaceholder;
			this.ContentType = data.ContentType;
			this.OkButtonName = data.OkButtonName;
			this.Caution = data.Caution;
		}

		protected override void OnPropertyChanged( object sender, PropertyChangedEventArgs e )
		{
			base.OnPropertyChanged( sender, e );

			var data = this.DataContext as CommonTextInputDialogModel;
			if( data == null )
				return;
		}

		protected override void SourcePropertyChanged( object sender, PropertyChangedEventArgs e )
		{
			base.SourcePropertyChanged( sender, e );

			var data = this.DataContext as CommonTextInputDialogModel;
			if( data == null )
				return;

			// Each name is checked on its own and copies only that value, so a LimitCount change
			// rebuilds the caption from the RequiredCount currently held.
			if( e.PropertyName == "Title" )
				this.Title = data.Title;
			if( e.PropertyName == "Description" )
				this.Description = data.Description;
			if( e.PropertyName == "RequiredCount" )
				this.RequiredCount = data.RequiredCount;
			if( e.PropertyName == "LimitCount" )
				this.LimitCount = data.LimitCount;
			if( e.PropertyName == "ValidationType" )
				this.ValidationType = data.ValidationType;
			if( e.PropertyName == "DefaultText" )
				this.DefaultText = data.DefaultText;
			if( e.PropertyName == "UsePlaceholder" )
				this.UsePlaceholder = data.UsePlaceholder;
			if( e.PropertyName == "ContentType" )
				this.ContentType = data.ContentType;
			if( e.PropertyName == "OkButtonName" )
				this.OkButtonName = data.OkButtonName;
			if( e.PropertyName == "Caution" )
				this.Caution = data.Caution;
		}
	}
}
