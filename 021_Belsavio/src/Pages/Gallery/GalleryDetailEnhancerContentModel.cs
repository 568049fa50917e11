/*
 * Builds the gallery detail view for one enhancer item. On first attach it resolves the item's
 * gallery master and shows a sample enhancer at the highest acquired grade, with its thumbnail. It
 * also lists ability rows for every grade the master defines. Bound values live in the
 * NotifyRecord struct so that SetProperty can write their fields by reference and raise change
 * notification. PreloadAsync works from the item alone, so it does not depend on the cached
 * master.
 */
using System.Linq;
using System.Reactive.Linq;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Reactive;
using Belsavio.DataModels;
using WelneLio.Inventories;
using Belsavio.Common.Thumbnail;
using Belsavio.ResourceModel;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.Gallery
{
    public partial class GalleryDetailEnhancerContentModel : DisposeOnDetachingBindableBase, IIdentifiable, IGalleryDetailContentModel
    {
        /// <summary>
        /// Backing store for the three notifying properties. It is a field, not a property, so its
        /// members can be passed by ref to SetProperty.
        /// </summary>
        private GalleryDetailEnhancerContentModel.NotifyRecord _value;
        private GalleryItemEnhancer _item;
        /// <summary>
        /// Assigned in OnFirstAttaching and read by CreateAbilityListContentModel, so it stays null
        /// until the first attach.
        /// </summary>
        private GalleryMasterEnhancer galleryMaster;
        public GalleryDetailEnhancerContentModel(GalleryItemEnhancer item)
        {
            _item = item;
        }
        Identity IIdentifiable.Id { get { return _item.MasterId.ToIdentity(); } }
        private static readonly PropertyChangedEventArgs EnhancerProperty = new PropertyChangedEventArgs("Enhancer");
        private static readonly PropertyChangedEventArgs EnhancerThumbnailModelProperty = new PropertyChangedEventArgs("EnhancerThumbnailModel");
        private static readonly PropertyChangedEventArgs AbilityContentModelsProperty = new PropertyChangedEventArgs("AbilityContentModels");

        public DataModels.Enhancer Enhancer
        {
            get { return _value.Enhancer; }
            set { this.SetProperty(ref _value.Enhancer, value, EnhancerProperty); }
        }

        public EnhancerThumbnailContentModel EnhancerThumbnailModel
        {
            get { return _value.EnhancerThumbnailModel; }
            set { this.SetProperty(ref _value.EnhancerThumbnailModel, value, EnhancerThumbnailModelProperty); }
        }

        public GalleryDetailAbilityListContentModel[] AbilityContentModels
        {
            get { return _value.AbilityContentModels; }
            set { this.SetProperty(ref _value.AbilityContentModels, value, AbilityContentModelsProperty); }
        }

        public string Title
        {
            // Casts the item's master on each read instead of using the cached field, so the title
            // can be read before the first attach.
            get { return ((GalleryMasterEnhancer)_item.GalleryMaster).EnhancerMaster.Info.Name; }
        }

        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();
            // Must be assigned before CreateAbilityListContentModel runs below, because that
            // method reads it.
            galleryMaster = (GalleryMasterEnhancer)_item.GalleryMaster;
            // The highest acquired grade is shown: with acquired grades 1 and 3, the sample
            // enhancer is built for grade 3.
            this.Enhancer = galleryMaster.GetDummyEnhancer(_item.AcquiredGrades.Max());
            EnhancerThumbnailModel = new EnhancerThumbnailContentModel(Enhancer, QuantityDisplayMode.Hidden);
            // ToArray runs the lazy query once, so every binding read sees the same fixed set of
            // row models.
            AbilityContentModels = CreateAbilityListContentModel().ToArray();
        }

        public Task PreloadAsync(IAssetConsumer view)
        {
            // Rebuilds the sample from the item rather than from the cached master, so preloading
            // works even when OnFirstAttaching has not run.
            var dummy = ((GalleryMasterEnhancer)_item.GalleryMaster).GetDummyEnhancer(_item.AcquiredGrades.Max());
            return view.PreloadEnhancerTextureAsync(dummy.ImageId);
        }

        /// <summary>
        /// One row per grade of the enhancer; the grades not acquired yet mask their effects.
        /// </summary>
        private System.Collections.Generic.IEnumerable<GalleryDetailAbilityListContentModel> CreateAbilityListContentModel()
        {
            // Index is the zero-based position in the master's grade order, so the first grade
            // gets 0 whatever its grade value. A row is masked when its grade is missing from
            // AcquiredGrades.
            return galleryMaster.EnhancerMaster.Grades.Select((x, index) => new GalleryDetailAbilityListContentModel(
                x.Grade,
                galleryMaster.GetDummyEnhancer(x.Grade).CreateAllAbilityDisplays().Select(y => new AbilityContentModel(y)),
                !_item.AcquiredGrades.Contains(x.Grade)) { Index = index });
        }

        private struct NotifyRecord
        {
            public DataModels.Enhancer Enhancer;
            public EnhancerThumbnailContentModel EnhancerThumbnailModel;
            public GalleryDetailAbilityListContentModel[] AbilityContentModels;
        }
    }
}
