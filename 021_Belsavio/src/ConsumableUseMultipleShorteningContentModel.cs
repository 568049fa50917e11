/*
 * Computes what the shortening view shows: for one job and a chosen count, the remaining time
 * after shortening and the job's progress before and after. The constructor checks the consumable
 * kind, keeps the job holder and the shortening master, and seeds Job and Count. After the first
 * attach the model follows the holder's job, and Update runs on every Job change, every count
 * change and once a second. Update writes the four notifying properties, whose change events drive
 * the view.
 */
using System;
using System.ComponentModel;
using UnityEngine;
using WelneLio;
using System.Reactive.Linq;
using UniRx;
using WelneLio.ComponentModel;
using WelneLio.Inventories;

namespace Belsavio
{
    public class ConsumableUseMultipleShorteningContentModel : ConsumableUseMultipleContentModelBase
    {
        /// <summary>
        /// Holds the backing fields of the four notifying properties; _value is a field, so each
        /// ref _value.X passes storage inside it rather than a copy.
        /// </summary>
        private struct NotifyRecord
        {
            public DataModels.Job Job;
            public double ReminderTime;
            public float PreProgress;
            public float PostProgress;
        }
        private NotifyRecord _value;
        /// <summary>
        /// Shared event-args instances, one per property; their nameof names are the strings the
        /// view switches on.
        /// </summary>
        private static readonly PropertyChangedEventArgs JobProperty = new PropertyChangedEventArgs(nameof(Job));
        private static readonly PropertyChangedEventArgs ReminderTimeProperty = new PropertyChangedEventArgs(nameof(ReminderTime));
        private static readonly PropertyChangedEventArgs PreProgressProperty = new PropertyChangedEventArgs(nameof(PreProgress));
        private static readonly PropertyChangedEventArgs PostProgressProperty = new PropertyChangedEventArgs(nameof(PostProgress));
        public DataModels.Job Job
        {
            get { return _value.Job; }
            set { this.SetProperty(ref _value.Job, value, JobProperty); }
        }
        public double ReminderTime
        {
            get { return _value.ReminderTime; }
            set { this.SetProperty(ref _value.ReminderTime, value, ReminderTimeProperty); }
        }
        public float PreProgress
        {
            get { return _value.PreProgress; }
            set { this.SetProperty(ref _value.PreProgress, value, PreProgressProperty); }
        }
        public float PostProgress
        {
            get { return _value.PostProgress; }
            set { this.SetProperty(ref _value.PostProgress, value, PostProgressProperty); }
        }

        #region Model
        private INotifyItemChangedItem<DataModels.Job> _jobHolder;
        private DataModels.ConsumableValueMasterShortening _shortening;
        #endregion

        public ConsumableUseMultipleShorteningContentModel(DataModels.Consumable consumable, INotifyItemChangedItem<DataModels.Job> jobHolder)
            : base(consumable)
        {
            // Only a shortening consumable is expected to carry a ConsumableValueMasterShortening
            // value master, which the cast below depends on.
            if (consumable.ConsumableMaster.Code.Type != DataModels.ConsumableType.Shortening)
            {
                throw new ArgumentException("Consumable type must be the \"ConsumableType.Shortening\"", "consumableHolder");
            }

            _jobHolder = jobHolder;
            _shortening = (DataModels.ConsumableValueMasterShortening)Consumable.ConsumableMaster.ValueMaster;

            // Job and _shortening are assigned before Count so that an Update reached from the
            // count change finds both set.
            Job = jobHolder.Item;
            Count = 1;
        }

        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();

            // Holder changes are copied into Job, and the Job filter below then runs Update, so a
            // new job is recomputed at once.
            Disposables.Add(_jobHolder
                .ItemChanged()
                .Subscribe(x =>
                {
                    Job = x;
                }));
            Disposables.Add(this.PropertyChangedAsObservable()
                .Where(x => x.PropertyName == nameof(Job))
                .Subscribe(x =>
                {
                    Update();
                }));
            // Re-runs Update every second so the values follow the job's own remaining time and
            // progress.
            AddIntervalUpdate(Update, TimeSpan.FromSeconds(1));
        }

        protected override void OnCountChanged()
        {
            base.OnCountChanged();

            Update();
        }

        private void Update()
        {
            // Without a job there is nothing to compute, and the values from the last run stay.
            if (Job == null)
            {
                return;
            }
            // Total shortening scales with the count: 600 s per item times 3 gives 1800 s, and
            // with 3600 s remaining ReminderTime becomes 1800. The subtraction is not clamped, so
            // 1000 s remaining gives -800.
            var sec = _shortening.ShorteningSeconds * Count;

            ReminderTime = Job.RemainderTime.TotalSeconds - sec;
            PreProgress = Job.Progress;
            // Progress after use is asked from the job for the full shortened span.
            PostProgress = Job.GetProgress(TimeSpan.FromSeconds(sec));
        }

    }
}
