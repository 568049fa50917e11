/*
 * Model that keeps a hero's friendship-point level parameter current: it computes the parameter
 * from the watched Valiant item at construction and recomputes it on each Changed notification.
 * The view redraws when it sees the "FriendshipPointLevelParameter" notification name.
 */
namespace Belsavio.Views.Hero
{
    using Belsavio.DataModels;
    using Belsavio.Pages.Consumable;
    using WelneLio.ComponentModel;
    using WelneLio.Inventories;
    using System;
    using System.ComponentModel;

    public class ConsumableUseInfoFriendshipPointContentModel
        : DisposeOnDetachingBindableBase,
            IConsumableUseHeaderContentModel,
            INotifyPropertyChanged
    {
        private NotifyRecord _value;
        /// <summary>
        /// Subscribes in the constructor, not on attaching, so updates flow from creation onward;
        /// the subscription is held in Disposables.
        /// </summary>
        public ConsumableUseInfoFriendshipPointContentModel(INotifyItemChangedItem<Valiant> valiantInventory)
        {
            Disposables.Add(valiantInventory.Changed
                .Subscribe(x =>
                {
                    UpdateFriendshipPointLevelParameter(x.Item);
                }));
            // Seeds the property from the current hero so a view has a value to draw straight
            // away.
            UpdateFriendshipPointLevelParameter(valiantInventory.Item);
        }

private static readonly PropertyChangedEventArgs FriendshipPointLevelParameterProperty =
            new PropertyChangedEventArgs("FriendshipPointLevelParameter");
        public ILevelParameter FriendshipPointLevelParameter
        {
            get
            {
                return _value.FriendshipPointLevelParameter;
            }
            set
            {
                SetProperty(ref _value.FriendshipPointLevelParameter, value, FriendshipPointLevelParameterProperty);
            }
        }

private void UpdateFriendshipPointLevelParameter(Valiant valiant)
        {
            // Passes null for the optional int argument and stores the new parameter through the
            // notifying setter.
            this.FriendshipPointLevelParameter = valiant.CreateFriendshipPointLevelParameter(default(int?));
        }

private struct NotifyRecord
        {
            public ILevelParameter FriendshipPointLevelParameter;
        }
    }
}
