/*
 * Backs the gallery selection page for the category that the shared GalleryGroupModel has
 * selected. The title, saved scroll position, smithy flag and recipe lookup are read from that
 * group model. LoadAsync fetches the acquired items of the category, counts them against every
 * master entry of the category, and fills ContentModels in master Number order. Entries not
 * acquired become "unknown" thumbnails, or are left out when their master asks to be hidden.
 * Bindings are notified when ContentModels changes.
 */
using GeneratedCommon.Tasks;
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;
using WelneLio.ComponentModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using UniRx;

namespace Belsavio.Pages.Gallery
{
    public class GallerySelectionPageModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// Cached event args, so each ContentModels change reuses one instance when it notifies.
        /// </summary>
        static readonly PropertyChangedEventArgs ContentModelsProperty = new PropertyChangedEventArgs("ContentModels");

        NotifyRecord _value;

        public GallerySelectionPageModel(GalleryGroupModel groupModel)
        {
            GroupModel = groupModel;
            // ContentModels starts out null until LoadAsync completes.
            ContentModels = null;
        }

        public Common.Thumbnail.GalleryThumbnailContentModel[] ContentModels
        {
            get { return _value.ContentModels; }
            set { SetProperty(ref _value.ContentModels, value, ContentModelsProperty); }
        }

        GalleryGroupModel GroupModel { get; set; }
        GalleryMasterType SelectedCategory { get { return GroupModel.SelectedCategory; } }
        
        public string TitleText { get { return SelectedCategory.Format(); } }
        /// <summary>
        /// The value is read from and written to the group model, so every page model over the same
        /// group shares one scroll position.
        /// </summary>
        public float? ViewPosition { get { return GroupModel.SelectionViewPosition; } set { GroupModel.SelectionViewPosition = value; } }
        public bool HasSmithy { get { return GroupModel.SmithyModel.SmithyBuildingOutline != null; } }
        /// <summary>
        /// First throws InvalidOperationException when no recipe master has the given equipment id.
        /// </summary>
        public bool IsEvolutionRecipe(int equipmentMasterId) { return GroupModel.EquipmentRecipeMasters.First(x => x.EquipmentMasterId == equipmentMasterId).IsEvolution; }

        public Task LoadAsync()
        {
            return GroupModel.GetGalleryItemsAsync(SelectedCategory)
                .OnSuccess(items =>
                {
                    // Example: a category with 10 masters, 3 acquired items, and 2 unacquired
                    // masters marked hidden gives CreatedCount 3, Total 10, and 8 content models.
                    // Hidden masters still count in Total.
                    CreatedCount = items.Count();
                    Total = GroupModel.Model.GalleryMasters.Count(x => x.Discriminator == SelectedCategory);
                    ContentModels = GroupModel.Model.GalleryMasters
                        .Where(x => x.Discriminator == SelectedCategory)
                        .OrderBy(x => x.Number)
                        .Select(x =>
                        {
                            // Matches each master to an acquired item by MasterId by scanning the
                            // fetched items once per master.
                            var item = items.FirstOrDefault(y => y.MasterId == x.Id);
                            if (item != null)
                            {
                                return new Common.Thumbnail.GalleryThumbnailContentModel(item);
                            }

                            // A null HideIfNotAquired counts as false, so the entry appears as an
                            // unknown thumbnail.
                            if (x.HideIfNotAquired ?? false)
                            {
                                return null;
                            }

                            return Common.Thumbnail.GalleryThumbnailContentModel.Unknown(x);
                        })
                        .Where(x => x != null)
                        .ToArray();
                });
        }

        /// <summary>
        /// Acquired entries and all entries of the category, counted on each load.
        /// </summary>
        public int CreatedCount { get; private set; }
        public int Total { get; private set; }

        struct NotifyRecord
        {
            public Common.Thumbnail.GalleryThumbnailContentModel[] ContentModels;
        }
    }
}
