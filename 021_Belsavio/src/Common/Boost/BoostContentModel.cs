/*
 * Exposes one boost's remaining time, progress and job user name for display, reading them from a
 * boost holder that the repository picks by the master's parameter code and a set of consumable
 * types. The constructor fixes the master and the types. Attaching for the first time starts two
 * refresh paths: holder change events and a one-second interval. Both paths end in UpdateProgress,
 * which copies the held boost's values into the notifying properties or clears them when nothing
 * is held.
 */
using System;
using Belsavio.Models;
using Belsavio.DataModels;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;

namespace Belsavio.Common.Boost
{
    public class BoostContentModel : DisposeOnDetachingBindableBase
    {
        static readonly System.ComponentModel.PropertyChangedEventArgs RemainderTimeProperty = new System.ComponentModel.PropertyChangedEventArgs("RemainderTime");
        static readonly System.ComponentModel.PropertyChangedEventArgs RemainderProgressProperty = new System.ComponentModel.PropertyChangedEventArgs("RemainderProgress");
        static readonly System.ComponentModel.PropertyChangedEventArgs UserNameProperty = new System.ComponentModel.PropertyChangedEventArgs("UserName");
        static readonly System.ComponentModel.PropertyChangedEventArgs MasterProperty = new System.ComponentModel.PropertyChangedEventArgs("Master");
        
        /// <summary>
        /// Holds every backing field, so each property setter hands SetProperty a ref into this
        /// record together with one of the cached event args above.
        /// </summary>
        struct NotifyRecord
        {
            public System.Nullable<System.TimeSpan> RemainderTime;
            public System.Nullable<float> RemainderProgress;
            public System.String UserName;
            public Belsavio.DataModels.BoostMaster Master;
        }

        NotifyRecord _value;

        public System.Nullable<System.TimeSpan> RemainderTime
        {
            get { return _value.RemainderTime; }
            set { SetProperty(ref _value.RemainderTime, value, RemainderTimeProperty); }
        }

        public System.Nullable<float> RemainderProgress
        {
            get { return _value.RemainderProgress; }
            set { SetProperty(ref _value.RemainderProgress, value, RemainderProgressProperty); }
        }

        public System.String UserName
        {
            get { return _value.UserName; }
            set { SetProperty(ref _value.UserName, value, UserNameProperty); }
        }

        public Belsavio.DataModels.BoostMaster Master
        {
            get { return _value.Master; }
            set { SetProperty(ref _value.Master, value, MasterProperty); }
        }

        public ConsumableType[] TargetConsumableTypes { get; private set; }

        readonly INotifyItemChangedItem<IBoost> _boost;
        
        public BoostContentModel(BoostMaster master, JobRepository repository, bool isAllianceBoost)
        {
            Master = master;
            // Alliance boosts match only AllianceBoost; any other boost matches both FixedBoost
            // and Boost. For example, false gives a two-element array for the holder lookup.
            TargetConsumableTypes = (isAllianceBoost)
                ? new[] { ConsumableType.AllianceBoost }
                : new[] { ConsumableType.FixedBoost, ConsumableType.Boost };
            // Master is assigned first because its ParameterCode is read here.
            _boost = repository.GetBoostHolder(Master.ParameterCode, TargetConsumableTypes);
        }

        void OnChanged(IInventoryItemChangedArg<IBoost> args)
        {
            // Clear events are skipped, so the shown values stay until the next interval tick or
            // another change event refreshes them.
            if (args.Action == InventoryItemChangedAction.Clear)
            {
                return;
            }
            UpdateProgress();
        }

        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();
            // 残り時間の表示ののため、１秒毎に更新する
            AddIntervalUpdate(UpdateProgress, TimeSpan.FromSeconds(1));

            // The subscription is kept in Disposables alongside the interval update.
            Disposables.Add(_boost.Changed.Subscribe(r => OnChanged(r)));

            // Runs once now so values appear without waiting for the first tick or change.
            UpdateProgress();
        }

        void UpdateProgress()
        {
            // With no boost held, all three shown values become null; Master is left as it was.
            if (_boost.Item == null)
            {
                RemainderProgress = null;
                RemainderTime = null;
                UserName = null;
                return;
            }
            UpdateProgressInternal(_boost.Item);
        }

        void UpdateProgressInternal(IBoost boost)
        {
            RemainderProgress = boost.RemainderProgress;
            RemainderTime = boost.RemainderTime;
            // A boost without a job shows no user name.
            UserName = (boost.Job == null) ? null : boost.Job.UserName;
        }
    }
}
