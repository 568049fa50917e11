/*
 * A dialog that lets the user type a chat message and returns it as its string result when sent.
 * Once started, it wires the cancel and send buttons for the current FieldPositionSendDialogModel.
 * It also copies the model's Title, Description and DefaultMessage into the two texts and the
 * input placeholder. The same copy runs again whenever the data context is replaced or one of
 * those three properties raises a change. Sending with an empty box closes with the model's
 * DefaultMessage, so the placeholder text is exactly what gets sent.
 */
using System;
using System.ComponentModel;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.DataModels;
using TaskNavigation.Navigatables.Dialogs;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Field
{
    [DataContextType(typeof(FieldPositionSendDialogModel))]
    public class FieldPositionSendDialog : ResultDialogBase<string>, IDataContextType
    {
        public FieldPositionSendDialog()
        {
        }

        #region Properties

        Type IDataContextType.DataContextType
        {
            get { return typeof(FieldPositionSendDialogModel); }
        }

        public FieldPositionSendDialogModel ViewModel
        {
            get { return (FieldPositionSendDialogModel)DataContext; }
        }

        #endregion

        /// <summary>
        /// Subscriptions are made first so that later context swaps and property changes reach the
        /// widgets. The trailing calls cover a model that was already set before start.
        /// </summary>
        void OnStart()
        {
            DataContextChanged
                .Subscribe(dc =>
                {
                    SetBindingThis(ViewModel);
                    _textTitle.text = ViewModel?.Title;
                    _textDescription.text = ViewModel?.Description;
                    SetDefaultMessage(ViewModel?.DefaultMessage);
                });
            SourcePropertyChangedEvent
                .Subscribe(value =>
                {
                    switch (value.EventArgs.PropertyName)
                    {
                        case "Title":
                            {
                                _textTitle.text = ViewModel?.Title;
                                break;
                            }
                        case "Description":
                            {
                                _textDescription.text = ViewModel?.Description;
                                break;
                            }
                        case "DefaultMessage":
                            {
                                SetDefaultMessage(ViewModel?.DefaultMessage);
                                break;
                            }
                    }
                });
            SetBindingThis(ViewModel);
            _textTitle.text = ViewModel?.Title;
            _textDescription.text = ViewModel?.Description;
            SetDefaultMessage(ViewModel?.DefaultMessage);
        }

        #region Visual

        [SerializeField]
        Text _textTitle;

        [SerializeField]
        Text _textDescription;

        [SerializeField]
        InputField _messageInputField;

        [SerializeField]
        CommonButton _cancelButton;

        [SerializeField]
        CommonButton _sendButton;

        protected override void StartInternal()
        {
            // Button sounds and labels are fixed before OnStart does the first binding, and they
            // do not depend on the model.
            base.StartInternal();
            _cancelButton.Sound = SoundEffectNames.Cancel;
            _cancelButton.Label = ScriptLocalization.TermDefinition_Common.Cancel;
            _sendButton.Sound = SoundEffectNames.Ok;
            _sendButton.Label = ScriptLocalization.TermDefinition_Common.Submit;
            OnStart();
        }

        /// <summary>
        /// Returns without subscribing when there is no model, so the buttons do nothing until one
        /// is set. The subscriptions are collected in DataContextDisposables rather than the
        /// dialog's own Disposables.
        /// </summary>
        void SetBindingThis(FieldPositionSendDialogModel value)
        {
            if (value == null)
                return;
            DataContextDisposables
                .Add(_cancelButton.Click
                    .Subscribe(_ =>
                    {
                        Close();
                    }));
            DataContextDisposables
                .Add(_sendButton.Click
                    .Subscribe(_ =>
                    {
                        // A null or empty box falls back to the DefaultMessage of the model
                        // captured when binding happened. For example, a blank box sends the
                        // model's "(position)name" text.
                        var message = _messageInputField.text;
                        if (!string.IsNullOrEmpty(message))
                            Close(message);
                        else
                            Close(value.DefaultMessage);
                    }));
        }

        void SetDefaultMessage(string value)
        {
            // Writes into the placeholder's Text component, so the user sees in the empty box the
            // text that will be sent if they submit without typing.
            _messageInputField.placeholder.GetComponent<Text>().text = value;
        }

        #endregion
    }
}
