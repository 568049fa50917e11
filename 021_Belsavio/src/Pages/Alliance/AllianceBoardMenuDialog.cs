/*
 * Shows a menu of actions for an alliance board post and closes with an AllianceBoardMenuResult
 * naming the chosen action. StartInternal labels the buttons and subscribes their clicks: edit and
 * close end the dialog at once. Notify, remove and the pin toggle first run a yes/no confirmation
 * coroutine and close only on yes. The pin toggle's label and click handler depend on the view
 * model, so they are bound through SetBindingThis whenever a model is present or the data context
 * changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.UI.Controls.BindingTarget;
using TaskNavigation.Navigatables.Dialogs;
using Belsavio.DataModels;
using Belsavio.Dialog;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

namespace Belsavio.Pages.Alliance
{
    [DataContextType(typeof(AllianceBoardMenuDialogModel))]
    public class AllianceBoardMenuDialog : ResultDialogBase<AllianceBoardMenuResult>, IDataContextType, IDialogUser
    {
        public AllianceBoardMenuDialog()
        {
        }

        Type IDataContextType.DataContextType => typeof(AllianceBoardMenuDialogModel);

        public AllianceBoardMenuDialogModel ViewModel => (AllianceBoardMenuDialogModel)DataContext;

        #region Attachment

        [SerializeField]
        Text _titleText;

        [SerializeField]
        List<global::Belsavio.CommonButton> _menuButtons;

        /// <summary>
        /// Buttons are taken by position in the serialized list (0 edit, 1 notify, 2 pin toggle, 3
        /// remove), so it must hold at least four buttons in this order or these getters throw.
        /// </summary>
        private CommonButton EditButton => _menuButtons[0];
        private CommonButton NotifyButton => _menuButtons[1];
        private CommonButton SetToImportantButton => _menuButtons[2];
        private CommonButton RemoveButton => _menuButtons[3];

        [SerializeField]
        CommonButton _closeButton;

        #endregion

        private void OnStart()
        {
            // Rebinds the pin toggle whenever a new model arrives; a null context is ignored.
            DataContextChanged.Subscribe((_) =>
            {
                if (ViewModel == null) return;

                SetBindingThis(ViewModel);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(ViewModel.CanOperate):
                        break;
                    case nameof(ViewModel.IsImportant):
                        break;
                }
            });

            // Binds immediately when a model is already set at start.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            OnStart();

            _titleText.text = ScriptLocalization.TermDefinition_AllianceBoardMenuDialog.AllianceBoardMenu;

            EditButton.Label = ScriptLocalization.TermDefinition_AllianceBoardMenuDialog.EditMessage;
            NotifyButton.Label = ScriptLocalization.TermDefinition_AllianceBoardMenuDialog.PostToAllianceChat;
            RemoveButton.Label = ScriptLocalization.TermDefinition_AllianceBoardMenuDialog.DeleteMessage;

            _closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;
            _closeButton.Sound = SoundEffectNames.Cancel;

            EditButton
                .Click
                .Subscribe(() => { Close(AllianceBoardMenuResult.Edit); })
                .AddTo(Disposables);

            // The confirmation runs as a fire-and-forget coroutine, so the click handler returns
            // at once and the dialog stays open while the question is shown.
            NotifyButton
                .Click
                .Subscribe(() => { TaskHelper.StartCoroutine(ConfirmNotifyIterator()).FireAndForget(); })
                .AddTo(Disposables);

            RemoveButton
                .Click
                .Subscribe(() => { TaskHelper.StartCoroutine(ConfirmRemoveIterator()).FireAndForget(); })
                .AddTo(Disposables);

            // Close is the result held until a button supplies another one.
            Result = AllianceBoardMenuResult.Close;
            _closeButton
                .Click
                .Subscribe(() => { Close(AllianceBoardMenuResult.Close); })
                .AddTo(Disposables);
        }

        /// <summary>
        /// Each call adds a further click subscription to DataContextDisposables; the handler
        /// captures this model and passes its IsImportant to the confirmation. A pinned post shows
        /// Unpin, an unpinned one the pin label; this label is not set in StartInternal.
        /// </summary>
        private void SetBindingThis(AllianceBoardMenuDialogModel value)
        {
            DataContextDisposables.Add(SetToImportantButton
                .Click
                .Subscribe(() => { TaskHelper.StartCoroutine(ConfirmChangeImportantFlagIterator(value.IsImportant)).FireAndForget(); }));

            SetToImportantButton.Label = value.IsImportant ? ScriptLocalization.TermDefinition_AllianceBoardMenuDialog.Unpin : ScriptLocalization.TermDefinition_AllianceBoardMenuDialog.PinAtTopOfTheBoard;
        }

        /// <summary>
        /// Waits for the yes/no answer; on no it ends without closing, so the menu stays usable; on
        /// yes the dialog closes with Remove.
        /// </summary>
        IEnumerator ConfirmRemoveIterator()
        {
            var cr = this.GetDialogGroup().ShowConfirmationMessageAsync(ScriptLocalization.TermDefinition_AllianceBoardMenuDialog.ConfirmRemoveData, CommonDialogMode.YesNo);
            yield return cr;

            if (!cr.Result)
            {
                yield break;
            }

            Close(AllianceBoardMenuResult.Remove);
        }

        /// <summary>
        /// Same flow as removal, closing with Notify only when the user confirms.
        /// </summary>
        IEnumerator ConfirmNotifyIterator()
        {
            var cr = this.GetDialogGroup().ShowConfirmationMessageAsync(ScriptLocalization.TermDefinition_AllianceBoardMenuDialog.ConfirmNotifyData, CommonDialogMode.YesNo);
            yield return cr;

            if (!cr.Result)
            {
                yield break;
            }

            Close(AllianceBoardMenuResult.Notify);
        }

        IEnumerator ConfirmChangeImportantFlagIterator(bool isImportant)
        {
            // The question matches the current state: a pinned post is asked about unpinning, an
            // unpinned one about pinning.
            var message = isImportant ? ScriptLocalization.TermDefinition_AllianceBoardMenuDialog.UnpinFromTheTop : ScriptLocalization.TermDefinition_AllianceBoardMenuDialog.PinToTheTopOfTheTopic;
            var cr = this.GetDialogGroup().ShowConfirmationMessageAsync(message, CommonDialogMode.YesNo);
            yield return cr;

            if (!cr.Result)
            {
                yield break;
            }

            // The result is the opposite of the current state: an unpinned post yields SetImportant, a
            // pinned one UnsetImportant.
            var result = !isImportant ? AllianceBoardMenuResult.SetImportant : AllianceBoardMenuResult.UnsetImportant;
            Close(result);
        }
    }
}
