using Belsavio.DataModels;
using WelneLio;
using System;
using WelneLio.UI.Controls;
namespace Belsavio.Common.Thumbnail
{

    /// <summary>
    /// Widget that displays a <see cref="Material"/> as a thumbnail.
    /// </summary>
    [DataContextType(typeof(MaterialThumbnailContentModel))]
    public class MaterialThumbnailContent : ThumbnailBase, IDataContextType
    {
        /// <inheritdoc cref="IDataContextType"/>
        Type IDataContextType.DataContextType { get { return typeof(MaterialThumbnailContentModel); } }

        /// <summary>
        /// Gets the ViewModel.
        /// </summary>
        public MaterialThumbnailContentModel ViewModel { get { return (MaterialThumbnailContentModel)DataContext; } }

        private void OnStart()
        {
            // Re-renders on every later DataContext change; the direct call below covers a context
            // already set before Start.
            DataContextChanged.Subscribe(
                dc =>
                {
                    SetBindingThis(ViewModel);
                });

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
        /// <param name="value">Material Thumbnail Content ViewModel</param>
        private void SetBindingThis(MaterialThumbnailContentModel value)
        {
            // Null is tolerated because DataContextChanged may fire with a cleared context.
            if (value != null)
            {
                SetThumbnail(value.Material, value.DisplayMode, value.IsAlwaysShowQuantity);
                SetColorTransition(value.ColorTransition);
            }
        }
    }
}
