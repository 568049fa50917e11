/*
 * Thumbnail view that draws a consumable item from a ConsumableThumbnailContentModel. On start it
 * subscribes to data context changes and then binds once at once. Each binding hands the master,
 * display mode and quantity to SetThumbnail and applies the color transition. The model can be
 * built from an owned Consumable, which uses its quantity and a chosen mode, or from a
 * ConsumableMaster alone, which shows one unit in Quantity mode.
 */
namespace Belsavio.Common.Thumbnail
{
    using System;
    using UnityEngine;
    using UnityEngine.UI;
    using WelneLio;
    using WelneLio.UI.Controls;
    using Belsavio.DataModels;

    [DataContextType(typeof(ConsumableThumbnailContentModel))]
    public class ConsumableThumbnailContent : ThumbnailBase, IDataContextType
    {
        public ConsumableThumbnailContent()
        {
        }

        Type IDataContextType.DataContextType { get { return typeof(ConsumableThumbnailContentModel); } }

        public ConsumableThumbnailContentModel ViewModel
        {
            get { return (ConsumableThumbnailContentModel)this.DataContext; }
        }

        private void OnStart()
        {
            this.DataContextChanged
                .Subscribe(dc =>
                {
                    // Reads ViewModel rather than dc; SetBindingThis ignores a null model.
                    this.SetBindingThis(this.ViewModel);
                });

            // Binds a context that was set before start, since the subscription above fires only
            // on later changes.
            this.SetBindingThis(this.ViewModel);
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            this.OnStart();
        }

        private void SetBindingThis(ConsumableThumbnailContentModel value)
        {
            if (value != null)
            {
                // The quantity comes from the model at construction time, and this view does not
                // redraw when the source consumable changes later.
                this.SetThumbnail(value.Consumable, value.DisplayMode, value.Quantity);
                this.SetColorTransition(value.ColorTransition);
            }
        }
    }
    
    public class ConsumableThumbnailContentModel : ThumbnailContentModelBase
    {
        /// <summary>
        /// consumable.Quantity is read in the base call, so a null consumable throws here. For
        /// example, a Consumable with Quantity 5 and no mode argument gives Quantity mode with 5.
        /// </summary>
        public ConsumableThumbnailContentModel(Consumable consumable, QuantityDisplayMode displayMode = QuantityDisplayMode.Quantity)
            : base(
            displayMode, 
            consumable.Quantity)
        {
            // Only the master is kept; the owned Consumable object is not held.
            this.Consumable = consumable.ConsumableMaster;
        }

        /// <summary>
        /// The master-only overload displays a single unit in Quantity mode.
        /// </summary>
        public ConsumableThumbnailContentModel(ConsumableMaster consumable)
            : base(
            QuantityDisplayMode.Quantity,
            1)
        {
            this.Consumable = consumable;
        }

        public ConsumableMaster Consumable { get; private set; }
    }
}
