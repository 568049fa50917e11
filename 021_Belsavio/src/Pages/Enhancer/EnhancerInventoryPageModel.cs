/*
 * Lists the enhancers the player holds, with their quantities shown, for an inventory page. Sort
 * order, filter condition and scroll position are shared with an EnhancerGroupModel. The list is
 * built in the constructor and is rebuilt only when CurrentSort changes.
 */
using System.ComponentModel;
using System.Linq;
using GeneratedCommon.Data;
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;
using Belsavio.Models;

namespace Belsavio.Pages.Enhancer
{
    public class EnhancerInventoryPageModel : BindableBase
    {
        EnhancerInventoryPageModel.NotifyRecord _value;
        EnhancerGroupModel _group;
        InventoryModel _model;

        public EnhancerInventoryPageModel(EnhancerGroupModel group)
        {
            _group = group;
            _model = group.InventoryModel;
            // Invalidate runs before ViewPosition is set, so the list already exists when the
            // stored scroll position is applied.
            Invalidate();

            ViewPosition = group.InventoryViewPosition;
        }

        static readonly PropertyChangedEventArgs EnhancersProperty = new PropertyChangedEventArgs("Enhancers");

        public EnhancerThumbnailContentModel[] Enhancers
        {
            get { return _value.Enhancers; }
            set { SetProperty(ref _value.Enhancers, value, EnhancersProperty); }
        }

        public float? ViewPosition { get; private set; }

        public void SetViewPosition(float? viewPosition)
        {
            _group.InventoryViewPosition = viewPosition;
            ViewPosition = viewPosition;
        }

        void Invalidate()
        {
            // Entries with zero quantity are dropped. The order is whatever GetEnhancers returns
            // for the current sort type, with no further sorting here.
            var enhancers = _model.Stackables.GetEnhancers((int) CurrentSort.EnhancerSortType).Where(x => x.Quantity > 0);
            Enhancers = enhancers.ToContentModels(QuantityDisplayMode.Quantity, isAlwaysShowQuantity: true).ToArray();
        }

        public ItemSort CurrentSort
        {
            get { return _group.CurrentSort; }
            set
            {
                _group.CurrentSort = value;
                Invalidate();
            }
        }

        public AbilityFilterCondition Condition
        {
            get { return _group.SelectedEnhancerCondition; }
            // The value is only stored on the group; this list is not rebuilt from it.
            set { _group.SelectedEnhancerCondition = value; }
        }

        public AbilityDisplayMaster[] GetAllAbilities(BodyPart bodyPart = BodyPart.Any)
        {
            var enhancers = _model.Stackables.GetEnhancers((int) CurrentSort.EnhancerSortType);
            return AbilityFilter.GetAbilityDisplayMasters(enhancers, x => x.GetAbilities());
        }

        struct NotifyRecord
        {
            public EnhancerThumbnailContentModel[] Enhancers;
        }
    }
}
