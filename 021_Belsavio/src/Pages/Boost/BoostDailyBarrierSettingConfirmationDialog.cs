/*
 * Yes/no confirmation dialog that shows the chosen daily barrier start and end times and when the
 * setting can next be changed. It closes with true on OK and false on Cancel. StartInternal first
 * runs OnStart to wire the view model, then sets the localized fixed labels and the footer
 * buttons. OnStart refreshes the three displayed values in three cases: when the data context
 * changes, when a change arrives for NextChangeableDate, StartTime or EndTime, and once at once if
 * a model is already set. The model recomputes NextChangeableDate every second, and the
 * NextChangeableDate case handles those notifications.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;
using TaskNavigation.Navigatables.Dialogs;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using UnityEngine.UI;

namespace Belsavio.Pages.Boost
{
    [DataContextType(typeof(BoostDailyBarrierSettingConfirmationDialogModel))]
    public class BoostDailyBarrierSettingConfirmationDialog : ResultDialogBase<bool>, IDataContextType
    {
        //ctc:GENERATED
        [UnityEngine.SerializeField]
        private Text _titleText;
        [UnityEngine.SerializeField]
        private Text _descriptionText;
        /// <summary>
        /// Four values: indices 0 and 1 are the start hour and minute, and 2 and 3 are the end hour
        /// and minute, as written by SetStartTime and SetEndTime.
        /// </summary>
        [UnityEngine.SerializeField]
        private System.Collections.Generic.List<Text> _timeValueTexts;
        /// <summary>
        /// Four labels in the same order as _timeValueTexts: hour, from-minutes, hour, to-minutes.
        /// </summary>
        [UnityEngine.SerializeField]
        private System.Collections.Generic.List<Text> _timeLabelTexts;
        [UnityEngine.SerializeField]
        private Text _cautionText;
        /// <summary>
        /// Index 0 is Cancel and index 1 is OK, as read by CancelButton and OkButton.
        /// </summary>
        [UnityEngine.SerializeField]
        private System.Collections.Generic.List<CommonButton> _footerButtons;
        //ctc:END

        Type IDataContextType.DataContextType => typeof(BoostDailyBarrierSettingConfirmationDialogModel);
        /// <summary>
        /// Casts DataContext, so a context of another type throws InvalidCastException, while a
        /// null context gives null.
        /// </summary>
        public BoostDailyBarrierSettingConfirmationDialogModel ViewModel
        {
            get { return (BoostDailyBarrierSettingConfirmationDialogModel)this.DataContext; }
        }

        private void OnStart()
        {
            this.DataContextChanged
                .Subscribe(dc =>
                {
                    if (this.ViewModel == null) return;
                    this.SetNextChangeableDate(this.ViewModel == null ? default(DateTimeOffset) : ViewModel.NextChangeableDate);
                    this.SetStartTime(this.ViewModel == null ? null : this.ViewModel.StartTime);
                    this.SetEndTime(this.ViewModel == null ? null : this.ViewModel.EndTime);
                });
            this.SourcePropertyChangedEvent.Subscribe(value =>
            {
                // Property names are matched as strings and must equal the names the model raises;
                // other names are ignored.
                switch (value.EventArgs.PropertyName)
                {
                    case "NextChangeableDate": this.SetNextChangeableDate(this.ViewModel == null ? default(DateTimeOffset) : ViewModel.NextChangeableDate); break;
                    case "StartTime": this.SetStartTime(this.ViewModel == null ? null : this.ViewModel.StartTime); break;
                    case "EndTime": this.SetEndTime(this.ViewModel == null ? null : this.ViewModel.EndTime); break;
                }
            });
            // Pushes the current values at once when a model is already set, instead of waiting
            // for a later change event.
            if (this.ViewModel != null)
            {
                this.SetNextChangeableDate(this.ViewModel == null ? default(DateTimeOffset) : ViewModel.NextChangeableDate);
                this.SetStartTime(this.ViewModel == null ? null : this.ViewModel.StartTime);
                this.SetEndTime(this.ViewModel == null ? null : this.ViewModel.EndTime);
            }
        }

        private CommonButton CancelButton => this._footerButtons[0];
        private CommonButton OkButton => this._footerButtons[1];

        protected override void StartInternal()
        {
            base.StartInternal();
            this.OnStart();
            this._titleText.text = I2.Loc.ScriptLocalization.TermDefinition_BoostDailyBarrierSettingConfirmationDialog.TitleText;
            this._timeLabelTexts[0].text = I2.Loc.ScriptLocalization.TermDefinition_Common.Hour;
            this._timeLabelTexts[1].text = I2.Loc.ScriptLocalization.TermDefinition_Common.FromMinutes;
            this._timeLabelTexts[2].text = I2.Loc.ScriptLocalization.TermDefinition_Common.Hour;
            this._timeLabelTexts[3].text = I2.Loc.ScriptLocalization.TermDefinition_Common.ToMinutes;
            this._cautionText.text = I2.Loc.ScriptLocalization.TermDefinition_BoostDailyBarrierSettingConfirmationDialog.ShieldWillNotActivateIfUnableToUseShieldBarrierBoostItem;

            this.CancelButton.Sound = SoundEffectNames.Cancel;
            this.CancelButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Cancel;
            this.OkButton.Sound = SoundEffectNames.Ok;
            this.OkButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Decision;
            // The argument to Close becomes the dialog's bool result: false for Cancel, true for
            // OK.
            CancelButton.Click.Subscribe(_ => this.Close(false));
            OkButton.Click.Subscribe(_ => this.Close(true));
        }

        private void SetStartTime(TimeOfDay value)
        {
            // Converts to local time before display. The hour is shown unpadded, and the minute
            // goes through ToZeroPadding(2).
            var t = value.ToLocalTimeOfDay();
            this._timeValueTexts[0].text = t.Hour.ToString();
            this._timeValueTexts[1].text = t.Minute.ToZeroPadding(2);
        }

        private void SetEndTime(TimeOfDay value)
        {
            var t = value.ToLocalTimeOfDay();
            this._timeValueTexts[2].text = t.Hour.ToString();
            this._timeValueTexts[3].text = t.Minute.ToZeroPadding(2);
        }

        private void SetNextChangeableDate(DateTimeOffset value)
        {
            // Puts the shortened form of the date into the first placeholder of the localized
            // format string.
            this._descriptionText.text =
                string.Format(
                    I2.Loc.ScriptLocalization.TermDefinition_BoostDailyBarrierSettingConfirmationDialog.DoYouWantToChangeShieldReservationTimeFormat,
                    value.FormatShortened()
                );
        }
    }
}
