/*
 * A view model for the daily-barrier time dialog: it holds an editable StartTime and an EndTime
 * that is always recomputed from it through DailyBarrierInfo.GetEndTime. AddTime applies one hour
 * or minute step per press and repeats while the button stays down, using a single
 * CancellationTokenSource that is replaced on each press and cancelled on release or on the last
 * detach. It also passes through the server clock and barrier durations the dialog needs, and
 * builds the confirmation model from a snapshot of the chosen times.
 */
namespace Belsavio.Common.Boost
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Reactive.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using GeneratedCommon.Reflection;
    using WelneLio;
    using WelneLio.ComponentModel;
    using Belsavio.DataModels;
    using UnityEngine;
    using GeneratedCommon.Tasks;

    public class BoostDailyBarrierSettingDialogModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// Keeps the backing fields together so SetProperty can update them by ref and raise the
        /// named change event.
        /// </summary>
        private struct NotifyRecord 
        {
            public TimeOfDay StartTime;
            public TimeOfDay EndTime;
        }
        
        public BoostDailyBarrierSettingDialogModel(DailyBarrierInfo info, SyncTime syncTime)
        {
            this._info = info;
            this._syncTime = syncTime;
            // EndTime starts from the same GetEndTime rule that UpdateTime applies after every
            // step.
            this.StartTime = info.StartTime.DeepClone();
            this.EndTime = info.GetEndTime(this.StartTime);
        }
        
        private NotifyRecord _value;
        
        private static readonly PropertyChangedEventArgs StartTimeProperty = new PropertyChangedEventArgs("StartTime");
        
        private static readonly PropertyChangedEventArgs EndTimeProperty = new PropertyChangedEventArgs("EndTime");
        
        private DailyBarrierInfo _info;

        private SyncTime _syncTime;

        public TimeOfDay StartTime
        {
            get
            {
                return this._value.StartTime;
            }
            set
            {
                base.SetProperty(ref this._value.StartTime, value, StartTimeProperty);
            }
        }
        
        public TimeOfDay EndTime
        {
            get
            {
                return this._value.EndTime;
            }
            set
            {
                base.SetProperty(ref this._value.EndTime, value, EndTimeProperty);
            }
        }
        
        public DateTimeOffset CurrentServerTime
        {
            // 現在のサーバー時刻
            get
            {
                return this._syncTime.CurrentServerTime;
            }
        }

        public int DailyBarrierEffectSeconds
        {
            // シールドバリア有効期限
            get
            {
                return this._info.DailyBarrierEffectSeconds;
            }
        }

        public int DailyBarrierShortestDueSeconds
        {
            get
            {
                return this._info.DailyBarrierShortestDueSeconds;
            }
        }
        
        private CancellationTokenSource _cts;

        /// <summary>
        /// Cancels any running repeat so the coroutine stops changing times once the model is no
        /// longer attached.
        /// </summary>
        protected override void OnLastDetaching()
        {
            base.OnLastDetaching();
            if (this._cts != null)
            {
                this._cts.Cancel();
            }
        }

        /// <summary>
        /// Any repeat already running is cancelled first. A press starts a new repeat with a fresh
        /// token, and a release (pressed false) only stops the current one.
        /// </summary>
        public void AddTime(int hour, int minute, bool pressed)
        {
            if (this._cts != null)
            {
                this._cts.Cancel();
            }
            if (pressed)
            {
                this._cts = new CancellationTokenSource();
                TaskHelper.StartCoroutine(AddTimeIterator(hour, minute, this._cts.Token)).FireAndForget();
            }
        }

        /// <summary>
        /// One step is applied at once, then after a 1000 ms wait a step follows every 100 ms. The
        /// token is checked before each wait, so holding for about 1.5 s gives the first step plus
        /// roughly five more.
        /// </summary>
        private IEnumerator AddTimeIterator(int hour, int minute, CancellationToken ct)
        {
            UpdateTime(hour, minute);
            yield return Task.Delay(1000, ct);
            while (!ct.IsCancellationRequested)
            {
                if (ct.IsCancellationRequested)
                {
                    yield break;
                }
                yield return Task.Delay(100, ct);
                UpdateTime(hour, minute);
            }
        }

        /// <summary>
        /// EndTime is recomputed after every step, and a StartTime change is raised explicitly in
        /// addition to the setter's own notification.
        /// </summary>
        private void UpdateTime(int hour, int minute)
        {
            this.StartTime = RotateTime(this.StartTime, hour, minute);
            this.EndTime = this._info.GetEndTime(this.StartTime);
            base.OnPropertyChanged(StartTimeProperty);
        }
        
        public BoostDailyBarrierSettingConfirmationDialogModel CreateBoostDailyBarrierSettingConfirmationDialogModel()
        {
            return new BoostDailyBarrierSettingConfirmationDialogModel(this.StartTime, this.EndTime, this._info);
        }
        
        /// <summary>
        /// Hours and minutes wrap on their own with no carry: 23 + 1 hour gives 0 and 0 - 1 gives
        /// 23, while 10:59 + 1 minute gives 10:00, not 11:00. Each bound is checked only one step
        /// past the range, which fits the ±1 deltas passed in.
        /// </summary>
        private TimeOfDay RotateTime(TimeOfDay time, int hour, int minute)
        {
            var t = time;
            t.Hour = t.Hour + hour;
            if (t.Hour < 0) {
                t.Hour = 23;
            }
            else if (t.Hour > 23) {
                t.Hour = 0;
            }

            t.Minute = t.Minute + minute;
            if (t.Minute < 0) {
                t.Minute = 59;
            }
            else if (t.Minute > 59) {
                t.Minute = 0;
            }
            return t;
        }
    }
}
