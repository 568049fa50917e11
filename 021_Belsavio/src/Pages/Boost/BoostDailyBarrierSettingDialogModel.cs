/*
 * Backs the dialog for editing the daily barrier start time. It starts from the info's start time
 * and derives the end time with info.GetEndTime. It also exposes server time and the info's
 * barrier second limits for the dialog to read. AddTime gives press-and-hold stepping: one step on
 * press, then after a second a step every 100 ms until release or detach.
 * CreateBoostDailyBarrierSettingConfirmationDialogModel hands the current times to the
 * confirmation step.
 */
using System;
using System.ComponentModel;
using GeneratedCommon.Reflection;
using GeneratedCommon.Tasks;
using I2.Loc;
using Belsavio.DataModels;
using Belsavio.Dialog;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using UniRx;
using UnityEngine;

namespace Belsavio.Pages.Boost
{
    public class BoostDailyBarrierSettingDialogModel : DisposeOnDetachingBindableBase
    {
        private DailyBarrierInfo _info;
        private SyncTime _syncTime;
        /// <summary>
        /// Cancels the running hold-repeat; it is replaced on each press.
        /// </summary>
        private System.Threading.CancellationTokenSource _cts;
        
        public BoostDailyBarrierSettingDialogModel(DailyBarrierInfo info, SyncTime syncTime)
        {
            _info = info;
            _syncTime = syncTime;
            StartTime = info.StartTime.DeepClone();
            EndTime = info.GetEndTime(StartTime);
        }

        private struct NotifyRecord
        {
            public TimeOfDay StartTime;
            public TimeOfDay EndTime;
        }

        private NotifyRecord _value;

        private static readonly PropertyChangedEventArgs StartTimeProperty = new PropertyChangedEventArgs(nameof(StartTime));
        private static readonly PropertyChangedEventArgs EndTimeProperty = new PropertyChangedEventArgs(nameof(EndTime));
        public TimeOfDay StartTime
        {
            get { return _value.StartTime; }
            set { SetProperty(ref _value.StartTime, value, StartTimeProperty); }
        }
        public TimeOfDay EndTime
        {
            get { return _value.EndTime; }
            set { SetProperty(ref _value.EndTime, value, EndTimeProperty); }
        }

        public DateTimeOffset CurrentServerTime => _syncTime.CurrentServerTime;
        public int DailyBarrierEffectSeconds => _info.DailyBarrierEffectSeconds;
        public int DailyBarrierShortestDueSeconds => _info.DailyBarrierShortestDueSeconds;

        protected override void OnLastDetaching()
        {
            base.OnLastDetaching();

            if (_cts != null)
            {
                _cts.Cancel();
            }
        }

        public void AddTime(int hour, int minute, bool pressed)
        {
            // Any previous repeat is cancelled first, so a new press or a release never leaves two
            // loops stepping the time.
            if (_cts != null)
            {
                _cts.Cancel();
            }

            if (!pressed)
            {
                return;
            }

            _cts = new System.Threading.CancellationTokenSource();

            TaskHelper.StartCoroutine(AddTimeIterator(hour, minute, _cts.Token)).FireAndForget();
        }

        private System.Collections.IEnumerator AddTimeIterator(int hour, int minute, System.Threading.CancellationToken ct)
        {
            // The first step lands at once on press. Holding plus one minute for two seconds gives
            // that step plus about ten more at 100 ms intervals, so about eleven minutes.
            UpdateTime(hour, minute);

            //初動は一秒まって次から精度をあげるぽよ
            yield return System.Threading.Tasks.Task.Delay(1000, ct);

            while (!ct.IsCancellationRequested)
            {
                if (ct.IsCancellationRequested)
                {
                    yield break;
                }

                yield return System.Threading.Tasks.Task.Delay(100, ct);

                UpdateTime(hour, minute);
            }
        }

        private void UpdateTime(int hour, int minute)
        {
            StartTime = RotateTime(StartTime, hour, minute);
            EndTime = _info.GetEndTime(StartTime);
            // Raised explicitly so listeners hear of StartTime even when SetProperty judges the
            // new value equal to the old.
            OnPropertyChanged(StartTimeProperty);
        }

        /// <summary>
        /// Hour and minute wrap independently, with no carry. Minute 59 plus 1 gives 0 with the
        /// hour unchanged, hour 0 minus 1 gives 23, and any hour past 23 becomes 0, so 22 plus 5
        /// gives 0.
        /// </summary>
        private TimeOfDay RotateTime(TimeOfDay time, int hour, int minute)
        {
            TimeOfDay result = time;

            result.Hour += hour;

            if (result.Hour < 0)
            {
                result.Hour = 23;
            }
            else if (result.Hour > 23)
            {
                result.Hour = 0;
            }

            result.Minute += minute;

            if (result.Minute < 0)
            {
                result.Minute = 59;
            }
            else if (result.Minute > 59)
            {
                result.Minute = 0;
            }

            return result;
        }

        public BoostDailyBarrierSettingConfirmationDialogModel CreateBoostDailyBarrierSettingConfirmationDialogModel()
        {
            return new BoostDailyBarrierSettingConfirmationDialogModel(StartTime, EndTime, _info);
        }
    }
}
