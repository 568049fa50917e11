/*
 * Drives the gallery detail page, which pages through the group's gallery items one content model
 * at a time. The constructor builds an indexed holder over the items, starting at the group's
 * current item, and installs a new material-selection completion source on the group. On first
 * attach it follows the holder's changes, so that every move copies the new item and its title
 * into the notifying properties.
 */
using System;
using WelneLio.Inventories;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Linq;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.Gallery
{
    public class GalleryDetailPageModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// Backing fields for Title and ContentModel, passed by ref to SetProperty.
        /// </summary>
        private GalleryDetailPageModel.NotifyRecord _value;
        public GalleryDetailPageModel(GalleryGroupModel groupModel)
        {
            GroupModel = groupModel;
            // Each item's Id value, cast to int, becomes its index key. The current item's
            // MasterId chooses where the holder starts.
            var indexes = GroupModel.GalleryItems.Items.Select(x => (int)x.Id.Value).ToArray();
            var initialIndex = GroupModel.CurrentItem.MasterId;
            IndexedGalleryItem = GroupModel.GalleryItems.GetArrayHolder(indexes, initialIndex);
            // A fresh source replaces the group's source each time this page model is constructed.
            // Content models read it through the group, so both sides see the same instance.
            GroupModel.SelectMaterialTcs = new TaskCompletionSource<int>();
        }

        private static readonly PropertyChangedEventArgs TitleProperty = new PropertyChangedEventArgs(nameof(Title));
        private static readonly PropertyChangedEventArgs ContentModelProperty = new PropertyChangedEventArgs(nameof(ContentModel));
        public string Title
        {
            get { return _value.Title; }
            set { this.SetProperty(ref _value.Title, value, TitleProperty); }
        }
        public IGalleryDetailContentModel ContentModel
        {
            get { return _value.ContentModel; }
            set { this.SetProperty(ref _value.ContentModel, value, ContentModelProperty); }
        }

        private GalleryGroupModel GroupModel { get; set; }

        public bool AllowMoveGalleryItemIndex
        {
            get
            {
                // Re-counts the items on every read. With only one item, moving is disallowed.
                return GroupModel.GalleryItems.Items.Count() > 1;
            }
        }

        public InventoryIndexedItemHolder<IGalleryDetailContentModel> IndexedGalleryItem { get; private set; }

        public TaskCompletionSource<int> SelectMaterialTcs
        {
            get { return GroupModel.SelectMaterialTcs; }
        }

        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();
            // The subscription is added to Disposables, which the base class owns. The current
            // item is applied right after, so the page has content without waiting for a change.
            Disposables.Add(IndexedGalleryItem.Changed.Subscribe(item =>
            {
                Invalidate(item.Item);
            }));
            Invalidate(IndexedGalleryItem.Item);
        }

        private void Invalidate(IGalleryDetailContentModel item)
        {
            // ContentModel is set before Title, so their notifications are raised in that order.
            ContentModel = item;
            Title = item.Title;
        }

        public void MoveNext()
        {
            // Moving only advances the holder; the page updates through the Changed subscription
            // set up in OnFirstAttaching.
            IndexedGalleryItem.MoveNext();
        }

        public void MovePrevious()
        {
            IndexedGalleryItem.MovePrevious();
        }

        private struct NotifyRecord
        {
            public string Title;
            public IGalleryDetailContentModel ContentModel;
        }
    }
}
