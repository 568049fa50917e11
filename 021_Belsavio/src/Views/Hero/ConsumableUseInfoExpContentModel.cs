/*
 * Model that keeps a hero's LevelParameter current: built from a watched Valiant item, it computes
 * the parameter at once and again on each Changed notification. The view matches the notification
 * name "LevelParameter" to redraw.
 */
namespace Belsavio.Views.Hero
{
    using Belsavio.DataModels;
    using Belsavio.Pages.Consumable;
    using WelneLio.ComponentModel;
    using WelneLio.Inventories;
    using System;
    using System.ComponentModel;

    public class ConsumableUseInfoExpContentModel
        : DisposeOnDetachingBindableBase,
            IConsumableUseHeaderContentModel,
            INotifyPropertyChanged
    {
        private NotifyRecord _value;
        /// <summary>
        /// Subscribes in the constructor rather than on attaching, so the value follows the hero
        /// for as long as the subscription held in Disposables lives.
        /// </summary>
        public ConsumableUseInfoExpContentModel(
            INotifyItemChangedItem<Valiant> valiantInventory)
        {
            Disposables.Add(valiantInventory.Changed
                .Subscribe(x =>
                {
                    UpdateLevelParameter(x.Item);
                }));
            // Seeds the value from the current item so a view has something to draw before any
            // change arrives.
            UpdateLevelParameter(valiantInventory.Item);
        }

private static readonly PropertyChangedEventArgs LevelParameterProperty =
            new PropertyChangedEventArgs("LevelParameter");
        public ILevelParameter LevelParameter
        {
            get
            {
                return _value.LevelParameter;
            }
            set
            {
                SetProperty(ref _value.LevelParameter, value, LevelParameterProperty);
            }
        }

/// <summary>
/// Builds a fresh parameter object from the hero each time and assigns it through the notifying
/// setter.
/// </summary>
private void UpdateLevelParameter(Valiant valiant)
        {
            this.LevelParameter = valiant.CreateLevelParameter();
        }

private struct NotifyRecord
        {
            public ILevelParameter LevelParameter;
        }
    }
}
