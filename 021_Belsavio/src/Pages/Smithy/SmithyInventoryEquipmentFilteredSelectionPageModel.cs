/*
 * Builds the list of equipment offered for upgrading, narrowed by body part and selected
 * abilities, and the message shown when that list is empty. The filter condition, sort and scroll
 * position are stored on the shared SmithyGroupModel, so they outlive this page model. The sort is
 * the same one SmithyInventoryEquipmentSelectionPageModel uses. Invalidate rebuilds the list on
 * first attach and whenever CurrentSort is set. Setting Condition does not rebuild anything, so a
 * new condition shows only after the next Invalidate.
 */
using System.ComponentModel;
using System.Linq;
using WelneLio.ComponentModel;
using Belsavio.Common;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages.Equipment;
using UniRx;
namespace Belsavio.Pages.Smithy
{
    public class SmithyInventoryEquipmentFilteredSelectionPageModel : DisposeOnDetachingBindableBase
    {
        public SmithyInventoryEquipmentFilteredSelectionPageModel(SmithyGroupModel groupModel)
        {
            _groupModel = groupModel;
            // Forces the shared selection type to Upgrade, so a
            // SmithyInventoryEquipmentSelectionPageModel built later from the same group model
            // reports Upgrade as its SelectionType.
            _groupModel.InventorySelectionType = InventoryEquipmentSelectionType.Upgrade;
            _inventoryModel = _groupModel.InventoryModel;
        }

        #region Record
        struct NotifyRecord
        {
            public EquipmentContentModel[] ContentModels;
        }
        NotifyRecord _value;
        #endregion

        #region Property
        static readonly PropertyChangedEventArgs ContentModelsProperty = new PropertyChangedEventArgs("ContentModels");
        public EquipmentContentModel[] ContentModels
        {
            get { return _value.ContentModels; }
            set { SetProperty(ref _value.ContentModels, value, ContentModelsProperty); }
        }
        #endregion

        SmithyGroupModel _groupModel;
        InventoryModel _inventoryModel;

        public AbilityFilterCondition Condition
        {
            get { return _groupModel.SmithyInventoryEquipmentFilteredSelectionCondition; }
            set { _groupModel.SmithyInventoryEquipmentFilteredSelectionCondition = value; }
        }

        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();
            Invalidate();
        }

        public void Invalidate()
        {
            var filteredEquipmentCollection =
                _inventoryModel
                .GetEquipments(Condition.SelectedBodyPart, 0)
                .Filter(Condition.SelectedAbilities, AbilityAggregationTarget.Equipment)
                .ToEquipmentContentModels(true);
            // The enum value is used as an array index, so each EquipmentSortType value needs a
            // matching entry in EquipmentComparerTable. Ordering happens here with the comparer
            // rather than through the second GetEquipments argument.
            var comparer = ItemSortHelper.EquipmentComparerTable[(int)CurrentSort.EquipmentSortType];
            ContentModels = filteredEquipmentCollection.OrderBy(e => e.Equipment, comparer).ToArray();
            // ContentListText is derived from ContentModels and has no setter, so its change is
            // announced by hand after the list is replaced.
            OnPropertyChanged("ContentListText");
        }

        /// <summary>
        /// Maintained on each context view, regardless of the context view instances.
        /// </summary>
        public float? ViewPosition
        {
            get { return _groupModel.SmithyInventoryEquipmentFilteredSelectionViewPosition; }
            set { _groupModel.SmithyInventoryEquipmentFilteredSelectionViewPosition = value; }
        }
        /// <summary>
        /// Maintained on each context view, regardless of the context view instances.
        /// </summary>
        public ItemSort CurrentSort
        {
            get { return _groupModel.UpgradeEquipmentItemSort; }
            set
            {
                _groupModel.UpgradeEquipmentItemSort = value;
                Invalidate();
            }
        }

        /// <summary>
        /// ※結果がない場合は「該当する強化の対象となる装備はありません。」のみ返す。
        /// </summary>
        public string ContentListText
        {
            get
            {
                // EmptyIfNull lets this run before the first Invalidate, while ContentModels is
                // still null. Any result at all gives an empty string, which hides the message.
                if (ContentModels.EmptyIfNull().Any()) return string.Empty;
                return I2.Loc.ScriptLocalization.TermDefinition_Common.EquipmentSearchResultNotFound;
            }
        }

        /// <summary>
        /// 絞りこみ条件表示用の技能一覧を返します。
        /// </summary>
        public AbilityDisplayMaster[] GetAllAbilities(BodyPart part)
        {
            var all = _inventoryModel.GetEquipments(part, 0);
            return AbilityFilter.GetAbilityDisplayMasters(all, x => x.GetAbilities(AbilityAggregationTarget.Equipment));
        }
    }
}
