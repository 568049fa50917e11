/*
 * Holds the sorted enhancer list for the selection page. The constructor builds the thumbnail
 * models for the enhancers available to one equipment once. Invalidate then sorts that fixed
 * source by the sort stored on the shared group model and publishes the result through Enhancers.
 * Setting CurrentSort writes to the group model and re-sorts, while ViewPosition is only stored
 * and notified.
 */
namespace Belsavio.Pages.Enhancer
{
    using Belsavio.Common.Thumbnail;
    using Belsavio.DataModels;
    using Belsavio.Models;
    using System.Linq;
    using GeneratedCommon.Data;
    using System.ComponentModel;

    public class EnhancerSelectionViewModel : BindableBase
    {
        EnhancerSelectionViewModel.NotifyRecord _value;
        EnhancerGroupModel _groupModel;
        System.Collections.Generic.IEnumerable<EnhancerThumbnailContentModel> _enhancersSource;

        public EnhancerSelectionViewModel(EnhancerGroupModel groupModel, Equipment eq, ValiantModel valiantModel, float? viewPosition, bool navigatedFromEmptySlot)
        {
            _groupModel = groupModel;

            // ToArray builds the list once, so each re-sort reuses the same thumbnail models and
            // does not query the valiant model again.
            _enhancersSource = valiantModel
                .GetAvailableEnhancers(eq)
                .ToContentModels(QuantityDisplayMode.AvailableQuantity, navigatedFromEmptySlot)
                .ToArray();

            ViewPosition = viewPosition;
            Invalidate();
        }

        /// <summary>
        /// Cached event args are reused for every notification of this property.
        /// </summary>
        static readonly PropertyChangedEventArgs EnhancersProperty = new PropertyChangedEventArgs("Enhancers");

        public Common.Thumbnail.EnhancerThumbnailContentModel[] Enhancers
        {
            get
            {
                return _value.Enhancers;
            }
            set
            {
                this.SetProperty(ref _value.Enhancers, value, EnhancersProperty);
            }
        }

        static readonly PropertyChangedEventArgs ViewPositionProperty = new PropertyChangedEventArgs("ViewPosition");

        public float? ViewPosition
        {
            get
            {
                return _value.ViewPosition;
            }
            set
            {
                this.SetProperty(ref _value.ViewPosition, value, ViewPositionProperty);
            }
        }

        void Invalidate()
        {
            // The sort type's integer value indexes the comparer table, so a value of 2 selects
            // entry 2. OrderBy is stable, so enhancers that compare equal keep their source order.
            var comparer = ItemSortHelper.EnhancerComparerTable[(int)CurrentSort.EnhancerSortType];

            Enhancers = _enhancersSource
                .OrderBy(x => x.Enhancer, comparer)
                .ToArray();
        }

        public ItemSort CurrentSort
        {
            get
            {
                return _groupModel.CurrentSort;
            }
            set
            {
                // This setter re-sorts even when the value is unchanged and raises no
                // "CurrentSort" notification of its own. Only the resulting Enhancers change is
                // reported.
                _groupModel.CurrentSort = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Backing fields are grouped in a struct held in a field, which lets SetProperty take them
        /// by ref.
        /// </summary>
        struct NotifyRecord
        {
            public EnhancerThumbnailContentModel[] Enhancers;
            public float? ViewPosition;
        }
    }
}
