/*
 * Shows a memorial title outline as a thumbnail and keeps it in step with the data context.
 * Binding starts when the view starts: the view subscribes to data-context changes, then binds
 * whatever model is already present. Each bind applies the outline image and then the colour
 * transition.
 */
using Belsavio.DataModels;
using System;
using WelneLio;
using WelneLio.UI.Controls;

namespace Belsavio.Common.Thumbnail
{

    /// <summary>
    /// Display widget that <see cref="MemorialTitleOutline"/> is specified as value.
    /// </summary>
    [DataContextType(typeof(MemorialTitleThumbnailContentModel))]
    public class MemorialTitleThumbnailContent : ThumbnailBase, IDataContextType
    {
        /// <inheritdoc cref="IDataContextType"/>
        Type IDataContextType.DataContextType { get { return typeof(MemorialTitleThumbnailContentModel); } }

        /// <summary>
        /// Gets the ViewModel.
        /// </summary>
        public MemorialTitleThumbnailContentModel ViewModel { get { return (MemorialTitleThumbnailContentModel)DataContext; } }

        private void OnStart()
        {
            // The subscription covers later changes; the direct call below covers a model set
            // before start.
            DataContextChanged.Subscribe(
                dc =>
                {
                    // A null data context leaves the previously drawn thumbnail as it is.
                    if (ViewModel == null)
                    {
                        return;
                    }
                    SetBindingThis(ViewModel);
                });

            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            OnStart();
        }

        /// <summary>
        /// Set this Binding properties in view.
        /// </summary>
        /// <param name="value">ViewModel</param>
        private void SetBindingThis(MemorialTitleThumbnailContentModel value)
        {
            if (value != null)
            {
                // The model always passes Hidden and 1 to its base, so no quantity applies here.
                SetMemorialTitleThumbnail(value.Outline);
                SetColorTransition(value.ColorTransition);
            }
        }
    }
}
