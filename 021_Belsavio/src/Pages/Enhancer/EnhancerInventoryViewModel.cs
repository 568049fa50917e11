/*
 * Supplies the sorted list of available enhancers as thumbnail models for the inventory page. The
 * sort lives on the group model, so it stays in place after this view model is gone. Setting
 * CurrentSort stores it there and rebuilds the list.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Data;
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;
using Belsavio.Models;

namespace Belsavio.Pages.Enhancer
{
    public class EnhancerInventoryViewModel : BindableBase
    {
        private IEnumerable<EnhancerThumbnailContentModel> _enhancers;
        private EnhancerGroupModel _group;
        private InventoryModel _model;

        public EnhancerInventoryViewModel(EnhancerGroupModel group)
        {
            _group = group;
            _model = group.InventoryModel;
            Invalidate();
            ViewPosition = group.InventoryViewPosition;
        }

        public IEnumerable<EnhancerThumbnailContentModel> Enhancers
        {
            get { return _enhancers; }
            private set { SetProperty(ref _enhancers, value); }
        }

        /// <summary>
        /// Read once from the group in the constructor and not changed after that in this class.
        /// </summary>
        public float? ViewPosition { get; private set; }

        /// <summary>
        /// Asks the inventory's stackables for available enhancers in the current sort order and
        /// shows available rather than total quantities.
        /// </summary>
        private void Invalidate()
        {
            var enhancers = _model.Stackables.GetAvailableEnhancers(CurrentSort.EnhancerSortType);
            Enhancers = enhancers.ToContentModels(QuantityDisplayMode.AvailableQuantity, false).ToArray();
        }

        /// <summary>
        /// Both reads and writes go to the group model. Each write rebuilds Enhancers, which raises
        /// its change notification.
        /// </summary>
        public ItemSort CurrentSort
        {
            get { return _group.CurrentSort; }
            set
            {
                _group.CurrentSort = value;
                Invalidate();
            }
        }

    }
}
