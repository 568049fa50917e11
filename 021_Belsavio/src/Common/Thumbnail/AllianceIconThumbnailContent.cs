/*
 * Thumbnail view that draws an alliance icon from an AllianceIconThumbnailContentModel, which
 * carries only an image id with a fixed quantity of 1. On start it subscribes to data context
 * changes and then binds the current model if one is present. Each binding passes the image id and
 * the base class's CancelOnDestroy value to SetAllianceIconThumbnail, then applies the color
 * transition. A null model is skipped at every entry, so the last icon stays drawn.
 */
#pragma warning disable 1591

namespace Belsavio.Common.Thumbnail
{
    using System;
    using UnityEngine;
    using UnityEngine.UI;
    using WelneLio;
    using WelneLio.UI.Controls;
    using Belsavio.DataModels;

    [DataContextType(typeof(AllianceIconThumbnailContentModel))]
    public class AllianceIconThumbnailContent : ThumbnailBase, IDataContextType
    {
        public AllianceIconThumbnailContent()
        {
        }

        /// <summary>
        /// Kept in line with the DataContextType attribute on the class.
        /// </summary>
        Type IDataContextType.DataContextType { get { return typeof(AllianceIconThumbnailContentModel); } }

        public AllianceIconThumbnailContentModel ViewModel
        {
            get { return (AllianceIconThumbnailContentModel)this.DataContext; }
        }
        
        private void OnStart()
        {
            this.DataContextChanged
                .Subscribe(dc => 
                {
                    // ViewModel is read again rather than using dc, so the binding always follows
                    // the current DataContext.
                    if (ViewModel == null)
                    {
                        return;
                    }

                    this.SetBindingThis(this.ViewModel);
                });

            // Covers a context that was set before StartInternal ran, because the subscription
            // above fires only on later changes.
            if (ViewModel != null)
            {
                this.SetBindingThis(this.ViewModel);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            this.OnStart();
        }

        private void SetBindingThis(AllianceIconThumbnailContentModel value)
        {
            if (value != null)
            {
                // Unlike the gift thumbnail, no quantity is passed, so the model's quantity of 1
                // does not reach the draw call.
                this.SetAllianceIconThumbnail(value.ImageId, base.CancelOnDestroy);
                this.SetColorTransition(value.ColorTransition);
            }
        }
    }
    
    public class AllianceIconThumbnailContentModel 
        : ThumbnailContentModelBase
    {
        /// <summary>
        /// An icon always has quantity 1 in Quantity mode.
        /// </summary>
        public AllianceIconThumbnailContentModel(int imageId)
            : base(
            QuantityDisplayMode.Quantity,
            1)
        {
            // The id is stored as given, with no range check.
            ImageId = imageId;
        }

        public int ImageId { get; private set; }
    }
}
