/*
 * Backs the equipment inventory page. It lists the equipment for one body part as content models,
 * ordered by the current sort. It also exposes the inventory capacity and the item count against
 * that capacity. Body part, sort and scroll position are kept in the shared group model, so they
 * persist after the page model is gone. Invalidate rebuilds the list; it runs on construction and
 * whenever the sort changes. Capacity updates are subscribed on first attach and added to
 * Disposables.
 */
using System;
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
    public class EquipmentInventoryPageModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// Bindable values live together in one record so each setter can pass its field by ref to
        /// SetProperty, which raises that property's change event.
        /// </summary>
        EquipmentInventoryPageModel.NotifyRecord _value;

        EquipmentGroupModel _groupModel;
        readonly InventoryModel _model;
        private BodyPart _part;
        /// <summary>
        /// Capacity is read once here; live updates begin only when OnFirstAttaching subscribes.
        /// </summary>
        public EquipmentInventoryPageModel(EquipmentGroupModel groupModel)
        {
            _groupModel = groupModel;
            _model = _groupModel.InventoryModel;
            EquipmentCapacity = _model.Equipments.EquipmentCapacity.Item;
            // The page starts on the body part last stored in the group model, so it reopens on
            // the same part.
            Part = groupModel.InventoryViewBodyPart;
            Invalidate(Part);
        }

        private static readonly PropertyChangedEventArgs EquipmentCapacityProperty = new PropertyChangedEventArgs("EquipmentCapacity");
        private static readonly PropertyChangedEventArgs ContentModelsProperty = new PropertyChangedEventArgs("ContentModels");
        public InventoryCapacity EquipmentCapacity
        {
            get { return _value.EquipmentCapacity; }
            set { SetProperty(ref _value.EquipmentCapacity, value, EquipmentCapacityProperty); }
        }
        public EquipmentContentModel[] ContentModels
        {
            get { return _value.ContentModels; }
            set { SetProperty(ref _value.ContentModels, value, ContentModelsProperty); }
        }

        protected override void OnFirstAttaching()
        {
            // CapacityInfo is computed and has no backing field, so its change event is raised by
            // hand alongside EquipmentCapacity.
            Disposables.Add(_model.Equipments.EquipmentCapacity.Changed.Subscribe(c =>
            {
                EquipmentCapacity = c.Item;
                OnPropertyChanged("CapacityInfo");
            }));
        }

        public Fraction<long> CapacityInfo
        {
            // The value is null while no capacity is known. Otherwise, for example, 35 items with
            // a capacity of 100 gives the fraction 35/100.
            get { return EquipmentCapacity == null ? null : new Fraction<long>((long)_model.Equipments.TotalCount, EquipmentCapacity.Value); }
        }

        /// <summary>
        /// UIの初期化時に利用するProperty
        /// </summary>
        public BodyPart Part
        {
            get { return _part; }
            set
            {
                // Assigning the same part returns early, raising no event and not touching the
                // group model.
                if (_part == value)
                {
                    return;
                }
                _part = value;
                OnPropertyChanged("Part");
                _groupModel.InventoryViewBodyPart = value;
            }
        }

        /// <summary>
        /// インベントリからで選択画面へ遷移する際に
        /// スクロールビューの位置を保存する
        /// </summary>
        public float? ViewPosition
        {
            get { return _groupModel.EquipmentInventoryViewPosition; }
            set { _groupModel.EquipmentInventoryViewPosition = value; }
        }

        public void Invalidate(BodyPart part)
        {
            Part = part;
            // The sort type is passed to GetEquipments as an int, so the inventory model does the
            // ordering here.
            var currentEquipments = _model.GetEquipments(part, (int)CurrentSort.EquipmentSortType).ToArray();
            var equipments = currentEquipments.ToEquipmentContentModels(false).ToArray();
            ContentModels = equipments;
        }

        public ItemSort CurrentSort
        {
            get { return _groupModel.CurrentSort; }
            // A new sort is saved in the group model and the list for the current part is rebuilt
            // at once.
            set
            {
                _groupModel.CurrentSort = value;
                Invalidate(Part);
            }
        }

        /// <summary>
        /// Collects ability display entries over all equipment of the given part, which may differ
        /// from Part. Each item contributes its abilities for every aggregation target.
        /// </summary>
        public AbilityDisplayMaster[] GetAllAbilities(BodyPart part)
        {
            return AbilityFilter.GetAbilityDisplayMasters(_model.GetEquipments(part, 0),
                                                          x => x.GetAbilities(AbilityAggregationTarget.All));
        }

        private struct NotifyRecord
        {
            public InventoryCapacity EquipmentCapacity;
            public EquipmentContentModel[] ContentModels;
        }
    }
}
