/*
 * Holds the values a boost content view shows and keeps them current from a boost held in an
 * INotifyItemChangedItem. Nothing is read from the holder until first attach: OnFirstAttaching
 * subscribes to the holder's Changed stream, applies the current boost once, and schedules
 * UpdateTimer every second so time and progress keep moving. All five bindable values live in one
 * NotifyRecord field, and each setter goes through SetProperty with a cached event-args instance.
 */
using Belsavio.DataModels;
using Belsavio.Pages.Consumable;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using System;
using System.ComponentModel;

using I2.Loc;

namespace Belsavio.Common.Job
{
    public class ConsumableUseInfoBoostContentModel : DisposeOnDetachingBindableBase, IConsumableUseHeaderContentModel
    {
        /// <summary>
        /// Backing storage for every property; setters pass references to its fields so SetProperty
        /// can compare and assign in place.
        /// </summary>
        private NotifyRecord _value;

        // メンバ
        private readonly INotifyItemChangedItem<IBoost> _boostHolder;

        public ConsumableUseInfoBoostContentModel(
            INotifyItemChangedItem<IBoost> boostHolder, ParameterCode boostParameterCode)
        {
            _boostHolder = boostHolder;
            // Fixed by the caller; OnChangedBoost uses it to choose the VIP wording when no boost
            // is active.
            BoostParameter = boostParameterCode;
        }

        // 以下ビュー //

        public TimeSpan? RemainderTime
        {
            get => _value.RemainderTime;
            set => SetProperty(ref _value.RemainderTime, value, RemainderTimeProperty);
        }
        private static readonly PropertyChangedEventArgs RemainderTimeProperty = new PropertyChangedEventArgs(nameof(RemainderTime));

        public float RemainderProgress
        {
            get => _value.RemainderProgress;
            set => SetProperty(ref _value.RemainderProgress, value, RemainderProgressProperty);
        }
        private static readonly PropertyChangedEventArgs RemainderProgressProperty = new PropertyChangedEventArgs(nameof(RemainderProgress));

        public string DisplayName
        {
            get => _value.DisplayName;
            set => SetProperty(ref _value.DisplayName, value, DisplayNameProperty);
        }
        private static readonly PropertyChangedEventArgs DisplayNameProperty = new PropertyChangedEventArgs(nameof(DisplayName));

        public ParameterCode BoostParameter
        {
            get => _value.BoostParameter;
            set => SetProperty(ref _value.BoostParameter, value, BoostParameterProperty);
        }
        private static readonly PropertyChangedEventArgs BoostParameterProperty = new PropertyChangedEventArgs(nameof(BoostParameter));

        public ConsumableType ConsumableType
        {
            get => _value.ConsumableType;
            set => SetProperty(ref _value.ConsumableType, value, ConsumableTypeProperty);
        }
        private static readonly PropertyChangedEventArgs ConsumableTypeProperty = new PropertyChangedEventArgs(nameof(ConsumableType));

        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();

            // Kept in Disposables so the subscription ends with the model's lifetime.
            Disposables.Add(
                _boostHolder.Changed
                    .Subscribe(_ =>
                    {
                        OnChangedBoost();
                    })
            );

            // Applies the current boost right away, so values are filled before any Changed
            // notification arrives.
            OnChangedBoost();

            // Once a second refreshes time and progress from the live boost.
            AddIntervalUpdate(UpdateTimer, TimeSpan.FromSeconds(1));
        }

        private void UpdateTimer()
        {
            var boost = _boostHolder.Item;
            // With no boost the timer leaves values as OnChangedBoost set them: progress 0 and no
            // remaining time.
            if (boost == null) return;
            RemainderProgress = boost.RemainderProgress;
            RemainderTime = boost.RemainderTime;
        }

        private void OnChangedBoost()
        {
            var boost = _boostHolder.Item;
            if (boost != null)
            {
                // Job barrier boosts are named after their job; every other boost uses the
                // ForcedShieldBarrier localized term.
                if (boost.IsJobBarrier())
                    DisplayName = boost.Job.Format();
                else
                    DisplayName = ScriptLocalization.TermDefinition_ConsumableUseInfoBoostContent.ForcedShieldBarrier;

                UpdateTimer();
                ConsumableType = boost.ConsumableType;
            }
            else
            {
                // 未稼働時
                if (BoostParameter == ParameterCode.ActivateVip)
                {
                    // Only the VIP parameter gets the not-active wording; other parameters keep
                    // their previous DisplayName.
                    DisplayName = ScriptLocalization.TermDefinition_VipPage.NotActive;
                }

                // These reset values make the view show an empty slider and blank remaining-time
                // labels.
                RemainderProgress = 0f;
                RemainderTime = default(TimeSpan?);
            }
        }

        private struct NotifyRecord
        {
            public TimeSpan? RemainderTime;
            public float RemainderProgress;
            public string DisplayName;
            public ParameterCode BoostParameter;
            public ConsumableType ConsumableType;
        }
    }
}
