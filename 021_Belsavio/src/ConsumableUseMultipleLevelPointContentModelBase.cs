/*
 * Computes the before and after level display for using several of a consumable. It adds the
 * consumable's point amount times the count to the current points, then asks a subclass for the
 * level at that total. The current level parameter is captured once on first attach. Update reruns
 * on every count change and publishes five notifying properties that views react to by name.
 */
using Belsavio.DataModels;
using System;
using System.ComponentModel;
using System.Linq;
using UniRx;

namespace Belsavio
{
    public abstract class ConsumableUseMultipleLevelPointContentModelBase : ConsumableUseMultipleContentModelBase
    {
        private NotifyRecord _value;
        /// <summary>
        /// The cast requires an acquisition-type value master; any other type throws
        /// InvalidCastException when the model is built.
        /// </summary>
        private readonly ConsumableValueMasterAcquisition ValueMaster;
        /// <summary>
        /// Set only in OnFirstAttaching and read by every Update, so Update must not run before
        /// that.
        /// </summary>
        private ILevelParameter _currentLevelParameter;

        public ConsumableUseMultipleLevelPointContentModelBase(Consumable consumable)
            : base(consumable)
        {
            ValueMaster = (ConsumableValueMasterAcquisition)Consumable.ConsumableMaster.ValueMaster;
        }

        #region Properties
        /// <summary>
        /// These names must match the strings the views switch on, or the views miss the updates
        /// without any error.
        /// </summary>
        private static readonly PropertyChangedEventArgs CurrentLevelProperty = new PropertyChangedEventArgs("CurrentLevel");
        private static readonly PropertyChangedEventArgs AfterLevelProperty = new PropertyChangedEventArgs("AfterLevel");
        private static readonly PropertyChangedEventArgs PreProgressProperty = new PropertyChangedEventArgs("PreProgress");
        private static readonly PropertyChangedEventArgs PostProgressProperty = new PropertyChangedEventArgs("PostProgress");
        private static readonly PropertyChangedEventArgs RequiredPointProperty = new PropertyChangedEventArgs("RequiredPoint");

        public int CurrentLevel
        {
            get => _value.CurrentLevel;
            set => SetProperty(ref _value.CurrentLevel, value, CurrentLevelProperty);
        }

        public int AfterLevel
        {
            get => _value.AfterLevel;
            set => SetProperty(ref _value.AfterLevel, value, AfterLevelProperty);
        }

        public float PreProgress
        {
            get => _value.PreProgress;
            set => SetProperty(ref _value.PreProgress, value, PreProgressProperty);
        }
        public float PostProgress
        {
            get => _value.PostProgress;
            set => SetProperty(ref _value.PostProgress, value, PostProgressProperty);
        }
        public double RequiredPoint
        {
            get => _value.RequiredPoint;
            set => SetProperty(ref _value.RequiredPoint, value, RequiredPointProperty);
        }

        struct NotifyRecord
        {
            public int CurrentLevel;
            public int AfterLevel;
            public float PreProgress;
            public float PostProgress;
            public double RequiredPoint;
        }
        #endregion

        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();

            _currentLevelParameter = GetCurrentLebelParameter();

            Update();
        }

        protected override void OnCountChanged()
        {
            base.OnCountChanged();

            Update();
        }

        protected virtual void Update()
        {
            var currentPoint = _currentLevelParameter.Exp;

            // Example: Exp 1200, Quantity 500 and Count 3 give a point total of 2700.
            long point = currentPoint + ValueMaster.Quantity * Count;

            var afterLevelParameter = GetAfterLebelParameter(point);

            CurrentLevel = _currentLevelParameter.Level;
            AfterLevel = afterLevelParameter.Level;
            // Before-use progress is shown only if the level stays the same; when the level rises,
            // the before bar drops to 0.
            PreProgress = CurrentLevel == AfterLevel ? _currentLevelParameter.GetExpProgress() : 0f;
            PostProgress = afterLevelParameter.GetExpProgress();
            // NextExp 3000 and point 2700 give 300. A null NextExp counts as 0, so the result
            // clamps to 0.
            RequiredPoint = Math.Max(0, (afterLevelParameter.NextExp ?? 0) - point);
        }

        protected abstract ILevelParameter GetCurrentLebelParameter();

        protected abstract ILevelParameter GetAfterLebelParameter(long point);
    }
}
