/*
 * Supplies the inventory list by filtering the use model's items by an optional group type; the
 * base class decides when to rebuild the list.
 */
using Belsavio.Models;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Belsavio.DataModels;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;

namespace Belsavio.Pages.Consumable
{
    /// <summary>
    /// アイテムのView用ViewModel
    /// </summary>
    public class ConsumableInventoryViewModel : ConsumableViewModelBase
    {
        public ConsumableInventoryViewModel(ConsumableUseModel model, ConsumableGroupType? groupType)
        {
            UseModel = model;

            // Assigned to the field directly, so no change notification and no UpdateItems run in
            // the constructor; the first load happens when the base class attaches.
            _selectedGroupType = groupType;
        }

        public ConsumableUseModel UseModel { get; private set; }

        protected override ConsumableContentModelBase[] GetItems()
        {
            return (UseModel.GetFilteredItems(_selectedGroupType)).ToArray();
        }

        ConsumableGroupType? _selectedGroupType;

        public ConsumableGroupType? SelectedGroupType
        {
            get { return _selectedGroupType; }
            // The items are refiltered after every assignment, including one that sets the same
            // value.
            set { SetProperty(ref _selectedGroupType, value); UpdateItems(); }
        }
    }
}
