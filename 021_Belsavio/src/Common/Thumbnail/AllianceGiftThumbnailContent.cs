/*
 * Thumbnail view that draws an alliance gift from an AllianceGiftThumbnailContentModel. When the
 * view starts, it subscribes to data context changes and then binds once at once. Each binding
 * draws the gift image and quantity and applies the model's color transition. The model takes its
 * image id from the AllianceGiftMaster it wraps and always uses Quantity display mode for the
 * quantity it was given.
 */
namespace Belsavio.Common.Thumbnail
{
    using System;
    using UnityEngine;
    using UnityEngine.UI;
    using WelneLio;
    using WelneLio.UI.Controls;
    using Belsavio.DataModels;

    [DataContextType(typeof(AllianceGiftThumbnailContentModel))]
    public class AllianceGiftThumbnailContent : ThumbnailBase, IDataContextType
    {
        public AllianceGiftThumbnailContent()
        {
        }

        /// <summary>
        /// Returns the same model type that the DataContextType attribute names.
        /// </summary>
        Type IDataContextType.DataContextType { get { return typeof(AllianceGiftThumbnailContentModel); } }

        public AllianceGiftThumbnailContentModel ViewModel
        {
            // A null DataContext comes back as null, and a non-null context of another type throws
            // InvalidCastException.
            get { return (AllianceGiftThumbnailContentModel)this.DataContext; }
        }
        
        private void OnStart()
        {
            // The subscription redraws after later context changes, and the direct call below
            // covers a context that was already set before start.
            this.DataContextChanged
                .Subscribe(dc =>
                {
                    this.SetBindingThis(this.ViewModel);
                });

            this.SetBindingThis(this.ViewModel);
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            this.OnStart();
        }

        private void SetBindingThis(AllianceGiftThumbnailContentModel value)
        {
            // A null model leaves whatever was drawn before on screen.
            if (value != null)
            {
                this.SetAllianceGiftThumbnail(value.ImageId, value.Quantity);
                this.SetColorTransition(value.ColorTransition);
            }
        }
    }
    
    public class AllianceGiftThumbnailContentModel : ThumbnailContentModelBase
    {
        /// <summary>
        /// Quantity uses Quantity display mode no matter what quantity is passed.
        /// </summary>
        public AllianceGiftThumbnailContentModel(AllianceGiftMaster master, long quantity)
            : base(
            QuantityDisplayMode.Quantity,
            quantity)
        {
            // ImageId reads Master.ImageId, so a null master throws only when ImageId is read, not
            // here.
            this.Master = master;
        }

        /// <summary>
        /// 画像ID
        /// </summary>
        public int ImageId
        {
            get { return this.Master.ImageId; }
        }

        public AllianceGiftMaster Master { get; private set; }
    }
}
