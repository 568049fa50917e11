/*
 * Provides a text field and a submit button for entering a collaboration code on a document item.
 * OnStart binds once for the initial model and again on every change to a non-null model.
 * SetBindingThis hooks the submit click, and SetLabel copies the model's label onto the button. A
 * submit first checks the input, then hands the code to a CollaborationCodeActivator taken from
 * the data bag, without awaiting the result.
 */
using System;
using WelneLio.UI.Controls;
using Belsavio.Common;
using Belsavio.Controls;
using GeneratedCommon.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.DataModels;
using Belsavio.Dialog;
using TaskNavigation.Navigatables.Dialogs;
using WelneLio;

namespace Belsavio.Pages.Announcement
{
	[DataContextType(typeof(DocumentItemCollaborationCodeInputContentModel))]
	public class AnnouncementDetailCollaborationCodeInputContent : CommonView, IComposite, IDataContextType, IDialogUser
	{
		[SerializeField] OcInputField _input;
		[SerializeField] CommonButton _submitButton;

        System.Type IDataContextType.DataContextType => typeof(DocumentItemCollaborationCodeInputContentModel);

        public DocumentItemCollaborationCodeInputContentModel ViewModel => (DocumentItemCollaborationCodeInputContentModel)DataContext;

        private void OnStart()
        {
            DataContextChanged
                .Subscribe(dc =>
                {
                    if (ViewModel == null) return;
                    SetBindingThis(ViewModel);
                    SetLabel(ViewModel == null ? null : ViewModel.Label);
                });

            // 初期値の設定
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetLabel(ViewModel == null ? null : ViewModel.Label);
            }
        }

        /// <summary>初期化関数</summary>
        protected override void StartInternal()
        {
            base.StartInternal();

            OnStart();
            // The placeholder is localized only when the input's placeholder graphic carries a
            // Text component; otherwise it keeps whatever it had.
            Text placeholderText = _input.placeholder.GetComponent<Text>();
            if (placeholderText != null)
            {
                placeholderText.text = I2.Loc.ScriptLocalization.TermDefinition_CollaborationCodeInputContent.InputSerialCode;
            }
        }

		/// <summary>
		/// The handler captures the model passed in, so the code is built with that instance's
		/// CollaborationMasterId. Each call adds one more click subscription to
		/// DataContextDisposables.
		/// </summary>
		private void SetBindingThis(DocumentItemCollaborationCodeInputContentModel value)
		{
			DataContextDisposables.Add(
				_submitButton.Click.Subscribe(_ =>
				{
					// Null or empty input shows the same localized prompt as a warning and sends
					// nothing; text made only of whitespace still goes through.
					if (string.IsNullOrEmpty(_input.text))
					{
						this.GetDialogGroup().ShowWarningMessageAsync(I2.Loc.ScriptLocalization.TermDefinition_CollaborationCodeInputContent.InputSerialCode);
						return;
					}
					var activator = this.GetDataBagValue<CollaborationCodeActivator>();
					var code = new CollaborationCode(value.CollaborationMasterId, _input.text);
					activator.ActivateCollaborationCodeAsync(this, code).FireAndForget();
				})
			);
		}

		private void SetLabel(string value)
		{
			_submitButton.Label = value;
		}
	}
}
