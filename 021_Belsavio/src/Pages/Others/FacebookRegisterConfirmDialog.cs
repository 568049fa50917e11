/*
 * Shows a dialog about a Facebook account and a portable account, asking yes or no or offering
 * only Close, and closes with a bool result. StartInternal fills the fixed localized texts, wires
 * the three buttons and their sounds, then calls OnStart. OnStart binds the model now and again on
 * each data context change. SetBindingThis picks the title, texts and visible buttons from the
 * model's IsError and Message.
 */
using System;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Others
{
	/// <summary>
	/// The attribute and the explicit DataContextType both name FacebookRegisterConfirmDialogModel
	/// as the expected context type.
	/// </summary>
	[DataContextType(typeof(FacebookRegisterConfirmDialogModel))]
	public class FacebookRegisterConfirmDialog : ResultDialogBase<bool>, IDataContextType
	{
		[SerializeField]
		Text _titleText;

		[SerializeField]
		Text _descriptionText;

		[SerializeField]
		Text _userNameLabelText;

		[SerializeField]
		Text _userNameText;

		[SerializeField]
		Text _portableAccountLabelText;

		[SerializeField]
		Text _portableAccountText;

		[SerializeField]
		Text _warningText;

		[SerializeField]
		Text _confirmationText;

		[SerializeField]
		CommonButton _cancelButton;

		[SerializeField]
		CommonButton _okButton;

		[SerializeField]
		CommonButton _closeButton;

		Type IDataContextType.DataContextType
		{
			get { return typeof(FacebookRegisterConfirmDialogModel); }
		}

		public FacebookRegisterConfirmDialogModel ViewModel
		{
			// Direct cast: a context of another type throws InvalidCastException, and a null one
			// gives null, which OnStart skips.
			get { return (FacebookRegisterConfirmDialogModel)DataContext; }
		}

		void OnStart()
		{
			this.DataContextChanged
				.Subscribe(dc =>
				{
					if (ViewModel == null)return;
					SetBindingThis(ViewModel);
				});

			SourcePropertyChangedEvent
				.Subscribe(value =>
				{
					switch (value.EventArgs.PropertyName)
					{
						case "UserName": break;
						case "PortableAccountId": break;
					}
				});

			// Covers a data context that is already present when OnStart runs; later changes reach
			// the subscription above.
			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			
			_descriptionText.text = ScriptLocalization.TermDefinition_FacebookRegisterConfirmDialog.AssociatedAccount;
			_userNameLabelText.text = ScriptLocalization.TermDefinition_Common.Account;
			_portableAccountLabelText.text = ScriptLocalization.TermDefinition_Common.PotableAccount;
			_warningText.text = ScriptLocalization.TermDefinition_FacebookRegisterConfirmDialog.NoPortableAccountWarning;
			_okButton.Label = ScriptLocalization.TermDefinition.Yes;
			_cancelButton.Label = ScriptLocalization.TermDefinition.No;
			_closeButton.Label = ScriptLocalization.TermDefinition.Close;

			// No and Close call Close without a result, while Yes closes with true; the
			// subscriptions are kept in Disposables.
			Disposables.Add(_cancelButton.Click.Subscribe(_ => Close()));
			Disposables.Add(_okButton.Click.Subscribe(_ => Close(true)));
			Disposables.Add(_closeButton.Click.Subscribe(_ => Close()));

			_okButton.Sound = SoundEffectNames.Ok;
			_cancelButton.Sound = SoundEffectNames.Cancel;
			_closeButton.Sound = SoundEffectNames.Cancel;

			OnStart();
		}

		/// <summary>
		/// IsError, meaning no portable account, shows the warning and only Close. Otherwise only
		/// Yes and No are shown, together with the account id. A model's Message (the account page's)
		/// takes the confirmation's place, with no warning and no account id.
		/// </summary>
		private void SetBindingThis(FacebookRegisterConfirmDialogModel value)
		{
			_userNameText.text = value.UserName;
			// Example: a model built from a user name with no account id has IsError true and no
			// Message, so the warning and Close show. A model built with a message and YesNo has
			// IsError false, so Yes and No show and the warning is hidden.
			_warningText.gameObject.SetActive(value.IsError && value.Message == null);
			_okButton.gameObject.SetActive(!value.IsError);
			_cancelButton.gameObject.SetActive(!value.IsError);
			_closeButton.gameObject.SetActive(value.IsError);

			if (value.IsError)
			{
				_titleText.text = ScriptLocalization.TermDefinition_Common.Warning.InsertAutoSpacing();
				// With a Message, the account text is cleared to null instead of showing
				// NoRegistered.
				_portableAccountText.text = value.Message == null ? ScriptLocalization.TermDefinition_FacebookRegisterConfirmDialog.NoRegistered : null;
				_confirmationText.text = value.Message ?? ScriptLocalization.TermDefinition_FacebookRegisterConfirmDialog.NeedsRegisterPortableAccount;
			}
			else
			{
				_titleText.text = ScriptLocalization.TermDefinition_Common.Confirm.InsertAutoSpacing();
				_portableAccountText.text = value.PortableAccountId;
				_confirmationText.text = value.Message ?? ScriptLocalization.TermDefinition_FacebookRegisterConfirmDialog.MigrateFacebookAccountConfirmnation;
			}
		}
	}
}
