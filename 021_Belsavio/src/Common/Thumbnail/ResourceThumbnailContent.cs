using Belsavio.DataModels;
using System;

namespace Belsavio.Common.Thumbnail
{
    using WelneLio;
    using WelneLio.UI.Controls;

    /// <summary>
    /// Widget that displays a <see cref="Resource"/> as thumbnail.
    /// </summary>
    [DataContextType(typeof(ResourceThumbnailContentModel))]
    public class ResourceThumbnailContent : ThumbnailBase, IDataContextType
    {
        /// <inheritdoc cref="IDataContextType"/>
        Type IDataContextType.DataContextType { get { return typeof(ResourceThumbnailContentModel); } }

        /// <summary>
        /// Gets the ViewModel.
        /// </summary>
        public ResourceThumbnailContentModel ViewModel { get { return (ResourceThumbnailContentModel)DataContext; } }

        private void OnStart()
        {
            // Re-renders on each DataContext change; SetBindingThis itself ignores a null model.
            DataContextChanged.Subscribe(
                dc =>
                {
                    SetBindingThis(ViewModel);
                });

            // Covers a context set before Start, which the subscription above does not see.
            SetBindingThis(ViewModel);
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            OnStart();
        }

        /// <summary>
        /// Set this Binding properties in view.
        /// This method doesn't set child Binding properties.
        /// </summary>
        /// <param name="value">ViewModel</param>
        private void SetBindingThis(ResourceThumbnailContentModel value)
        {
            if (value != null)
            {
                // Unlike materials, no always-show-quantity flag is passed, so the display mode
                // alone decides.
                SetThumbnail(value.Resource, value.DisplayMode);
                SetColorTransition(value.ColorTransition);
            }
        }
    }
}
