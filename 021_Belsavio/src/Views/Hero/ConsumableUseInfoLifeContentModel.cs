/*
 * Model for a hero's life display: it exposes how full life is, a fraction text and the time until
 * full recovery. Instead of listening for item changes, it polls the watched Valiant item once a
 * second from first attaching, plus once immediately, so the recovery countdown keeps moving.
 * Before the first attach all three properties keep their defaults: 0, null and a zero TimeSpan.
 */
namespace Belsavio.Views.Hero
{
    using Belsavio.DataModels;
    using Belsavio.Pages.Consumable;
    using WelneLio.ComponentModel;
    using WelneLio.Inventories;
    using System;
    using System.ComponentModel;

    public class ConsumableUseInfoLifeContentModel
        : DisposeOnDetachingBindableBase,
            IConsumableUseHeaderContentModel,
            INotifyPropertyChanged
    {
        /// <summary>
        /// Only stores the watched item; nothing is computed until OnFirstAttaching.
        /// </summary>
        public ConsumableUseInfoLifeContentModel(INotifyItemChangedItem<Valiant> valiantInventory)
        {
            _valiantInventory = valiantInventory;
        }

private NotifyRecord _value;
        private INotifyItemChangedItem<Valiant> _valiantInventory;

        private static readonly PropertyChangedEventArgs LifeDegreeProperty =
            new PropertyChangedEventArgs("LifeDegree");
        public float LifeDegree
        {
            get
            {
                return _value.LifeDegree;
            }
            set
            {
                SetProperty(ref _value.LifeDegree, value, LifeDegreeProperty);
            }
        }

        private static readonly PropertyChangedEventArgs LifeDegreeTextProperty =
            new PropertyChangedEventArgs("LifeDegreeText");
        public string LifeDegreeText
        {
            get
            {
                return _value.LifeDegreeText;
            }
            set
            {
                SetProperty(ref _value.LifeDegreeText, value, LifeDegreeTextProperty);
            }
        }

        private static readonly PropertyChangedEventArgs RecoveryTimeProperty =
            new PropertyChangedEventArgs("RecoveryTime");
        public TimeSpan RecoveryTime
        {
            get
            {
                return _value.RecoveryTime;
            }
            set
            {
                SetProperty(ref _value.RecoveryTime, value, RecoveryTimeProperty);
            }
        }
        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();

            // The one-second interval keeps RecoveryTime ticking down even when the item itself
            // raises no change.
            AddIntervalUpdate(() =>
            {
                Update();
            }, TimeSpan.FromSeconds(1));

            // Fills the values at once instead of waiting a full second for the first tick.
            Update();
        }
/// <summary>
/// Reads Life fresh on each call. LifeDegree uses float division: Current 30 and Capacity 120 give
/// 0.25, and a Capacity of 0 gives NaN or infinity rather than an exception.
/// </summary>
public void Update()
        {
            var life = _valiantInventory.Item.Life;
            RecoveryTime = life.RecoveryTime;
            LifeDegree = (float)life.Current / (float)life.Capacity;
            LifeDegreeText = life.FormatFraction();
        }

private struct NotifyRecord
        {
            public float LifeDegree;
            public string LifeDegreeText;
            public TimeSpan RecoveryTime;
        }
    }
}
