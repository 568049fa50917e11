/*
 * Lists the equipment in the inventory for one body part, narrowed by an ability filter and sorted
 * by the current sort. The filter condition, scroll position and sort are stored in the group
 * model, not on the page, so they persist across page instances. Changing the sort rebuilds the
 * list straight away. Assigning a new Condition does not, so callers must call Invalidate
 * afterwards. Entries are built without a hero and without colour transitions.
 */
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using Belsavio.Models;
using System.ComponentModel;
using System.Linq;
using I2.Loc;

namespace Belsavio.Pages.Equipment
{
    public class EquipmentFilteredInventoryPageModel : DisposeOnDetachingBindableBase
    {
        static readonly PropertyChangedEventArgs ContentModelsProperty = new PropertyChangedEventArgs("ContentModels");
        EquipmentFilteredInventoryPageModel.NotifyRecord _value;
        EquipmentGroupModel _groupModel;
        readonly InventoryModel _model;

        public EquipmentFilteredInventoryPageModel(EquipmentGroupModel groupModel)
        {
            _groupModel = groupModel;
            _model = _groupModel.InventoryModel;
            // Runs during construction, so ContentModels is already filled before any view binds
            // to it.
            Invalidate();
        }

        public EquipmentContentModel[] ContentModels
        {
            get { return _value.ContentModels; }
            set { SetProperty(ref _value.ContentModels, value, ContentModelsProperty); }
        }

        /// <summary>
        /// Pass-through to the group model, so the scroll position is restored when the page is
        /// built again.
        /// </summary>
        public float? ViewPosition
        {
            get { return _groupModel.EquipmentFilteredInventoryViewPosition; }
            set { _groupModel.EquipmentFilteredInventoryViewPosition = value; }
        }

        /// <summary>
        /// Setting this property does not rebuild ContentModels.
        /// </summary>
        public AbilityFilterCondition Condition
        {
            get { return _groupModel.EquipmentFilteredInventoryCondition; }
            set { _groupModel.EquipmentFilteredInventoryCondition = value; }
        }

        public void Invalidate()
        {
            // Filters by the condition's part and abilities. Passing false to
            // ToEquipmentContentModels gives every entry the Enabled colour transition.
            var contentModels = _model.GetEquipments(Condition.SelectedBodyPart)
                .Filter(Condition.SelectedAbilities, AbilityAggregationTarget.Equipment)
                .ToEquipmentContentModels(false);
            // The comparer is chosen by the sort type's integer value, which is used as an index
            // into the comparer table.
            var sorter = ItemSortHelper.EquipmentComparerTable[(int)CurrentSort.EquipmentSortType];
            ContentModels = contentModels.OrderBy(e => e.Equipment, sorter).ToArray();
            // ContentListText is computed from ContentModels, so its change has to be raised by
            // hand after each rebuild.
            OnPropertyChanged("ContentListText");
        }

        public ItemSort CurrentSort
        {
            get { return _groupModel.CurrentSort; }
            set
            {
                // The sort has to be stored before Invalidate runs, because Invalidate reads
                // CurrentSort back from the group model.
                _groupModel.CurrentSort = value;
                Invalidate();
            }
        }

        public string ContentListText
        {
            get
            {
                // Returns an empty string when there are entries, and the not-found message when
                // the filtered list is empty or null.
                return ContentModels.EmptyIfNull().Any()
                    ? string.Empty
                    : ScriptLocalization.TermDefinition_Common.EquipmentSearchResultNotFound;
            }
        }

        /// <summary>
        /// Lists abilities from every item of the given part, ignoring the current ability filter,
        /// so choices that the current filter hides can still be offered.
        /// </summary>
        public AbilityDisplayMaster[] GetAllAbilities(BodyPart part)
        {
            return AbilityFilter.GetAbilityDisplayMasters(_model.GetEquipments(part), x => x.GetAbilities(AbilityAggregationTarget.Equipment));
        }

        struct NotifyRecord
        {
            public EquipmentContentModel[] ContentModels;
        }
    }
}
