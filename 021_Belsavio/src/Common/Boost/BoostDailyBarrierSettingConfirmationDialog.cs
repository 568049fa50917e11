/*
 * Shows a confirmation dialog for changing the shield reservation time and closes with true for OK
 * or false for Cancel. Its model carries the chosen start and end times. Once the model is
 * attached, it recomputes NextChangeableDate every second from the barrier info's server time plus
 * the change interval. The view turns that date into its description text. An extension method
 * wraps the dialog in an observable that shows it as a modal on the current page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reactive.Linq;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.DataModels;

namespace Belsavio.Common.Boost
{
    [DataContextType(typeof(BoostDailyBarrierSettingConfirmationDialogModel))]
    public class BoostDailyBarrierSettingConfirmationDialog : ResultDialogBase<bool>, IDataContextType
    {
        [SerializeField]
        Text _titleText;

        [SerializeField]
        Text _descriptionText;

        /// <summary>
        /// Four texts: start hour, start minute, end hour, end minute; _timeLabelTexts uses the
        /// same order.
        /// </summary>
        [SerializeField]
        List<Text> _timeValueTexts;

        [SerializeField]
        List<Text> _timeLabelTexts;

        [SerializeField]
        Text _cautionText;

        /// <summary>
        /// Index 0 is Cancel and index 1 is OK, as the properties below read them.
        /// </summary>
        [SerializeField]
        List<CommonButton> _footerButtons;

        Type IDataContextType.DataContextType
        {
            get { return typeof(BoostDailyBarrierSettingConfirmationDialogModel); }
        }

        public BoostDailyBarrierSettingConfirmationDialogModel ViewModel
        {
            get { return (BoostDailyBarrierSettingConfirmationDialogModel)DataContext; }
        }

        void OnStart()
        {
            // A non-null model redraws the description and both times; a null one leaves the old
            // text.
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }
                SetNextChangeableDate(ViewModel == null ? default(DateTimeOffset) : ViewModel.NextChangeableDate);
                SetStartTime(ViewModel == null ? null : ViewModel.StartTime);
                SetEndTime(ViewModel == null ? null : ViewModel.EndTime);
            });

            // Only NextChangeableDate is raised by the model, once a second. StartTime and EndTime
            // are plain properties with no notification, so their cases run only if something else
            // raises those names.
            SourcePropertyChangedEvent
                .Select(value => value.EventArgs.PropertyName)
                .Subscribe(value =>
                {
                    switch (value)
                    {
                        case "NextChangeableDate":
                            SetNextChangeableDate(ViewModel == null ? default(DateTimeOffset) : ViewModel.NextChangeableDate);
                            break;

                        case "StartTime":
                            SetStartTime(ViewModel == null ? null : ViewModel.StartTime);
                            break;

                        case "EndTime":
                            SetEndTime(ViewModel == null ? null : ViewModel.EndTime);
                            break;
                    }
                });

            // Draws immediately when the data context was set before these subscriptions.
            if (ViewModel != null)
            {
                SetNextChangeableDate(ViewModel == null ? default(DateTimeOffset) : ViewModel.NextChangeableDate);
                SetStartTime(ViewModel == null ? null : ViewModel.StartTime);
                SetEndTime(ViewModel == null ? null : ViewModel.EndTime); 
            }
        }

        CommonButton CancelButton
        {
            get { return _footerButtons[0]; }
        }

        CommonButton OkButton
        {
            get { return _footerButtons[1]; }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();

            _titleText.text = I2.Loc.ScriptLocalization.TermDefinition_BoostDailyBarrierSettingConfirmationDialog.TitleText;
            _timeLabelTexts[0].text = I2.Loc.ScriptLocalization.TermDefinition_Common.Hour;
            _timeLabelTexts[1].text = I2.Loc.ScriptLocalization.TermDefinition_Common.FromMinutes;
            _timeLabelTexts[2].text = I2.Loc.ScriptLocalization.TermDefinition_Common.Hour;
            _timeLabelTexts[3].text = I2.Loc.ScriptLocalization.TermDefinition_Common.ToMinutes;
            _cautionText.text = I2.Loc.ScriptLocalization.TermDefinition_BoostDailyBarrierSettingConfirmationDialog.ShieldWillNotActivateIfUnableToUseShieldBarrierBoostItem;
            CancelButton.Sound = SoundEffectNames.Cancel;
            CancelButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Cancel;
            OkButton.Sound = SoundEffectNames.Ok;
            OkButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Decision;

            // The bool passed to Close is the dialog's result: false for Cancel, true for OK.
            CancelButton.Click.Subscribe(_ => Close(false));
            OkButton.Click.Subscribe(_ => Close(true));
        }

        void SetStartTime(TimeOfDay value)
        {
            var local = value.ToLocalTimeOfDay();
            _timeValueTexts[0].text = local.Hour.ToString();
            _timeValueTexts[1].text = local.Minute.ToZeroPadding(2);
        }

        void SetEndTime(TimeOfDay value)
        {
            var local = value.ToLocalTimeOfDay();
            _timeValueTexts[2].text = local.Hour.ToString();
            _timeValueTexts[3].text = local.Minute.ToZeroPadding(2);
        }

        /// <summary>
        /// Fills the localized format string with the date shortened by FormatShortened.
        /// </summary>
        void SetNextChangeableDate(DateTimeOffset value)
        {
            _descriptionText.text = string.Format(
                I2.Loc.ScriptLocalization.TermDefinition_BoostDailyBarrierSettingConfirmationDialog.DoYouWantToChangeShieldReservationTimeFormat,
                value.FormatShortened());
        }
    }

    public class BoostDailyBarrierSettingConfirmationDialogModel : DisposeOnDetachingBindableBase
    {
        static readonly System.ComponentModel.PropertyChangedEventArgs NextChangeableDateProperty = new System.ComponentModel.PropertyChangedEventArgs("NextChangeableDate");
        
        struct NotifyRecord
        {
            public System.DateTimeOffset NextChangeableDate;
        }

        NotifyRecord _value;

        public System.DateTimeOffset NextChangeableDate
        {
            get { return _value.NextChangeableDate; }
            set { SetProperty(ref _value.NextChangeableDate, value, NextChangeableDateProperty); }
        }

        /// <summary>
        /// Set once by the constructor and never raised as changes, so the view reads them only on
        /// binding.
        /// </summary>
        public TimeOfDay StartTime { get; set; }
        public TimeOfDay EndTime { get; set; }

        private DailyBarrierInfo _info;

        public BoostDailyBarrierSettingConfirmationDialogModel(
            TimeOfDay startTime,
            TimeOfDay endTime,
            DailyBarrierInfo info)
        {
            StartTime = startTime;
            EndTime = endTime;
            _info = info;
        }

        /// <summary>
        /// Registers the one-second refresh, so the date keeps moving with the server clock while
        /// the dialog is open.
        /// </summary>
        protected override void OnFirstAttaching()
        {
            AddIntervalUpdate(Update, TimeSpan.FromSeconds(1));
        }

        private void Update()
        {
            // Server time now plus the change interval. For example, a server time of 12:00:00
            // with an interval of 3600 seconds gives 13:00:00.
            NextChangeableDate = _info.CurrentServerTime.AddSeconds(_info.DailyBarrierChangeIntervalSeconds);
        }
    }

    public static class BoostDailyBarrierSettingConfirmationDialogModelExtensions
    {
        /// <summary>
        /// Shows the confirmation on the current page's dialog group on subscription; gives true for OK.
        /// </summary>
        public static IObservable<bool> ConfigureAsDialog(this BoostDailyBarrierSettingConfirmationDialogModel model)
        {
            // The current page's dialog group is looked up only when the observable is subscribed,
            // and each subscription shows a new dialog.
            return Observable.FromAsync(() => Belsavio.Pages.MainSceneDialogExtensions.GetCurrentPageDialogGroup(Belsavio.Pages.MainScene.Current).ShowModalResultDialogAsync<bool>(model));
        }
    }
}
