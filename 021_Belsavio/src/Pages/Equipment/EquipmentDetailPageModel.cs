/*
 * Backs the equipment detail screen. It shows one item and lets the user step to neighbouring
 * items through an indexed inventory holder. The holder's list uses the group model's filter part,
 * abilities and sort, so stepping follows the order of the list the user came from. Invalidate
 * rebuilds every derived view model from the current item. It runs once in the constructor, and
 * again on each holder change once the page is first attached. The group model is updated at the
 * same time, so it tracks which item is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using UniRx;
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio.Inventories;
using WelneLio.ComponentModel;
using System.Threading.Tasks;

namespace Belsavio.Pages.Equipment
{
    public class EquipmentDetailPageModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// Cached event args, so that change notifications do not allocate a new args object each
        /// time.
        /// </summary>
        static readonly PropertyChangedEventArgs EquipmentProperty = new PropertyChangedEventArgs("Equipment");
        static readonly PropertyChangedEventArgs EquipmentThumbnailModelProperty = new PropertyChangedEventArgs("EquipmentThumbnailModel");
        static readonly PropertyChangedEventArgs EnhancersProperty = new PropertyChangedEventArgs("Enhancers");
        static readonly PropertyChangedEventArgs TotalAbilityContentModelsProperty = new PropertyChangedEventArgs("TotalAbilityContentModels");
        static readonly PropertyChangedEventArgs InstanceAbilityContentModelsProperty = new PropertyChangedEventArgs("InstanceAbilityContentModels");
        static readonly PropertyChangedEventArgs EnhancerAbilityContentModelsProperty = new PropertyChangedEventArgs("EnhancerAbilityContentModels");
        /// <summary>
        /// Backing store for every notifying property. SetProperty writes into fields of this
        /// struct by ref.
        /// </summary>
        private NotifyRecord _value;
        private readonly EquipmentGroupModel _groupModel;
        private readonly InventoryModel _inventoryModel;

        public EquipmentDetailPageModel(EquipmentGroupModel groupModel)
        {
            _groupModel = groupModel;
            _inventoryModel = groupModel.InventoryModel;
            // CurrentValiant can be null. When it is, the status is computed without a hero and
            // CanEquip returns null.
            CurrentValiant = groupModel.CurrentValiant != null ? groupModel.CurrentValiant.Item : null;
            // An item chosen earlier on this page takes priority over the equipped item.
            var eq = (_groupModel.SelectedEquipment ?? _groupModel.CurrentEquipment).Item;
            // With a valid filter condition, the holder uses the filter's part and abilities.
            // Otherwise it uses the item's own part with no ability filter.
            var part = _groupModel.SelectedEquipmentCondition.IsValid
                ? _groupModel.SelectedEquipmentCondition.SelectedBodyPart
                : eq.Part;
            var abilities = _groupModel.SelectedEquipmentCondition.IsValid
                ? _groupModel.SelectedEquipmentCondition.SelectedAbilities
                : null;
            this.EquipmentHolder = _inventoryModel.GetIndexedEquipment(eq.Id, part, (int)_groupModel.CurrentSort.EquipmentSortType, abilities, AbilityAggregationTarget.Equipment);
            // Called directly here because the Changed subscription is only created in
            // OnFirstAttaching.
            Invalidate(EquipmentHolder.Item);
        }

        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();
            // The subscription goes into Disposables, so it lives as long as the base class keeps
            // that collection.
            this.Disposables.Add(
                EquipmentHolder.Changed.Subscribe(eq =>
                {
                    // Nothing is done when the holder has no current item, so Invalidate never
                    // receives null from this path.
                    if (EquipmentHolder.Item == null) { return; }
                    // The selection is stored in the group model before the page refreshes, so the
                    // group model's SelectedEquipment follows the navigation.
                    _groupModel.SetSelectedEquipment(eq.Item);
                    Invalidate(eq.Item);
                }));
        }

        private void Invalidate(DataModels.Equipment equipment)
        {
            Equipment = equipment;
            // Uses the same rule as the constructor: with a hero, compute the status for that
            // hero, otherwise compute it without one.
            var status = CurrentValiant != null
                ? Equipment.GetStatus(CurrentValiant.Id)
                : Equipment.GetStatus();
            EquipmentThumbnailModel = new EquipmentDetailContentModel(equipment, status);
            // One entry per available slot, in slot order, with a placeholder for each empty slot.
            Enhancers = ToContentModels(equipment.AvailableEnhancerSlots).ToArray();
            // Each ability group is rebuilt from the newly assigned Equipment property.
            TotalAbilityContentModels = this.Equipment.CreateAbilityContentModels(AbilityAggregationTarget.All);
            InstanceAbilityContentModels = this.Equipment.CreateAbilityContentModels(AbilityAggregationTarget.InstanceAbility);
            EnhancerAbilityContentModels = this.Equipment.CreateAbilityContentModels(AbilityAggregationTarget.Enhancer);
            // CanSell and CanEquip are computed, so their changes are raised by hand whenever Equipment changes.
            OnPropertyChanged("CanSell");
            OnPropertyChanged("CanEquip");
        }

        private InventoryIndexedItemHolder<DataModels.Equipment> EquipmentHolder { get; set; }
        public DataModels.Equipment Equipment
        {
            get { return _value.Equipment; }
            set { SetProperty(ref _value.Equipment, value, EquipmentProperty); }
        }
        public EquipmentDetailContentModel EquipmentThumbnailModel
        {
            get { return _value.EquipmentThumbnailModel; }
            set { SetProperty(ref _value.EquipmentThumbnailModel, value, EquipmentThumbnailModelProperty); }
        }
        /// <summary>
        /// Computed from the current item, which is why Invalidate raises its change notification
        /// by hand.
        /// </summary>
        public bool CanSell { get { return Equipment.CanSell; } }
        public IEquipmentDetailEnhancerContentModel[] Enhancers
        {
            get { return _value.Enhancers; }
            set { SetProperty(ref _value.Enhancers, value, EnhancersProperty); }
        }
        public IEnumerable<AbilityContentModel> TotalAbilityContentModels
        {
            get { return _value.TotalAbilityContentModels; }
            set { SetProperty(ref _value.TotalAbilityContentModels, value, TotalAbilityContentModelsProperty); }
        }
        public IEnumerable<AbilityContentModel> InstanceAbilityContentModels
        {
            get { return _value.InstanceAbilityContentModels; }
            set { SetProperty(ref _value.InstanceAbilityContentModels, value, InstanceAbilityContentModelsProperty); }
        }
        public IEnumerable<AbilityContentModel> EnhancerAbilityContentModels
        {
            get { return _value.EnhancerAbilityContentModels; }
            set { SetProperty(ref _value.EnhancerAbilityContentModels, value, EnhancerAbilityContentModelsProperty); }
        }

        /// <summary>
        /// Lazy. Invalidate materialises it with ToArray straight away.
        /// </summary>
        private IEnumerable<IEquipmentDetailEnhancerContentModel> ToContentModels(EnhancerSlot[] slots)
        {
            foreach (var slot in slots)
            {
                if (slot.IsEmpty)
                {
                    yield return new EquipmentDetailEnhancerEmptyContentModel();
                }
                else
                {
                    yield return new EquipmentDetailEnhancerContentModel(slot);
                }
            }
        }

        public bool? CanEquip
        {
            // Returns null when there is no hero, and otherwise the item's own equip check against
            // that hero.
            get { return CurrentValiant != null ? Equipment.CanEquip(CurrentValiant) : (bool?)null; }
        }

        private DataModels.Valiant CurrentValiant { get; set; }

        public void MoveNext()
        {
            // The page is not updated here. Any new item reaches the page through the Changed
            // subscription, which calls Invalidate.
            EquipmentHolder.MoveNext();
        }

        public void MovePrevious()
        {
            EquipmentHolder.MovePrevious();
        }

        /// <summary>
        /// NextItem and PreviousItem let a view preview neighbouring items without moving the
        /// holder.
        /// </summary>
        public DataModels.Equipment NextItem
        {
            get { return EquipmentHolder.NextItem; }
        }

        public DataModels.Equipment PreviousItem
        {
            get { return EquipmentHolder.PreviousItem; }
        }

        internal EquipmentSellingConfirmationDialogModel CreateEquipmentSellingConfirmDialogModel()
        {
            // The dialog receives the inventory and the item that is shown at the time of this
            // call.
            return new EquipmentSellingConfirmationDialogModel(_inventoryModel, Equipment);
        }

        internal Task AddEquipmentAsync(DataModels.Equipment equipment)
        {
            // Takes the item explicitly, so it can equip something other than the item currently
            // shown.
            return _groupModel.AddEquipmentAsync(equipment);
        }

        /// <summary>
        /// The inventory the shown equipment is sold from.
        /// </summary>
        public InventoryModel InventoryModel => _inventoryModel;

        /// <summary>
        /// Gathering the fields in one struct keeps all bound values together behind the _value
        /// field.
        /// </summary>
        private struct NotifyRecord
        {
            public DataModels.Equipment Equipment;
            public EquipmentDetailContentModel EquipmentThumbnailModel;
            public IEquipmentDetailEnhancerContentModel[] Enhancers;
            public IEnumerable<AbilityContentModel> TotalAbilityContentModels, InstanceAbilityContentModels, EnhancerAbilityContentModels;
        }

        /// <summary>
        /// The navigator state the detail page was opened from; each value is that state's id.
        /// </summary>
        public enum State
        {
            Default = 2,
            AddEquipment = 201,
            MultipleEquipment = 202,
            SellEquipment = 203,
            EquippingEquipment = 204,
        }
    }
}
