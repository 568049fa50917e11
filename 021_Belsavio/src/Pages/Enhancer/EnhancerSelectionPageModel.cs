/*
 * Holds the enhancers the group offers for selection and re-sorts them whenever CurrentSort
 * changes. The source sequence is fetched once in the constructor, while sort order and scroll
 * position are kept on the EnhancerGroupModel.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using GeneratedCommon.Data;
using GeneratedCommon.Tasks;
using I2.Loc;
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;
using Belsavio.Models;

namespace Belsavio.Pages.Enhancer
{
    public class EnhancerSelectionPageModel : BindableBase
    {
        EnhancerSelectionPageModel.NotifyRecord _value;
        EnhancerGroupModel _groupModel;
        /// <summary>
        /// Fetched once from the group; each Invalidate sorts this same sequence again.
        /// </summary>
        IEnumerable<EnhancerThumbnailContentModel> _enhancersSource;

        public EnhancerSelectionPageModel(EnhancerGroupModel groupModel)
        {
            _groupModel = groupModel;
            _enhancersSource = groupModel.GetAvailableEnhancers();
            ViewPosition = groupModel.ViewPosition;
            Invalidate();
        }

        static readonly PropertyChangedEventArgs EnhancersProperty = new PropertyChangedEventArgs("Enhancers");

        public EnhancerThumbnailContentModel[] Enhancers
        {
            get { return _value.Enhancers; }
            set { SetProperty(ref _value.Enhancers, value, EnhancersProperty); }
        }

        public AbilityDisplayMaster[] GetAllAbilities(BodyPart bodyPart)
        {
            // Abilities come from the inventory's enhancers rather than from the selectable list.
            Belsavio.DataModels.Enhancer[] enhancers = _groupModel.InventoryModel.Stackables.GetEnhancers((int)CurrentSort.EnhancerSortType).ToArray();
            return AbilityFilter.GetAbilityDisplayMasters(enhancers, x => x.GetAbilities());
        }

        void Invalidate()
        {
            var comparer = ItemSortHelper.EnhancerComparerTable[(int) CurrentSort.EnhancerSortType];
            // OrderBy keys on the wrapped enhancer, using the comparer picked by sort type, and it
            // is stable. For example, if two of three enhancers compare equal, those two stay in
            // the order GetAvailableEnhancers returned them.
            Enhancers = _enhancersSource.OrderBy(x => x.Enhancer, comparer).ToArray();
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

        public float? ViewPosition
        {
            get { return _groupModel.ViewPosition; }
            set { _groupModel.ViewPosition = value; }
        }

        struct NotifyRecord
        {
            public EnhancerThumbnailContentModel[] Enhancers;
        }
    }
}
