/*
 * Edits a start and an end time of day for a SleepModeOption. SetData loads the model's times into
 * StartTime and EndTime, whose setters refresh the shown hour and minute, and then wires OK to
 * close with the model's option; Cancel calls Close with no argument. Each of the eight time
 * buttons calls AddTime on press and on release. A press starts a coroutine that steps one field,
 * waits a second, then repeats every 100 ms, and any press or release cancels the previous run
 * through the shared _cts.
 */
using Belsavio.DataModels;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Others
{
    [WelneLio.DataContextType(typeof(OthersPushNotificationSettingSleepModeDialogModel))]
    public class OthersPushNotificationSettingSleepModeDialog : ResultDialogBase<SleepModeOption>, IDataContextType
    {
        /// <summary>
        /// Its value selects slots in the lists below: Start is 0 and End is 1.
        /// </summary>
        enum SleepTimeType
        {
            Start,
            End
        }

        [SerializeField]
        private Text _titleText;

        [SerializeField]
        private Text _descriptionText;

        /// <summary>
        /// Two entries per time: index type*2 holds the hour and type*2+1 the minute, so the end
        /// minute is at index 3.
        /// </summary>
        [SerializeField]
        private List<Text> _timeValueTexts;

        /// <summary>
        /// Same layout as _timeValueTexts: hour label then minute label for Start, then the same
        /// pair for End.
        /// </summary>
        [SerializeField]
        private List<Text> _timeLabelTexts;

        /// <summary>
        /// Four per time, at type*4 plus 0 for hour up, 1 hour down, 2 minute up, 3 minute down;
        /// End's minute-down button is index 7.
        /// </summary>
        [SerializeField]
        private List<CommonTangible> _timeButtons;

        [SerializeField]
        private List<CommonButton> _footerButtons;

        private TimeOfDay _startTime;
        private TimeOfDay _endTime;

        /// <summary>
        /// Belongs to the repeat coroutine now running, if any; AddTime cancels it before starting
        /// another.
        /// </summary>
        private CancellationTokenSource _cts;

        Type IDataContextType.DataContextType
        {
            get { return typeof(OthersPushNotificationSettingSleepModeDialogModel); }
        }

        /// <summary>
        /// Footer slot 0 is Cancel and slot 1 is OK, so _footerButtons must hold at least two
        /// entries.
        /// </summary>
        private CommonButton CancelButton
        {
            get { return _footerButtons[0]; }
        }

        private CommonButton OkButton
        {
            get { return _footerButtons[1]; }
        }

        protected override void OnInitialized(CancellationToken ct)
        {
            _titleText.text = ScriptLocalization.TermDefinition_OthersPushNotificationSettingSleepModeDialog.TemporaryDeactivateNotificationTime;
            _descriptionText.text = ScriptLocalization.TermDefinition_OthersPushNotificationSettingSleepModeDialog.WillConfigureTimeNotToReceivePushNotification;

            _timeLabelTexts[(int)SleepTimeType.Start].text = ScriptLocalization.TermDefinition_Common.Hour;
            // (int)SleepTimeType.Start + 1 is 1, the same slot that Start * 2 + 1 gives for the
            // values.
            _timeLabelTexts[(int)SleepTimeType.Start + 1].text = ScriptLocalization.TermDefinition_Common.FromMinutes;
            _timeLabelTexts[(int)SleepTimeType.End * 2].text = ScriptLocalization.TermDefinition_Common.Hour;
            _timeLabelTexts[(int)SleepTimeType.End * 2 + 1].text = ScriptLocalization.TermDefinition_Common.ToMinutes;


            Disposables.Add(_timeButtons[(int)SleepTimeType.Start * 4].Press.Subscribe(e =>
            {
                AddTime(SleepTimeType.Start, 1, 0, e.EventArgs.IsPressed);
            }));

            Disposables.Add(_timeButtons[(int)SleepTimeType.Start * 4 + 1].Press.Subscribe(e =>
            {
                AddTime(SleepTimeType.Start, -1, 0, e.EventArgs.IsPressed);
            }));

            Disposables.Add(_timeButtons[(int)SleepTimeType.Start * 4 + 2].Press.Subscribe(e =>
            {
                AddTime(SleepTimeType.Start, 0, 1, e.EventArgs.IsPressed);
            }));

            Disposables.Add(_timeButtons[(int)SleepTimeType.Start * 4 + 3].Press.Subscribe(e =>
            {
                AddTime(SleepTimeType.Start, 0, -1, e.EventArgs.IsPressed);
            }));

            Disposables.Add(_timeButtons[(int)SleepTimeType.End * 4].Press.Subscribe(e =>
            {
                AddTime(SleepTimeType.End, 1, 0, e.EventArgs.IsPressed);
            }));

            Disposables.Add(_timeButtons[(int)SleepTimeType.End * 4 + 1].Press.Subscribe(e =>
            {
                AddTime(SleepTimeType.End, -1, 0, e.EventArgs.IsPressed);
            }));

            Disposables.Add(_timeButtons[(int)SleepTimeType.End * 4 + 2].Press.Subscribe(e =>
            {
                AddTime(SleepTimeType.End, 0, 1, e.EventArgs.IsPressed);
            }));

            Disposables.Add(_timeButtons[(int)SleepTimeType.End * 4 + 3].Press.Subscribe(e =>
            {
                AddTime(SleepTimeType.End, 0, -1, e.EventArgs.IsPressed);
            }));


            CancelButton.Sound = SoundEffectNames.Cancel;
            CancelButton.Label = ScriptLocalization.TermDefinition_Common.Cancel;

            // Cancel is wired once for the dialog's life; OK is wired per data context in
            // OnDataInitialized because it closes with that model's option.
            Disposables.Add(CancelButton.Click.Subscribe(_ => Close()));
        }

        private void OnDataInitialized(OthersPushNotificationSettingSleepModeDialogModel data)
        {
            OkButton.Sound = SoundEffectNames.Ok;
            OkButton.Label = ScriptLocalization.TermDefinition_Common.Decision;
            // The handler captures data, so OK returns the SleepModeOption of the model that was
            // set; DataContextDisposables holds the subscription because it belongs to that
            // context.
            DataContextDisposables.Add(OkButton.Click.Subscribe(_ => Close(data.SleepModeOption)));
        }

        [WelneLio.BindingProperty("StartTime")]
        public TimeOfDay StartTime
        {
            get { return _startTime; }

            set
            {
                var local = value.ToLocalTimeOfDay();
                // The text shows the local time from ToLocalTimeOfDay while the field keeps the
                // value as given; it is written before SetProperty, so the display updates even if
                // SetProperty finds no change.
                _timeValueTexts[(int)SleepTimeType.Start * 2].text = local.Hour.ToString();
                _timeValueTexts[(int)SleepTimeType.Start * 2 + 1].text = local.Minute.ToZeroPadding(2);
                SetProperty(ref _startTime, value);
            }
        }

        [WelneLio.BindingProperty("EndTime")]
        public TimeOfDay EndTime
        {
            get { return _endTime; }

            set
            {
                var local = value.ToLocalTimeOfDay();
                _timeValueTexts[(int)SleepTimeType.End * 2].text = local.Hour.ToString();
                _timeValueTexts[(int)SleepTimeType.End * 2 + 1].text = local.Minute.ToZeroPadding(2);
                SetProperty(ref _endTime, value);
            }
        }

        /// <summary>
        /// Example: pressing hour up cancels any earlier run and starts a new one; releasing it
        /// cancels that run and starts none, so the hour stops changing.
        /// </summary>
        private void AddTime(SleepTimeType type, int hour, int minute, bool pressed)
        {
            if (_cts != null)
            {
                _cts.Cancel();
            }

            if (pressed)
            {
                _cts = new CancellationTokenSource();
                TaskHelper.StartCoroutine(AddTimeIterator(type, hour, minute, _cts.Token)).FireAndForget();
            }
        }

        private IEnumerator AddTimeIterator(SleepTimeType type, int hour, int minute, CancellationToken ct)
        {
            // The first step happens at once, then a 1000 ms delay comes before the 100 ms
            // repeats, so a short tap changes the time by one step.
            UpdateTime(type, hour, minute);
            yield return Task.Delay(1000, ct);
            while (!ct.IsCancellationRequested)
            {
                if (ct.IsCancellationRequested)
                {
                    yield break;
                }

                yield return Task.Delay(100, ct);
                UpdateTime(type, hour, minute);
            }
        }

        private void UpdateTime(SleepTimeType type, int hour, int minute)
        {
            switch (type)
            {
                case SleepTimeType.Start:StartTime = RotateTime(StartTime, hour, minute);break;
                case SleepTimeType.End:EndTime = RotateTime(EndTime, hour, minute); break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Each field wraps on its own with no carry: minute 59 plus one becomes 0 with the hour
        /// unchanged, and hour 0 minus one becomes 23. A value past the range lands on the far end
        /// rather than wrapping by the overflow.
        /// </summary>
        private TimeOfDay RotateTime(TimeOfDay time, int hour, int minute)
        {
            // The given TimeOfDay is changed and then returned; UpdateTime assigns it back through
            // the property setter so the texts refresh.
            time.Hour += hour;
            if (time.Hour < 0)
            {
                time.Hour = 23;
            }
            else if (time.Hour > 23)
            {
                time.Hour = 0;
            }

            time.Minute += minute;
            if (time.Minute < 0)
            {
                time.Minute = 59;
            }
            else if (time.Minute > 59)
            {
                time.Minute = 0;
            }

            return time;
        }

        public OthersPushNotificationSettingSleepModeDialogModel ViewModel
        {
            get { return (OthersPushNotificationSettingSleepModeDialogModel)DataContext; }
        }

        protected override void SetData(object source)
        {
            // A null source is ignored; a non-null source of another type throws
            // InvalidCastException below.
            if (source == null || this == null) return;

            var src = source as OthersPushNotificationSettingSleepModeDialogModel;
            if (src == null)
            {
                throw new InvalidCastException(source.GetType() +
                                               " can't cast Belsavio.Pages.Others.OthersPushNotificationSettingSleepModeDialogModel");
            }

            // The base gets the raw source first, then the typed overload loads both times and
            // wires OK.
            base.SetData(source);
            SetData(src);
        }

        private void SetData(OthersPushNotificationSettingSleepModeDialogModel data)
        {
            StartTime = data.StartTime;
            EndTime = data.EndTime;

            OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            var dataContext = DataContext as OthersPushNotificationSettingSleepModeDialogModel;
            if (dataContext == null) return;
        }

        protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            var dataContext = DataContext as OthersPushNotificationSettingSleepModeDialogModel;
            if (dataContext == null) return;

            // Re-reads the changed time from the model through the setter, which also refreshes
            // its texts.
            if (e.PropertyName == "StartTime")
            {
                StartTime = dataContext.StartTime;
            }

            if (e.PropertyName == "EndTime")
            {
                EndTime = dataContext.EndTime;
            }
        }
    }
}
