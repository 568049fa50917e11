/*
 * Holds the data behind the material detail screen and keeps it in step with a cursor over the
 * sorted material inventory. The constructor asks the inventory for an indexed holder placed on
 * the given material id under the chosen sort, then fills the three displayed properties through
 * Invalidate. Paging calls go to the holder. The holder's Changed stream, subscribed only in
 * OnFirstAttaching, runs Invalidate again and records the new id in the group model. Each
 * displayed property raises its own change notification, which the detail view uses to redraw.
 */
using System;
using System.ComponentModel;
using System.Linq;
using GeneratedCommon.Data;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages.Smithy;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using static Belsavio.DataModels.ItemSortHelper;

namespace Belsavio.Pages.Materials
{
    public class MaterialDetailViewModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// The backing fields sit in one struct so SetProperty can take them by ref. This works
        /// because _value is a field, not a property.
        /// </summary>
        private NotifyRecord _value;

        /// <summary>
        /// Each event-args object is created once per type, so every change reuses the same
        /// instance.
        /// </summary>
        static readonly PropertyChangedEventArgs MaterialProperty
            = new PropertyChangedEventArgs(
                nameof(MaterialDetailViewModel.Material));

        public DataModels.Material Material
        {
            get { return _value.Material; }
            set { base.SetProperty(ref _value.Material, value, MaterialProperty); }
        }

        static readonly PropertyChangedEventArgs CraftCandidatesProperty
            = new PropertyChangedEventArgs(
                nameof(MaterialDetailViewModel.CraftCandidates));

        public SmithyCraftEquipmentSelectionContentModel[] CraftCandidates
        {
            get { return _value.CraftCandidates; }
            set { base.SetProperty(ref _value.CraftCandidates, value, CraftCandidatesProperty); }
        }

        static readonly PropertyChangedEventArgs EquipmentSeriesMasterProperty
            = new PropertyChangedEventArgs(
                nameof(MaterialDetailViewModel.EquipmentSeriesMaster));

        public EquipmentSeriesMaster EquipmentSeriesMaster
        {
            get { return _value.EquipmentSeriesMaster; }
            set { base.SetProperty(ref _value.EquipmentSeriesMaster, value, EquipmentSeriesMasterProperty); }
        }

        private readonly MaterialGroupModel _groupModel;
        private readonly SmithyModel        _smithyModel;

        public MaterialDetailViewModel(MaterialGroupModel groupModel, InventoryModel inventoryModel,
            SmithyModel                                  smithyModel, int materialId, MaterialSortType sortType)
        {
            _groupModel   = groupModel;
            _smithyModel  = smithyModel;
            MaterialHolder = inventoryModel.GetIndexedMaterial(materialId, (int)sortType);
            // The properties are filled before any view attaches, so the first bind already sees
            // data.
            Invalidate(MaterialHolder.Item);
        }

        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();
            Disposables.Add(
                MaterialHolder.Changed.Subscribe(m =>
                {
                    Invalidate(m.Item);
                    // Keeps SelectedMaterialId in the group model on the material now shown, so it
                    // follows the paging.
                    _groupModel.SelectedMaterialId = m.Item.Id;
                })
            );
        }

        private void Invalidate(DataModels.Material material)
        {
            // Material is set first, and the view redraws on each notification in turn: title and
            // thumbnail, then the recipe list, then the drop series.
            Material = material;
            // A new array is built on every call, so the property always receives a fresh
            // reference.
            CraftCandidates = _smithyModel.CreateCraftEquipmentInfos(material).ToEquipmentSelectionContentModels().ToArray();
            EquipmentSeriesMaster = _smithyModel.GetEquipmentSeriesMaster(material);
        }

        private InventoryIndexedItemHolder<DataModels.Material> MaterialHolder { get; set; }

        public void MoveNext()
        {
            // Only moves the cursor. The screen updates when the holder's Changed fires, and that
            // is handled only after first attach.
            MaterialHolder.MoveNext();
        }

        public void MovePrevious()
        {
            MaterialHolder.MovePrevious();
        }

        public DataModels.Material NextItem
        {
            // Raises no change notification. The detail view reads it only when a paging button is
            // pressed.
            get { return MaterialHolder.NextItem; }
        }

        public DataModels.Material PreviousItem
        {
            get { return MaterialHolder.PreviousItem; }
        }

        /// <summary>
        /// The fields are reached only by ref through SetProperty, which is why the not-accessed
        /// warnings are silenced.
        /// </summary>
        struct NotifyRecord
        {
            // ReSharper disable once NotAccessedField.Local
            public DataModels.Material Material;

            // ReSharper disable once NotAccessedField.Local
            public SmithyCraftEquipmentSelectionContentModel[] CraftCandidates;

            // ReSharper disable once NotAccessedField.Local
            public EquipmentSeriesMaster EquipmentSeriesMaster;
        }
    }
}
