/*
 * Builds the filtered enhancer list for a page. Sort order, ability filter and scroll position are
 * read and written through a shared EnhancerGroupModel. Changing Condition or CurrentSort stores
 * the value on the group and rebuilds the list through Invalidate, which also refreshes
 * ContentListText. The first attach builds the list and seeds the filtered scroll position from
 * the inventory page's position.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using GeneratedCommon.Data;
using I2.Loc;
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio.ComponentModel;
using WelneLio.Inventories;

namespace Belsavio.Pages.Enhancer
{
    public class EnhancerFilteredPageModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// The backing array lives in a struct field so SetProperty can update it by ref.
        /// </summary>
        EnhancerFilteredPageModel.NotifyRecord _value;
        EnhancerGroupModel _groupModel;
        InventoryModel _inventoryModel;
        bool _isAlwaysShowQuantity;

        public EnhancerFilteredPageModel(EnhancerGroupModel groupModel, bool isAlwaysShowQuantity = false)
        {
            _groupModel = groupModel;
            _inventoryModel = _groupModel.InventoryModel;
            _isAlwaysShowQuantity = isAlwaysShowQuantity;
        }

        static readonly PropertyChangedEventArgs EnhancersProperty = new PropertyChangedEventArgs("Enhancers");

        public EnhancerThumbnailContentModel[] Enhancers
        {
            get { return _value.Enhancers; }
            set { SetProperty(ref _value.Enhancers, value, EnhancersProperty); }
        }

        public AbilityFilterCondition Condition
        {
            get { return _groupModel.SelectedEnhancerCondition; }
            set
            {
                _groupModel.SelectedEnhancerCondition = value;
                Invalidate();
            }
        }

        public float? ViewPosition
        {
            get { return _groupModel.FilteredViewPosition; }
            set { _groupModel.FilteredViewPosition = value; }
        }

        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();
            Invalidate();
            ViewPosition = _groupModel.InventoryViewPosition;
        }

        public void Invalidate()
        {
            // With isAlwaysShowQuantity, the source is every enhancer item in the inventory.
            // Otherwise it is only the enhancers that the group's ValiantModel reports as
            // available for the group's equipment.
            IEnumerable<Belsavio.DataModels.Enhancer> enhancers = _isAlwaysShowQuantity
                ? ((IInventory<Belsavio.DataModels.Enhancer>) _inventoryModel.Stackables.Enhancers).Items
                : _groupModel.ValiantModel.GetAvailableEnhancers(_groupModel.Equipment);

            // The comparer table is indexed by the sort type's integer value, so every sort type
            // needs an entry in the table.
            var comparer = ItemSortHelper.EnhancerComparerTable[(int) CurrentSort.EnhancerSortType];
            // Filtering comes before wrapping and sorting. OrderBy keys on the wrapped enhancer
            // and is stable, so enhancers that compare equal keep their filtered order.
            Enhancers = enhancers.Filter(Condition.SelectedAbilities).ToContentModels(QuantityDisplayMode.Hidden, isAlwaysShowQuantity: _isAlwaysShowQuantity).OrderBy(e => e.Enhancer, comparer).ToArray();
            // ContentListText depends on Enhancers, so its change is raised by hand after the list
            // is replaced.
            OnPropertyChanged("ContentListText");
        }

        public AbilityDisplayMaster[] GetAllAbilities(BodyPart bodyPart = BodyPart.Any)
        {
            // Abilities are gathered from the inventory's enhancers, not from the filtered list,
            // so the offered filter choices do not depend on the current Condition.
            var enhancers = _inventoryModel.Stackables.GetEnhancers((int) CurrentSort.EnhancerSortType);
            return AbilityFilter.GetAbilityDisplayMasters(enhancers, x => x.GetAbilities());
        }

        public string ContentListText
        {
            // Empty while at least one enhancer is listed; otherwise it is the localized not-found
            // message.
            get { return Enhancers.EmptyIfNull().Any() ? string.Empty : ScriptLocalization.TermDefinition_Common.EquipmentSearchResultNotFound; }
        }

        public ItemSort CurrentSort
        {
            get { return _groupModel.CurrentSort; }
            set
            {
                _groupModel.CurrentSort = value;
                Invalidate();
            }
        }

        struct NotifyRecord
        {
            public EnhancerThumbnailContentModel[] Enhancers;
        }
    }
}
