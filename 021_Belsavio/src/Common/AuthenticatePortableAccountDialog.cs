/*
 * Shows a dialog that asks for a portable account ID and password and closes with the entered pair
 * as its result, or with null on cancel. StartInternal sets the localized texts, character limits
 * and alphanumeric content types, then OnStart copies the view model's Id and Password into the
 * two input fields. OnStart also keeps the fields in step through DataContextChanged and the
 * source property change stream. Button clicks are bound per data context, and their subscriptions
 * go into DataContextDisposables. The result is read from the input fields at click time, not from
 * the view model, so the caller receives what the user typed.
 */
using WelneLio;
using WelneLio.UI.Controls;

using System;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Linq;

using I2.Loc;
using Belsavio.DataModels;
using Belsavio.Dialog;
using WelneLio.UI;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Belsavio.Common
{
	/// <summary>
	/// ポータブルアカウント認証ダイアログ
	/// </summary>
	[DataContextType(typeof(AuthenticatePortableAccountDialogModel))]
	public class AuthenticatePortableAccountDialog : ResultDialogBase<PortableAccount>, IComposite, IDataContextType, IDialogUser
	{


		[SerializeField]
		private Text _titleText = default;

		[SerializeField]
		private Text _descriptionText = default;

		[SerializeField]
		private List<PortableAccountField> _fields = default;


		[SerializeField]
		private List<CommonButton> _footerButtons = default;




		Type IDataContextType.DataContextType
		{
			get
			{
				return typeof( AuthenticatePortableAccountDialogModel );
			}
		}

		public AuthenticatePortableAccountDialogModel ViewModel
		{
			get
			{
				return ( AuthenticatePortableAccountDialogModel ) DataContext;
			}
		}


		private void OnStart()
		{

			// Binds the buttons again and rewrites both fields whenever the data context is
			// replaced, doing nothing while no view model is set.
			DataContextChanged
				.Subscribe( ( dc ) =>
				{
					if( ViewModel == null ) return;
					this.SetBindingThis( ViewModel );

					this.SetId( ViewModel == null ? null : ViewModel.Id );
					this.SetPassword( ViewModel == null ? null : ViewModel.Password );
				} );

			// Only the Id and Password notifications are acted on; any other property name falls
			// through the switch.
			this.SourcePropertyChangedEvent
				.Subscribe( value =>
				{
					switch( value.EventArgs.PropertyName )
					{

						case "Id":
							this.SetId( ViewModel == null ? null : ViewModel.Id );
							break;

						case "Password":
							this.SetPassword( ViewModel == null ? null : ViewModel.Password );
							break;

					}
				} );

			// Covers a view model that was assigned before the DataContextChanged subscription
			// above existed.
			if( ViewModel != null )
			{
				this.SetBindingThis( ViewModel );

				this.SetId( ViewModel == null ? null : ViewModel.Id );
				this.SetPassword( ViewModel == null ? null : ViewModel.Password );

			}
		}




		/// <summary>
		/// キャンセルボタン
		/// </summary>
		private CommonButton NegativeButton => this._footerButtons[ 0 ];

		/// <summary>
		/// 認証ボタン
		/// </summary>
		private CommonButton PositiveButton => this._footerButtons[ 1 ];

		/// <summary>
		/// ポータブルアカウントID表示領域
		/// </summary>
		private PortableAccountField IdField => this._fields[ 0 ];

		/// <summary>
		/// ポータブルアカウントパスワード表示領域
		/// </summary>
		private PortableAccountField PasswordField => this._fields[ 1 ];

		/// <summary>
		/// The base start runs first and OnStart last, so both input fields are configured before
		/// the view model's values are written into them.
		/// </summary>
		protected override void StartInternal()
		{
			base.StartInternal();

			this._titleText.text = ScriptLocalization.TermDefinition_Common.PotableAccount;
			this._descriptionText.text = ScriptLocalization.TermDefinition_AuthenticatePortableAccountDialog.Description;
			this.IdField.Label.text = ScriptLocalization.TermDefinition_PortableAccountDialog.AccountId;
			this.PasswordField.Label.text = ScriptLocalization.TermDefinition_PortableAccountDialog.Password;
			this.NegativeButton.Label = ScriptLocalization.TermDefinition_Common.Cancel;

			this.IdField.Input.characterLimit = ViewConstants.PortableAccountIdCharacterUpperLimit;
			this.IdField.Input.placeholder.GetComponent<Text>().text = ScriptLocalization.TermDefinition_PortableAccountDialog.EnterAccountId;
			this.IdField.Input.contentType = InputField.ContentType.Alphanumeric;

			this.PasswordField.Input.characterLimit = ViewConstants.PortableAccountPasswordCharacterUpperLimit;
			this.PasswordField.Input.placeholder.GetComponent<Text>().text = ScriptLocalization.TermDefinition_PortableAccountDialog.EnterPassword;
			this.PasswordField.Input.contentType = InputField.ContentType.Alphanumeric;

			this.PositiveButton.Label = ScriptLocalization.TermDefinition_Common.Authentication;

			this.OnStart();
		}




		#region Binding to DataProperty


		private void SetBindingThis( AuthenticatePortableAccountDialogModel value )
		{
			this.PositiveButton
				.Click
				.Subscribe( _ =>
				{
					// Builds the result from the current input texts rather than from the view
					// model.
					this.Close( new PortableAccount( this.IdField.Input.text, this.PasswordField.Input.text ) );
				} )
				.AddTo( this.DataContextDisposables );


			this.NegativeButton
				.Click
				.Subscribe( _ =>
				{
					// A null account is how a caller tells a cancel apart from a submitted pair.
					this.Close( null );
				} )
				.AddTo( this.DataContextDisposables );

		}



		private void SetId( string value )
		{
			this.IdField.Input.text = value;
		}



		private void SetPassword( string value )
		{
			this.PasswordField.Input.text = value;
		}





		#endregion



		/// <summary>
		/// Groups one entry's container object, caption text and input field for the inspector.
		/// Reading it from the list yields a copy of the struct, but the components it references
		/// are shared, so setting Label.text or Input properties still changes the scene objects.
		/// </summary>
		[Serializable]
		private struct PortableAccountField
		{
			[SerializeField]
			private GameObject _group;
			public GameObject Group
			{
				set
				{
					this._group = value;
				}
				get
				{
					return this._group;
				}
			}



			[SerializeField]
			private Text _label;
			public Text Label
			{
				set
				{
					this._label = value;
				}
				get
				{
					return this._label;
				}
			}



			[SerializeField]
			private InputField _input;
			public InputField Input
			{
				set
				{
					this._input = value;
				}
				get
				{
					return this._input;
				}
			}

		}
	}
}
