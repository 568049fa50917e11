/*
 * Model for the enhancer selection list. It lists the available enhancers as thumbnail models,
 * ordered by the sort held in the shared group model. Setting CurrentSort stores the new sort in
 * the group and rebuilds the list, which raises a change notification for Enhancers. ViewPosition
 * also lives in the group model, so both values belong to the group rather than to this page
 * instance.
 */
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;
using Belsavio.Pages.Enhancer;
using GeneratedCommon.Data;
using System.Linq;

namespace Belsavio.Pages.SmithyCombineEnhancer
{
    public class SmithyCombineEnhancerSelectionPageModel : BindableBase
    {
        private NotifyRecord _value;
        private SmithyCombineEnhancerGroupModel _group;

        public SmithyCombineEnhancerSelectionPageModel(SmithyCombineEnhancerGroupModel group)
        {
            _group = group;
            Enhancers = ToContentModels();
        }

        private struct NotifyRecord
        {
            public EnhancerThumbnailContentModel[] Enhancers;
        }

        #region Properties

        private static readonly System.ComponentModel.PropertyChangedEventArgs EnhancersProperty =
            new System.ComponentModel.PropertyChangedEventArgs("Enhancers");

        public EnhancerThumbnailContentModel[] Enhancers
        {
            get
            {
                return _value.Enhancers;
            }
            set
            {
                SetProperty(ref _value.Enhancers, value, EnhancersProperty);
            }
        }

        /// <summary>
        /// Queries the available enhancers with the current sort type and converts them to
        /// thumbnail models that display quantities.
        /// </summary>
        private EnhancerThumbnailContentModel[] ToContentModels()
        {
            var list = _group.Smithy.Stackables.GetAvailableEnhancers(CurrentSort.EnhancerSortType);
            EnhancerThumbnailContentModel[] result =
                list.ToContentModels(QuantityDisplayMode.Quantity).ToArray();

            return result;
        }

        public float? ViewPosition
        {
            get
            {
                return _group.ViewPosition;
            }
            set
            {
                _group.ViewPosition = value;
            }
        }

        /// <summary>
        /// The setter writes to the group first, so the rebuilt list reads the new sort.
        /// </summary>
        public ItemSort CurrentSort
        {
            get
            {
                return _group.CurrentSort;
            }
            set
            {
                _group.CurrentSort = value;
                Enhancers = ToContentModels();
            }
        }

        #endregion

        /// <summary>
        /// Runs the same available-enhancer query as the list, then collects ability display
        /// masters from each enhancer's GetAbilities.
        /// </summary>
        public AbilityDisplayMaster[] GetAllAbilities(BodyPart bodyPart = BodyPart.Any)
        {
            var list = _group.Smithy.Stackables.GetAvailableEnhancers(CurrentSort.EnhancerSortType);
            var enhancers = list.ToArray();
            AbilityDisplayMaster[] result = enhancers.GetAbilityDisplayMasters(x => x.GetAbilities());

            return result;
        }
    }
}
