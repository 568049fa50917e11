/*
 * Prepares everything the instance ability redraw screen shows for the equipment whose id is in
 * SmithyGroupModel.SelectedEquipmentId. That covers a thumbnail, the redraw recipe's material
 * sufficiency and cost, and the equipment's abilities split by source. All values are computed
 * once in the constructor from the group model's current state, so the page model must be created
 * after the equipment is selected. After first attach it forwards change notifications from the
 * redraw info. It also builds the candidate list and confirmation dialog models from the same
 * equipment and cost, and hands the redraw itself to the group model.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using WelneLio.ComponentModel;
using Belsavio.Common;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages.Equipment;

using UniRx;
namespace Belsavio.Pages.Smithy
{
    public class SmithyRedrawInstanceAbilityPageModel : DisposeOnDetachingBindableBase
    {
        public SmithyRedrawInstanceAbilityPageModel(SmithyGroupModel groupModel)
        {            
            _groupModel = groupModel;
            // The result of GetEquipment is used right away below, so the selected id must
            // identify equipment present in the inventory.
            Equipment = _groupModel.InventoryModel.Equipments.GetEquipment(_groupModel.SelectedEquipmentId);
            // アイコンサムネイル
            EquipmentThumbnail = new EquipmentContentModel(Equipment, Equipment.GetStatus(_groupModel.CurrentValiantId))
            {
                ColorTransition = Common.Thumbnail.ThumbnailContentModelBase.ColorTransitionType.Disabled
            };
            // The recipe is reached through the equipment's master. The selection page checks the
            // same link through InstanceAbilityRedrawRecipeMasterId before listing an item for
            // redraw.
            var redrawRecipeMaster = Equipment.EquipmentMaster.InstanceAbilityRedrawRecipeMaster;
            RedrawInstanceAbilityInfo = groupModel.Model.CreateRedrawInstanceAbilityInfo(redrawRecipeMaster);
            // Material sufficiencies are read from the redraw info at construction and converted
            // to display models that show quantities.
            ItemSufficiencies = RedrawInstanceAbilityInfo.GetRedrawSufficiency().ItemSufficiencies.ToItemSufficiencyContentModel(QuantityDisplayMode.Quantity).ToIndexedArray();
            // Cost is copied once here and later passed unchanged to the confirmation dialog.
            Cost = RedrawInstanceAbilityInfo.Cost;
            // The three ability lists come from the same equipment and differ only in aggregation
            // target. This lets the screen show equipment, instance and enhancer abilities
            // separately.
            EquipmentAbilities = Equipment.CreateAbilityContentModels(AbilityAggregationTarget.Equipment).ToIndexedArray();
            InstanceAbilities = Equipment.CreateAbilityContentModels(AbilityAggregationTarget.InstanceAbility).ToIndexedArray();
            EnhancerAbilities = Equipment.CreateAbilityContentModels(AbilityAggregationTarget.Enhancer).ToIndexedArray();
        }

        #region Record
        /// <summary>
        /// Backing storage for the notifying properties below. Each setter writes its field through
        /// SetProperty with a cached event args instance.
        /// </summary>
        struct NotifyRecord
        {
            public RedrawInstanceAbilityInfo RedrawInstanceAbilityInfo;
            public DataModels.Equipment Equipment;
            public EquipmentContentModel EquipmentThumbnail;
            public ItemSufficiencyContentModel<DataModels.Material>[] ItemSufficiencies;
            public int Cost;
            public SmithyEquipmentModel SmithyEquipment;
            public AbilityContentModel[] EquipmentAbilities;
            public AbilityContentModel[] InstanceAbilities;
            public AbilityContentModel[] EnhancerAbilities;
        }
        NotifyRecord _value;
        #endregion

        #region Property
        static readonly PropertyChangedEventArgs RedrawInstanceAbilityInfoProperty = new PropertyChangedEventArgs("RedrawInstanceAbilityInfo");
        public RedrawInstanceAbilityInfo RedrawInstanceAbilityInfo
        {
            get { return _value.RedrawInstanceAbilityInfo; }
            set { SetProperty(ref _value.RedrawInstanceAbilityInfo, value, RedrawInstanceAbilityInfoProperty); }
        }
        static readonly PropertyChangedEventArgs EquipmentProperty = new PropertyChangedEventArgs("Equipment");
        public DataModels.Equipment Equipment
        {
            get { return _value.Equipment; }
            set { SetProperty(ref _value.Equipment, value, EquipmentProperty); }
        }
        static readonly PropertyChangedEventArgs EquipmentThumbnailProperty = new PropertyChangedEventArgs("EquipmentThumbnail");
        public EquipmentContentModel EquipmentThumbnail
        {
            get { return _value.EquipmentThumbnail; }
            set { SetProperty(ref _value.EquipmentThumbnail, value, EquipmentThumbnailProperty); }
        }
        static readonly PropertyChangedEventArgs ItemSufficienciesProperty = new PropertyChangedEventArgs("ItemSufficiencies");
        public ItemSufficiencyContentModel<DataModels.Material>[] ItemSufficiencies
        {
            get { return _value.ItemSufficiencies; }
            set { SetProperty(ref _value.ItemSufficiencies, value, ItemSufficienciesProperty); }
        }
        static readonly PropertyChangedEventArgs CostProperty = new PropertyChangedEventArgs("Cost");
        public int Cost
        {
            get { return _value.Cost; }
            set { SetProperty(ref _value.Cost, value, CostProperty); }
        }
        static readonly PropertyChangedEventArgs SmithyEquipmentProperty = new PropertyChangedEventArgs("SmithyEquipment");
        public SmithyEquipmentModel SmithyEquipment
        {
            get { return _value.SmithyEquipment; }
            set { SetProperty(ref _value.SmithyEquipment, value, SmithyEquipmentProperty); }
        }
        static readonly PropertyChangedEventArgs EquipmentAbilitiesProperty = new PropertyChangedEventArgs("EquipmentAbilities");
        public AbilityContentModel[] EquipmentAbilities
        {
            get { return _value.EquipmentAbilities; }
            set { SetProperty(ref _value.EquipmentAbilities, value, EquipmentAbilitiesProperty); }
        }
        static readonly PropertyChangedEventArgs InstanceAbilitiesProperty = new PropertyChangedEventArgs("InstanceAbilities");
        public AbilityContentModel[] InstanceAbilities
        {
            get { return _value.InstanceAbilities; }
            set { SetProperty(ref _value.InstanceAbilities, value, InstanceAbilitiesProperty); }
        }
        static readonly PropertyChangedEventArgs EnhancerAbilitiesProperty = new PropertyChangedEventArgs("EnhancerAbilities");
        public AbilityContentModel[] EnhancerAbilities
        {
            get { return _value.EnhancerAbilities; }
            set { SetProperty(ref _value.EnhancerAbilities, value, EnhancerAbilitiesProperty); }
        }
        #endregion
        SmithyGroupModel _groupModel;

        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();
            // The redraw info keeps the same instance while its contents change. Each Changed
            // event is therefore turned into a change notification for RedrawInstanceAbilityInfo,
            // so bindings read it again. The subscription is added to Disposables along with the
            // base class's other disposables.
            Disposables.Add(RedrawInstanceAbilityInfo.Changed
                .Subscribe(_ => OnPropertyChanged(RedrawInstanceAbilityInfoProperty)));
        }


        /// <summary>
        /// 再抽選候補一覧ダイアログのモデルを生成します。
        /// </summary>
        public SmithyInstanceAbilityCandidateListDialogModel CreateSmithyInstanceAbilityCandidateListDialogModel()
        {
            // Only the master id is passed, so the candidate list depends on the equipment's
            // master data rather than on this particular instance.
            return new SmithyInstanceAbilityCandidateListDialogModel(_groupModel.Model, Equipment.MasterId);
        }
        /// <summary>
        /// 再抽選確認ダイアログのモデルを生成します。
        /// </summary>
        public SmithyRedrawConfirmationDialogModel CreateSmithyRedrawConfirmationDialogModel()
        {
            // The coin amount is read from the current repository at call time, together with the
            // current valiant's level and id. Cost is the value fixed at construction.
            return new SmithyRedrawConfirmationDialogModel(
                   Equipment,
                 Cost,
                 _groupModel.CurrentRepository.GetCurrentIncrement((ParameterCode)ResourceType.Coin),
                _groupModel.CurrentValiantLevel,
                _groupModel.CurrentValiantId);
        }
        public Task RedrawInstanceAbilityAsync()
        {
            // The group model carries out the redraw; this page model only returns its task.
            return _groupModel.RedrawInstanceAbilityAsync();
        }
    }
}
