/*
 * Page model for the combine page, built in two ways: with the group model, as the page's
 * DataContext, or with a material holder, as the DataContext of the combine view. It exposes the
 * material contents and the required contents. Each of these raises a change notification through
 * BindableBase when set, and the view uses that notification to refresh its lists.
 */
using System.ComponentModel;
using Belsavio.Common;
using Belsavio.DataModels;
using WelneLio;
using WelneLio.Inventories;
using GeneratedCommon.Data;

namespace Belsavio.Pages.SmithyCombineMaterial
{
    public class SmithyCombineMaterialPageModel : BindableBase
    {
        /// <summary>
        /// Backing storage for the bindable properties, held in one struct and set by reference
        /// through SetProperty.
        /// </summary>
        private NotifyRecord _value;
        private readonly INotifyItemChangedItem<DataModels.Material> _iMaterial;

        public SmithyCombineMaterialPageModel(SmithyCombineMaterialGroupModel groupModel)
        {
            GroupModel = groupModel;
        }

        public SmithyCombineMaterialPageModel(INotifyItemChangedItem<DataModels.Material> iMaterial)
        {
            _iMaterial = iMaterial;
            Invalidate(_iMaterial);
        }

        /// <summary>
        /// Cached event args, so the setters allocate nothing for each notification.
        /// </summary>
        private static readonly PropertyChangedEventArgs ContentModelsProperty = new PropertyChangedEventArgs(nameof(ContentModels));
        private static readonly PropertyChangedEventArgs RequiredContentsProperty = new PropertyChangedEventArgs(nameof(RequiredContents));

        public SmithyCombineMaterialContentModel[] ContentModels
        {
            get { return _value.ContentModels; }
            set { SetProperty(ref _value.ContentModels, value, ContentModelsProperty); }
        }

        public ItemSufficiencyContentModel<DataModels.Material>[] RequiredContents
        {
            get { return _value.RequiredContents; }
            set { SetProperty(ref _value.RequiredContents, value, RequiredContentsProperty); }
        }

        public SmithyCombineMaterialGroupModel GroupModel { get; private set; }

        public void Invalidate(INotifyItemChangedItem<DataModels.Material> iMaterial)
        {
        }

        private struct NotifyRecord
        {
            public SmithyCombineMaterialContentModel[] ContentModels;
            public ItemSufficiencyContentModel<DataModels.Material>[] RequiredContents;
        }
    }
}
