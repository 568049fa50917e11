/*
 * Offers three choices and closes with the model's Result value matching the pressed button:
 * Return, View or Cancel. StartInternal writes every text and button label from localization
 * terms, not from the model. OnStart re-binds the button clicks whenever the data context changes,
 * and binds once at once if a model is already present. The click subscriptions are held in
 * DataContextDisposables with the data context.
 */
using System;
using System.Reactive.Linq;

using I2.Loc;

using WelneLio;
using WelneLio.UI.Controls;

using UnityEngine;
using UnityEngine.UI;

using Dialogs = TaskNavigation.Navigatables.Dialogs;

namespace Belsavio
{
    [DataContextType(typeof(ColosseumTeleportConfirmationDialogModel))]
    public class ColosseumTeleportReturnConfirmationDialog : Dialogs.ResultDialogBase<ColosseumTeleportReturnConfirmationDialogModel.Result>, IDataContextType
    {
        [SerializeField]
        Text _titleText = default;

        [SerializeField]
        Text _cautionHeaderText = default;
        [SerializeField]
        Text _cautionDescriptionText = default;

        [SerializeField]
        CommonButton _returnButton = default;

        [SerializeField]
        CommonButton _viewButton = default;

        [SerializeField]
        CommonButton _closeButton = default;

        Type IDataContextType.DataContextType => typeof(ColosseumTeleportReturnConfirmationDialogModel);

        /// <summary>
        /// A direct cast, so a null DataContext gives null, which both OnStart paths check before
        /// binding.
        /// </summary>
        public ColosseumTeleportReturnConfirmationDialogModel ViewModel => (ColosseumTeleportReturnConfirmationDialogModel)DataContext;


        void OnStart()
        {
            // データコンテキストの変更に追従します.
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }

                SetBindingThis(ViewModel);
            });

            // 通知でたプロパティに対応する変更追従メソッドを実行します.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                // No property name is handled, because nothing on screen reads model properties;
                // every notification falls to default.
                switch (value.EventArgs.PropertyName)
                {
                    default:
                        break;
                }
            });

            // 念のための実行.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
            }
        }


        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
            // Texts are set after OnStart; the view label uses the Watching term from the
            // teleport-confirmation group, the close label a common term.
            _titleText.text = ScriptLocalization.TermDefinition_ColosseumTeleportReturnConfirmationDialog.SelectReturning;

            _cautionHeaderText.text = ScriptLocalization.TermDefinition_ColosseumTeleportReturnConfirmationDialog.InformationReturn;
            _cautionDescriptionText.text = ScriptLocalization.TermDefinition_ColosseumTeleportReturnConfirmationDialog.ReturningDescription;

            _returnButton.Label = ScriptLocalization.TermDefinition_ColosseumTeleportReturnConfirmationDialog.Return;
            _viewButton.Label = ScriptLocalization.TermDefinition_ColosseumTeleportConfirmationDialog.Watching;
            _closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;
        }


        void SetBindingThis(ColosseumTeleportReturnConfirmationDialogModel value)
        {
            // コマンド.
            DataContextDisposables.Add(
                _closeButton.Click.Subscribe(_ =>
                {
                    Close(ColosseumTeleportReturnConfirmationDialogModel.Result.Cancel);
                }),
                _returnButton.Click.Subscribe(_ =>
                {
                    Close(ColosseumTeleportReturnConfirmationDialogModel.Result.Return);
                }),
                _viewButton.Click.Subscribe(_ =>
                {
                    Close(ColosseumTeleportReturnConfirmationDialogModel.Result.View);
                })
            );
        }
    }
}
