/*
 * View for the model of a gallery entry that has not been acquired. It follows the same start
 * pattern as the other gallery views, but SetBindingThis is empty and the DisplayMode, Quantity
 * and ColorTransition cases do nothing. As a result, the model's values cause no widget updates
 * from this class. Its start logic runs from OnInitialized instead of StartInternal.
 */
namespace Belsavio.Pages.Gallery
{
    using System;
    using WelneLio;
    using WelneLio.UI.Controls;
    using UnityEngine;
    using UnityEngine.UI;
    using Common;
    using Dialog;
    using ResourceModel;

    [DataContextType(typeof(GalleryUnknownThumbnailContentModel))]
    public class GalleryUnknownThumbnailContent : CommonTangible, IComposite, IDataContextType, IDialogUser
    {
        Type IDataContextType.DataContextType => typeof(GalleryUnknownThumbnailContentModel);
        public GalleryUnknownThumbnailContentModel ViewModel => (GalleryUnknownThumbnailContentModel)DataContext;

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
                    case nameof(GalleryUnknownThumbnailContentModel.DisplayMode):
                        break;
                    case nameof(GalleryUnknownThumbnailContentModel.Quantity):
                        break;
                    case nameof(GalleryUnknownThumbnailContentModel.ColorTransition):
                        break;
                }
            });

            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
            }
        }

        protected override void OnInitialized(System.Threading.CancellationToken ct)
        {
            // The base initialization runs before OnStart subscribes to data context and property
            // events.
            base.OnInitialized(ct);
            OnStart();
        }

        /// <summary>
        /// Called on start and for each non-null data context, but binds nothing.
        /// </summary>
        void SetBindingThis(GalleryUnknownThumbnailContentModel value)
        {
        }
    }
}
