/*
 * Lists the equipment of one body part for a smithy operation, in the mode stored in the shared
 * group model's InventorySelectionType. Upgrade lists every item and passes true to
 * ToEquipmentContentModels. RedrawInstanceAbility keeps only equipment whose instance ability has
 * a redraw recipe. Body part, sort and scroll position are read from and written to
 * SmithyGroupModel, and the sort is shared with the filtered upgrade page. Setting Part or
 * CurrentSort calls Invalidate, which rebuilds ContentModels and announces ContentListText. Title
 * and ContentListText pick their localized strings by mode.
 */
using System.ComponentModel;
using System.Linq;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages.Equipment;
using UniRx;
namespace Belsavio.Pages.Smithy
{
    public class SmithyInventoryEquipmentSelectionPageModel : DisposeOnDetachingBindableBase
    {
        public SmithyInventoryEquipmentSelectionPageModel(SmithyGroupModel groupModel)
        {
            _groupModel = groupModel;
            _inventoryModel = _groupModel.InventoryModel;
            // This assigns the value the setter already reads back, so the equality check returns
            // early and no Invalidate runs here. The first build waits for OnFirstAttaching.
            Part = groupModel.UpgradeEquipmentViewBodyPart;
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

        public InventoryEquipmentSelectionType SelectionType
        {
            get { return _groupModel.InventorySelectionType; }
        }
        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();
            Invalidate();
        }

        public void Invalidate()
        {
            // Here the sort type index is passed to GetEquipments, so the inventory model does the
            // ordering instead of a comparer as on the filtered page.
            var contents = _inventoryModel.GetEquipments(Part, (int)CurrentSort.EquipmentSortType).ToArray();
            // 再抽選時は絞り込みを行う
            if (SelectionType == InventoryEquipmentSelectionType.RedrawInstanceAbility)
            {
                // An entry survives only if it has an instance ability and its master names a
                // redraw recipe. For example, equipment with an instance ability but no recipe id
                // is dropped.
                contents = contents
                    .Where(x => x.InstanceAbility != null && x.EquipmentMaster.InstanceAbilityRedrawRecipeMasterId.HasValue)
                    .ToArray();
            }

            // The flag passed to ToEquipmentContentModels is true only in Upgrade mode and false
            // in RedrawInstanceAbility or any other mode.
            var enableSelect = SelectionType == InventoryEquipmentSelectionType.Upgrade;
            ContentModels = contents.ToEquipmentContentModels(enableSelect).ToArray();
            OnPropertyChanged("ContentListText");
        }
        public BodyPart Part
        {
            get { return _groupModel.UpgradeEquipmentViewBodyPart; }
            set
            {
                // Choosing the same part again returns early, which skips both the change
                // notification and the rebuild.
                if (_groupModel.UpgradeEquipmentViewBodyPart == value) return;
                _groupModel.UpgradeEquipmentViewBodyPart = value;
                OnPropertyChanged("Part");
                Invalidate();
            }
        }
        /// <summary>
        /// Maintained on each context view, regardless of the context view instances.
        /// </summary>
        public float? ViewPosition
        {
            get { return _groupModel.UpgradeEquipmentViewPosition; }
            set { _groupModel.UpgradeEquipmentViewPosition = value; }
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
        public string Title
        {
            get
            {
                switch (SelectionType)
                {
                    case InventoryEquipmentSelectionType.Upgrade:
                        return I2.Loc.ScriptLocalization.TermDefinition_Common.EnhanceEquipment;
                    case InventoryEquipmentSelectionType.RedrawInstanceAbility:
                        return I2.Loc.ScriptLocalization.TermDefinition_Common.AwakenedShuffle;
                    default: return string.Empty;
                }
            }
        }
        /// <summary>
        /// ※結果がない場合は「○○に該当する強化の対象となる装備はありません。」を返す。
        /// </summary>
        public string ContentListText
        {
            get
            {
                // A non-empty list hides the message. Otherwise the mode's format string is filled
                // with Part.Format(), so the message names the current body part.
                if (ContentModels.EmptyIfNull().Any()) return string.Empty;
                switch (SelectionType)
                {
                    case InventoryEquipmentSelectionType.Upgrade:
                        return string.Format(
                        I2.Loc.ScriptLocalization.TermDefinition_SmithyInventoryEquipmentSelectionPage.NoEquipmentThatCanBeEnhancedFoundFormat,
                        Part.Format());
                    case InventoryEquipmentSelectionType.RedrawInstanceAbility:
                        return string.Format(
                        I2.Loc.ScriptLocalization.TermDefinition_SmithyInventoryEquipmentSelectionPage.NoEquipmentThatCanBeShuffledFormat,
                        Part.Format());
                    // Modes other than the two handled ones show no message, even when the list is
                    // empty.
                    default: return string.Empty;
                }
            }
        }

        /// <summary>
        /// 絞り込み条件表示用の技能一覧を返します。
        /// </summary>
        public AbilityDisplayMaster[] GetAllAbilities(BodyPart part)
        {
            var all = _inventoryModel.GetEquipments(part, 0);
            return AbilityFilter.GetAbilityDisplayMasters(all, x => x.GetAbilities(AbilityAggregationTarget.Equipment));
        }
    }

}
