/*
 * Shows a yes/no confirmation whose title and description come from a
 * BarrierOverrideConfirmationDialogModel. The dialog closes with true from the OK button or false
 * from the close button. StartInternal runs OnStart, which follows data context replacement and
 * model property notifications, then applies the current model once if one is already set. Each
 * application stores the model's description format before formatting the remaining time into it.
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
    [DataContextType(typeof(BarrierOverrideConfirmationDialogModel))]
    public class BarrierOverrideConfirmationDialog : Dialogs.ResultDialogBase<bool>, IDataContextType
    {
        [SerializeField]
        Text _titleText = default;

        [SerializeField]
        Text _descriptionText = default;

        [SerializeField]
        System.Collections.Generic.List<CommonButton> _buttons;

        /// <summary>
        /// Copied from the model by SetBindingThis and used as the format string for the remaining
        /// time in SetRemainderTime.
        /// </summary>
        string _descriptionFormat;

        Type IDataContextType.DataContextType => typeof(BarrierOverrideConfirmationDialogModel);

        public BarrierOverrideConfirmationDialogModel ViewModel => (BarrierOverrideConfirmationDialogModel)DataContext;


        void OnStart()
        {
            // データコンテキストの変更に追従します.
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }

                // Binding must come before SetRemainderTime because it stores the format that
                // SetRemainderTime reads.
                SetBindingThis(ViewModel);
                SetTitle(ViewModel?.Title);
                SetRemainderTime(ViewModel != null ? ViewModel.RemainderTime : default(TimeSpan));
            });

            // 通知でたプロパティに対応する変更追従メソッドを実行します.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(BarrierOverrideConfirmationDialogModel.Title):
                        SetTitle(ViewModel?.Title);
                        break;
                    // A DescriptionFormat notification changes nothing here; the stored format is
                    // only refreshed when SetBindingThis runs again.
                    case nameof(BarrierOverrideConfirmationDialogModel.DescriptionFormat):
                        break;
                    case nameof(BarrierOverrideConfirmationDialogModel.RemainderTime):
                        SetRemainderTime(ViewModel != null ? ViewModel.RemainderTime : default(TimeSpan));
                        break;
                    default:
                        break;
                }
            });

            // 念のための実行.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetTitle(ViewModel?.Title);
                SetRemainderTime(ViewModel != null ? ViewModel.RemainderTime : default(TimeSpan));
            }
        }


        CommonButton CloseButton => _buttons[0];
        CommonButton OkButton => _buttons[1];


        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
            // The button labels come from localization terms, not from the model.
            CloseButton.Label = ScriptLocalization.TermDefinition.No;
            OkButton.Label = ScriptLocalization.TermDefinition.Yes;
        }


        void SetBindingThis(BarrierOverrideConfirmationDialogModel value)
        {
            // コマンド.
            DataContextDisposables.Add(
                CloseButton.Click.Subscribe(_ =>
                {
                    Close(false);
                }),
                OkButton.Click.Subscribe(_ =>
                {
                    Close(true);
                })
            );

            _descriptionFormat = value.DescriptionFormat;
        }


        void SetTitle(string value)
        {
            _titleText.text = value;
        }


        void SetRemainderTime(TimeSpan value)
        {
            // The formatted time fills argument 0 of the format, so a format of "Remaining {0}"
            // shows the time after "Remaining".
            _descriptionText.text = string.Format(_descriptionFormat, value.Format());
        }
    }
}
