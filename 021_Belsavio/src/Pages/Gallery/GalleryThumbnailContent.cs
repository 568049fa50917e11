/*
 * Hosts one gallery thumbnail by handing the result of CreateThumnailModel to a ContentControl,
 * which then displays that model. A new thumbnail model is built when the view starts with a model
 * and each time a non-null data context arrives. Property change events are matched by name, but
 * none of them updates anything.
 */
namespace Belsavio.Pages.Gallery
{
    using System;
    using WelneLio;
    using WelneLio.UI.Controls;
    using UnityEngine;
    using Belsavio.Common.Thumbnail;

    [DataContextType(typeof(Common.Thumbnail.GalleryThumbnailContentModel))]
    public class GalleryThumbnailContent : CommonView, IDataContextType
    {
        [SerializeField]
        ContentControl _contentControl;

        System.Type IDataContextType.DataContextType => typeof(Common.Thumbnail.GalleryThumbnailContentModel);
        public Common.Thumbnail.GalleryThumbnailContentModel ViewModel => (Common.Thumbnail.GalleryThumbnailContentModel)DataContext;

        void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                    return;

                SetBindingThis(ViewModel);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    // Every case does nothing, so a later change to Number, Item, Master or
                    // HasNotAcquired does not rebuild the thumbnail; only a data context change
                    // does.
                    case nameof(Common.Thumbnail.GalleryThumbnailContentModel.Number):
                        break;
                    case nameof(Common.Thumbnail.GalleryThumbnailContentModel.Item):
                        break;
                    case nameof(Common.Thumbnail.GalleryThumbnailContentModel.Master):
                        break;
                    case nameof(Common.Thumbnail.GalleryThumbnailContentModel.HasNotAcquired):
                        break;
                }
            });

            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
            }
        }

        protected override void StartInternal()
        {
            OnStart();

            // Runs after OnStart; the returned subscription is kept in Disposables.
            Disposables.Add(Subscribe(_contentControl, this));
        }

        void SetBindingThis(Common.Thumbnail.GalleryThumbnailContentModel value)
        {
            // Builds a fresh model on every call; for a master type outside the handled cases this
            // is null.
            _contentControl.DataContext = value.CreateThumnailModel();
        }
    }
}
