/*
 * Builds the gallery detail view for one equipment item. On first attach it resolves the item's
 * gallery master and shows a sample equipment at the highest acquired grade, with a detail
 * thumbnail. It also lists ability rows for every grade master. The shared group model supplies
 * the material-selection completion source and the smithy model used for the ability candidate
 * dialog. Bound values are kept in the NotifyRecord struct so that SetProperty can update them by
 * reference.
 */
using Belsavio.DataModels;
using WelneLio.Inventories;
using Belsavio.Pages.Equipment;
using System.Threading.Tasks;
using Belsavio.ResourceModel;
using System.Linq;
using Belsavio.Pages.Smithy;
using WelneLio.ComponentModel;
using System.ComponentModel;

namespace Belsavio.Pages.Gallery
{
    public partial class GalleryDetailEquipmentContentModel : DisposeOnDetachingBindableBase, IIdentifiable, IGalleryDetailContentModel
    {
        /// <summary>
        /// Backing store for the notifying properties. It is passed by ref to SetProperty, so it
        /// must stay a field.
        /// </summary>
        private GalleryDetailEquipmentContentModel.NotifyRecord _value;
        /// <summary>
        /// Shared group state, read for SelectMaterialTcs and for the smithy model handed to the
        /// candidate dialog.
        /// </summary>
        private GalleryGroupModel _groupModel;
        private GalleryItemEquipment _item;
        /// <summary>
        /// Set in OnFirstAttaching and read by CreateAbilityListContentModel, so it is null before
        /// the first attach.
        /// </summary>
        private GalleryMasterEquipment galleryMaster;
        public GalleryDetailEquipmentContentModel(GalleryGroupModel groupModel, GalleryItemEquipment item)
        {
            _groupModel = groupModel;
            _item = item;
        }

        Identity IIdentifiable.Id { get { return _item.MasterId.ToIdentity(); } }

        private static readonly PropertyChangedEventArgs EquipmentProperty = new PropertyChangedEventArgs("Equipment");
        private static readonly PropertyChangedEventArgs EquipmentThumbnailModelProperty = new PropertyChangedEventArgs("EquipmentThumbnailModel");
        private static readonly PropertyChangedEventArgs AbilityContentModelsProperty = new PropertyChangedEventArgs("AbilityContentModels");

        public Belsavio.DataModels.Equipment Equipment
        {
            get { return _value.Equipment; }
            set { this.SetProperty(ref _value.Equipment, value, EquipmentProperty); }
        }

        public EquipmentDetailContentModel EquipmentThumbnailModel
        {
            get { return _value.EquipmentThumbnailModel; }
            set { this.SetProperty(ref _value.EquipmentThumbnailModel, value, EquipmentThumbnailModelProperty); }
        }

        public GalleryDetailAbilityListContentModel[] AbilityContentModels
        {
            get { return _value.AbilityContentModels; }
            set { this.SetProperty(ref _value.AbilityContentModels, value, AbilityContentModelsProperty); }
        }

        public string Title
        {
            // Casts the master on each read, so the title does not depend on OnFirstAttaching
            // having run.
            get { return ((GalleryMasterEquipment)_item.GalleryMaster).EquipmentMaster.Info.Name; }
        }

        public TaskCompletionSource<int> SelectMaterialTcs
        {
            // Returns whatever source the group holds at the moment of reading, so it follows the
            // replacement made when a GalleryDetailPageModel is constructed.
            get { return _groupModel.SelectMaterialTcs; }
        }

        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();
            // Has to come before CreateAbilityListContentModel, which reads this field.
            galleryMaster = (GalleryMasterEquipment)_item.GalleryMaster;
            // The highest acquired grade is displayed. For example, acquired grades 2 and 5 give a
            // sample equipment of grade 5.
            this.Equipment = galleryMaster.GetDummyEquipment(_item.AcquiredGrades.Max());
            // The thumbnail is created with status None.
            EquipmentThumbnailModel = new EquipmentDetailContentModel(Equipment, Belsavio.DataModels.Equipment.EquipmentStatus.None);
            // Materialised once, so bindings do not re-run the lazy query.
            AbilityContentModels = CreateAbilityListContentModel().ToArray();
        }

        public SmithyInstanceAbilityCandidateListDialogModel CreateSmithyInstanceAbilityCandidateListDialogModel()
        {
            // Reads Equipment.MasterId, so it depends on OnFirstAttaching having set Equipment.
            // Before that the property is null.
            return new SmithyInstanceAbilityCandidateListDialogModel(_groupModel.SmithyModel, Equipment.MasterId);
        }

        public Task PreloadAsync(IAssetConsumer view)
        {
            // Builds its own sample from the item instead of using the cached master, so it can be
            // called before attach.
            var dummy = ((GalleryMasterEquipment)_item.GalleryMaster).GetDummyEquipment(_item.AcquiredGrades.Max());
            return view.PreloadEquipmentTextureAsync(dummy.ImageId);
        }

        /// <summary>
        /// One row per grade of the equipment; the grades not acquired yet mask their effects.
        /// </summary>
        private System.Collections.Generic.IEnumerable<GalleryDetailAbilityListContentModel> CreateAbilityListContentModel()
        {
            // Uses GradeMasters in master order. Index counts from zero by position, not by grade
            // value, and a row is masked when its grade is absent from AcquiredGrades.
            return galleryMaster.EquipmentMaster.GradeMasters.Select((x, index) => new GalleryDetailAbilityListContentModel(
                x.Grade,
                galleryMaster.GetDummyEquipment(x.Grade).CreateAllAbilityDisplays().Select(y => new AbilityContentModel(y)),
                !_item.AcquiredGrades.Contains(x.Grade)) { Index = index });
        }

        private struct NotifyRecord
        {
            public Belsavio.DataModels.Equipment Equipment;
            public EquipmentDetailContentModel EquipmentThumbnailModel;
            public GalleryDetailAbilityListContentModel[] AbilityContentModels;
        }
    }
}
