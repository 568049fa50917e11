/*
 * Lists the inventory items that can go into the slot being edited. It filters by that slot's body
 * part and an ability condition, and sorts with the current sort. Each entry is built for the
 * current hero, so its status is hero-specific and CanEquip is filled in. The slot is captured
 * once at construction, while the condition, scroll position and sort live in the group model.
 * Changing the sort rebuilds the list straight away. Setting Condition does not, so Invalidate
 * must be called afterwards.
 */
using System.ComponentModel;
using System.Linq;
using I2.Loc;
using Belsavio.DataModels;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.Equipment
{
    public class EquipmentFilteredSelectionPageModel : DisposeOnDetachingBindableBase
    {
        static readonly PropertyChangedEventArgs ContentModelsProperty = new PropertyChangedEventArgs("ContentModels");
        EquipmentFilteredSelectionPageModel.NotifyRecord _value;
        EquipmentGroupModel _groupModel;

        public EquipmentFilteredSelectionPageModel(EquipmentGroupModel groupModel)
        {
            _groupModel = groupModel;
            // Captured once at construction. Later changes to the group model's current slot do
            // not reach this page.
            _slot = _groupModel.CurrentEquipmentSlot;
            ViewPosition = ViewPosition;
            Invalidate();
        }

        EquipmentSlot _slot;

        public EquipmentContentModel[] ContentModels
        {
            get { return _value.ContentModels; }
            set { SetProperty(ref _value.ContentModels, value, ContentModelsProperty); }
        }

        public void Invalidate()
        {
            // The part comes from the captured slot, not from the condition. CurrentValiant must
            // be set on the group model, because its Item is read for each entry.
            var contentModels = _groupModel.InventoryModel.GetEquipments(_slot.Part)
                .Filter(Condition.SelectedAbilities, AbilityAggregationTarget.Equipment)
                .Select(e => new EquipmentContentModel(e, _groupModel.CurrentValiant.Item));
            // The comparer is picked by the sort type's integer value, which is used as an index
            // into the table.
            var sorter = ItemSortHelper.EquipmentComparerTable[(int)CurrentSort.EquipmentSortType];
            ContentModels = contentModels.OrderBy(e => e.Equipment, sorter).ToArray();
            // Raised by hand because ContentListText is derived from ContentModels.
            OnPropertyChanged("ContentListText");
        }

        /// <summary>
        /// Stored separately from the inventory page's condition, so the two pages keep independent
        /// filters.
        /// </summary>
        public AbilityFilterCondition Condition
        {
            get { return _groupModel.EquipmentFilteredSelectionCondition; }
            set { _groupModel.EquipmentFilteredSelectionCondition = value; }
        }

        public float? ViewPosition
        {
            get { return _groupModel.EquipmentFilteredSelectionViewPosition; }
            set { _groupModel.EquipmentFilteredSelectionViewPosition = value; }
        }


        /// <summary>
        /// The part of the slot captured at construction.
        /// </summary>
        public BodyPart Part
        {
            get { return _slot.Part; }
        }

        public string ContentListText
        {
            get
            {
                // The not-found message is shown only when the filtered list is empty or null.
                return ContentModels.EmptyIfNull().Any()
                    ? string.Empty
                    : ScriptLocalization.TermDefinition_Common.EquipmentSearchResultNotFound;
            }
        }

        public ItemSort CurrentSort
        {
            get { return _groupModel.CurrentSort; }
            set
            {
                // The sort is shared with the other pages through the group model and is stored
                // before the rebuild that reads it.
                _groupModel.CurrentSort = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Takes its own part argument rather than using the slot's part, and ignores the current
        /// ability filter.
        /// </summary>
        public AbilityDisplayMaster[] GetAllAbilities(BodyPart part)
        {
            return AbilityFilter.GetAbilityDisplayMasters(_groupModel.InventoryModel.GetEquipments(part), x => x.GetAbilities(AbilityAggregationTarget.Equipment));
        }

        struct NotifyRecord
        {
            public EquipmentContentModel[] ContentModels;
        }
    }
}
