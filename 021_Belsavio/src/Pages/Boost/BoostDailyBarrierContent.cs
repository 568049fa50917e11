/*
 * Shows the daily barrier settings: an on/off toggle pair, the start and end times of the daily
 * window, and a button that opens a time-setting dialog. StartInternal runs OnStart to bind to
 * BoostDailyBarrierContentModel and then fills the fixed labels. Turning a toggle on sends the
 * enabled state through the model's JobRequestExecutor and then shows the update notification.
 * Confirming the dialog sends the chosen usage time. Requests run as coroutines that poll their
 * task once per frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using GeneratedCommon.Tasks;
using I2.Loc;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using Belsavio.Terms;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Boost
{
    [DataContextType(typeof(BoostDailyBarrierContentModel))]
    public class BoostDailyBarrierContent : CommonView, IComposite, IDataContextType, IAssetConsumer, Dialog.IDialogUser
    {
        [SerializeField] private Text _categoryNameText = default;

        [SerializeField] private Image _barrierIconImage = default;
        [SerializeField] private Text _barrierLabelText = default;
        /// <summary>
        /// Index 0 is the ON toggle and index 1 the OFF toggle, matching GetToggleIndex.
        /// </summary>
        [SerializeField] private List<CommonToggle> _barrierToggles = default;
        /// <summary>
        /// Expects four entries: start hour, start minute, end hour, end minute.
        /// </summary>
        [SerializeField] private List<Text> _timeValueTexts = default;
        /// <summary>
        /// Also four entries, labelled hour, from-minutes, hour, to-minutes in StartInternal.
        /// </summary>
        [SerializeField] private List<Text> _timeLabelTexts = default;
        [SerializeField] private CommonButton _setTimeButton = default;

        Type IDataContextType.DataContextType => typeof(BoostDailyBarrierContentModel);
        public BoostDailyBarrierContentModel ViewModel => DataContext as BoostDailyBarrierContentModel;

        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) { return; }

                SetBindingThis(ViewModel);
                SetStartTime(ViewModel?.StartTime);
                SetEndTime(ViewModel?.EndTime);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(ViewModel.IsEnabled):
                        break;
                    case nameof(ViewModel.StartTime):
                        SetStartTime(ViewModel?.StartTime);
                        break;
                    case nameof(ViewModel.EndTime):
                        SetEndTime(ViewModel?.EndTime);
                        break;
                }
            });

            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetStartTime(ViewModel?.StartTime);
                SetEndTime(ViewModel?.EndTime);
            }
        }

        private CommonToggle OnToggle => _barrierToggles[0];
        private CommonToggle OffToggle => _barrierToggles[1];

        protected override void StartInternal()
        {
            base.StartInternal();

            OnStart();

            // Fixed labels are set after OnStart binds the model; all come from localization terms
            // except the literal ON and OFF.
            _categoryNameText.text = I2.Loc.ScriptLocalization.TermDefinition_BoostDailyBarrierContent.ReservationShieldBarrier;

            _barrierIconImage.SetParameterCodeIconAsync(this.GetAssetManager(), Belsavio.DataModels.ParameterCode.Barrier, ParameterIcon.IconVariation.Up).FireAndForget();
            _barrierLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_BoostDailyBarrierContent.ShieldActivationSetting;
            OnToggle.Label = "ON";
            OffToggle.Label = "OFF";

            _timeLabelTexts[0].text = I2.Loc.ScriptLocalization.TermDefinition_Common.Hour;
            _timeLabelTexts[1].text = I2.Loc.ScriptLocalization.TermDefinition_Common.FromMinutes;
            _timeLabelTexts[2].text = I2.Loc.ScriptLocalization.TermDefinition_Common.Hour;
            _timeLabelTexts[3].text = I2.Loc.ScriptLocalization.TermDefinition_Common.ToMinutes;

            _setTimeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Change;
        }

        private void SetBindingThis(BoostDailyBarrierContentModel value)
        {
            // The initial toggle state is set before the IsOnChanged subscriptions exist, so
            // showing the current state sends no request.
            _barrierToggles[GetToggleIndex(value.IsEnabled)].IsOn = true;

            // Events with isOn false are dropped, so a toggle switching off sends nothing.
            DataContextDisposables.Add(OnToggle.IsOnChanged.Where(isOn => isOn)
                .Subscribe(_ => TaskHelper.StartCoroutine(SetDailyBarrierEnabledIterator(value, true)).FireAndForget()));

            DataContextDisposables.Add(OffToggle.IsOnChanged.Where(isOn => isOn)
                .Subscribe(_ => TaskHelper.StartCoroutine(SetDailyBarrierEnabledIterator(value, false)).FireAndForget()));

            DataContextDisposables.Add(_setTimeButton.Click
                .Subscribe(() => TaskHelper.StartCoroutine(ShowSettingDialogIterator(value)).FireAndForget()));
        }

        /// <summary>
        /// Waits one frame at a time until SetDailyBarrierEnabled finishes, then yields the
        /// notification for its result.
        /// </summary>
        private System.Collections.IEnumerator SetDailyBarrierEnabledIterator(BoostDailyBarrierContentModel value, bool isOn)
        {
            var task = value.JobRequestExecutor.SetDailyBarrierEnabled(isOn);

            while (!task.IsCompleted)
            {
                yield return null;
            }
            if (task.IsCompleted)
            {
                yield return this.BeginDailyBarrierUpdatedNotification(task.Result).AsCoroutine();
            }
        }

        /// <summary>
        /// Builds the dialog model from the content model, waits for the dialog to close, and sends
        /// SetUsageTime with the dialog's result.
        /// </summary>
        private System.Collections.IEnumerator ShowSettingDialogIterator(BoostDailyBarrierContentModel value)
        {
            var model = value.CreateBoostDailyBarrierSettingDialogModel();
            var task = this.GetDialogManager().DailyBarrierSettingDialog.ShowAsync(model);

            while (!task.IsCompleted)
            {
                yield return null;
            }
            if (task.IsCompleted)
            {
                var info = task.Result;

                // A null result ends the coroutine without sending any request.
                if (info == null)
                {
                    yield break;
                }

                yield return value.JobRequestExecutor.SetUsageTime(info).AsCoroutine();
            }
        }

        private int GetToggleIndex(bool isEnabled)
        {
            return isEnabled ? 0 : 1;
        }

        /// <summary>
        /// Converts the stored time to local time of day. The hour is shown unpadded and the minute
        /// padded to two digits, e.g. 7:05 shows as 7 and 05.
        /// </summary>
        private void SetStartTime(TimeOfDay value)
        {
            var localTime = value.ToLocalTimeOfDay();

            _timeValueTexts[0].text = localTime.Hour.ToString();
            _timeValueTexts[1].text = localTime.Minute.ToZeroPadding(2);
        }
        /// <summary>
        /// Same as SetStartTime, but writes the end hour and minute into entries 2 and 3.
        /// </summary>
        private void SetEndTime(TimeOfDay value)
        {
            var localTime = value.ToLocalTimeOfDay();

            _timeValueTexts[2].text = localTime.Hour.ToString();
            _timeValueTexts[3].text = localTime.Minute.ToZeroPadding(2);
        }
    }
}
