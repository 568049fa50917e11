/*
 * Tracks one boost's remaining time and progress for display. It takes a holder for the boost from
 * the job repository by parameter code. Once first attached, it refreshes from that holder every
 * second and whenever the holder reports a change other than removal. A missing boost item clears
 * both values to null.
 */
using System;
using System.ComponentModel;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Belsavio.DataModels;

namespace Belsavio.Pages.Boost
{
    public class BoostContentModel : DisposeOnDetachingBindableBase
    {
        private struct NotifyRecord
        {
            public TimeSpan? RemainderTime;
            public float? RemainderProgress;
            public BoostMaster Master;
        }

        private NotifyRecord _value;

        private static readonly PropertyChangedEventArgs RemainderTimeProperty = new PropertyChangedEventArgs(nameof(RemainderTime));
        private static readonly PropertyChangedEventArgs RemainderProgressProperty = new PropertyChangedEventArgs(nameof(RemainderProgress));
        private static readonly PropertyChangedEventArgs MasterProperty = new PropertyChangedEventArgs(nameof(Master));
        public TimeSpan? RemainderTime
        {
            get { return _value.RemainderTime; }
            set { SetProperty(ref _value.RemainderTime, value, RemainderTimeProperty); }
        }
        public float? RemainderProgress
        {
            get { return _value.RemainderProgress; }
            set { SetProperty(ref _value.RemainderProgress, value, RemainderProgressProperty); }
        }
        public BoostMaster Master
        {
            get { return _value.Master; }
            set { SetProperty(ref _value.Master, value, MasterProperty); }
        }

        /// <summary>
        /// Holder watched for the boost matching Master's parameter code; its Item may be null.
        /// </summary>
        private WelneLio.Inventories.INotifyItemChangedItem<IBoost> _boost;

        public BoostContentModel(BoostMaster master, Belsavio.DataModels.JobRepository repository)
        {
            Master = master;
            
            _boost = repository.GetBoostHolder(Master.ParameterCode);
        }

        private void OnChanged(IInventoryItemChangedArg<IBoost> args)
        {
            // Removal events skip the refresh; later interval ticks read the holder again.
            if(args.Action == InventoryItemChangedAction.Removed)
            {
                return;
            }

			UpdateProgress();
        }



        /// <summary>
        /// Subscriptions start only on first attach, not in the constructor. The closing
        /// UpdateProgress fills the values right away instead of after the first one-second tick.
        /// </summary>
        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();

            AddIntervalUpdate(UpdateProgress, TimeSpan.FromSeconds(1));

            Disposables.Add(_boost.Changed.Subscribe(r => OnChanged(r)));

            UpdateProgress();
        }

        private void UpdateProgress()
        {
            if (_boost.Item == null)
            {
                RemainderProgress = null;
                RemainderTime = null;
            }
            else
            {
                UpdateProgressInternal(_boost.Item);
            }
        }

        private void UpdateProgressInternal(IBoost boost)
        {
            // Each assignment raises its own change, so the view updates the slider and the text
            // separately.
            RemainderProgress = boost.RemainderProgress;
            RemainderTime = boost.RemainderTime;
        }
    }
}
