/*
 * Backs the equipment selection page for a single slot. It lists the inventory's equipment for
 * that slot's body part as content models and orders them with the comparer chosen by the shared
 * sort setting. The slot is fixed at construction from the group model's current slot. Sort and
 * scroll position are kept in the group model, so they persist across pages.
 */
using System.Linq;
using UniRx;
using System.ComponentModel;
using Belsavio.DataModels;
using WelneLio.Inventories;
using Belsavio.Models;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Common;
using GeneratedCommon.Data;
using TaskNavigation;

namespace Belsavio.Pages.Equipment
{
    public class EquipmentSelectionPageModel : BindableBase
    {
        private EquipmentSelectionPageModel.NotifyRecord _value;

        private EquipmentGroupModel _groupModel;
        private EquipmentSlot _slot;
        public EquipmentSelectionPageModel(EquipmentGroupModel groupModel)
        {
            _groupModel = groupModel;
            _slot = _groupModel.CurrentEquipmentSlot;
            Invalidate();
        }

        
        /// <summary>
        /// The change event is raised under the name "EquipmentContents", not "ContentModels", so
        /// listeners matching by name must use that string.
        /// </summary>
        private static readonly PropertyChangedEventArgs EquipmentContentsProperty = new PropertyChangedEventArgs("EquipmentContents");
        public EquipmentContentModel[] ContentModels
        {
            get { return _value.ContentModels; }
            set { SetProperty(ref _value.ContentModels, value, EquipmentContentsProperty); }
        }
        
        /// <summary>
        /// Ordering is done here in memory with the comparer at the sort type's index, so sort type
        /// 2 uses the third comparer. Equipment is fetched with 0 rather than the sort type.
        /// OrderBy is stable, so items that compare equal keep the order the inventory returned.
        /// Each model is built with the group's current valiant.
        /// </summary>
        private void Invalidate()
        {
            var valiant = _groupModel.CurrentValiant.Item;
            var comparer = ItemSortHelper.EquipmentComparerTable[(int)CurrentSort.EquipmentSortType];
            var targetEquipments = _groupModel.InventoryModel.GetEquipments(_slot.Part, 0);
            var contentModels =
                targetEquipments
                    .Select(eq => new EquipmentContentModel(eq, valiant))
                    .OrderBy(x => x.Equipment,comparer)
                    .ToArray();
            ContentModels = contentModels;
        }

        public BodyPart Part
        {
            get { return _slot.Part; }
        }

        public float? ViewPosition
        {
            get { return _groupModel.EquipmentSelectionViewPosition; }
            set { _groupModel.EquipmentSelectionViewPosition = value; }
        }



        public ItemSort CurrentSort
        {
            get { return _groupModel.CurrentSort; }
            set
            {
                // A new sort is saved in the group model and the list is rebuilt at once.
                _groupModel.CurrentSort = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Collects ability display entries over all equipment of the given part, which need not be
        /// the slot's part.
        /// </summary>
        public AbilityDisplayMaster[] GetAllAbilities(BodyPart part)
        {
            return AbilityFilter.GetAbilityDisplayMasters(_groupModel.InventoryModel.GetEquipments(part, 0),
                                                          x => x.GetAbilities(AbilityAggregationTarget.All));
        }

        private struct NotifyRecord
        {
            public EquipmentContentModel[] ContentModels;
        }
    }
}
