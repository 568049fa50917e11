/*
 * View model for the confirmation dialog. It holds the chosen start and end times and, from its
 * first attach, recomputes NextChangeableDate every second as the current server time plus
 * DailyBarrierChangeIntervalSeconds, both read from the DailyBarrierInfo passed in.
 */
using System;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using UnityEngine.UI;

namespace Belsavio.Pages.Boost
{
    public class BoostDailyBarrierSettingConfirmationDialogModel : DisposeOnDetachingBindableBase
    {
        public BoostDailyBarrierSettingConfirmationDialogModel(
            TimeOfDay startTime,
            TimeOfDay endTime,
            DailyBarrierInfo info
        )
        {
            this.StartTime = startTime;
            this.EndTime = endTime;
            this._info = info;
        }

        /// <summary>
        /// Backing storage for the notifying property; SetProperty writes NextChangeableDate by ref
        /// into this struct field in place.
        /// </summary>
        private NotifyRecord _value;
        private DailyBarrierInfo _info;
        static readonly System.ComponentModel.PropertyChangedEventArgs NextChangeableDateProperty = new System.ComponentModel.PropertyChangedEventArgs("NextChangeableDate");
        public DateTimeOffset NextChangeableDate
        {
            get { return this._value.NextChangeableDate; }
            set
            {
                this.SetProperty(ref this._value.NextChangeableDate, value, NextChangeableDateProperty);
            }
        }

        /// <summary>
        /// Plain auto-properties: setting StartTime or EndTime raises no change notification.
        /// </summary>
        public TimeOfDay StartTime { get; set; }

        public TimeOfDay EndTime { get; set; }

        protected override void OnFirstAttaching()
        {
            this.AddIntervalUpdate(this.Update, TimeSpan.FromSeconds(1));
        }

        private void Update()
        {
            // Example: a server time of 12:00:00 and an interval of 3600 seconds give 13:00:00.
            this.NextChangeableDate = this._info.CurrentServerTime.AddSeconds(this._info.DailyBarrierChangeIntervalSeconds);
        }

        private struct NotifyRecord
        {
            public DateTimeOffset NextChangeableDate;
        }
    }
}
