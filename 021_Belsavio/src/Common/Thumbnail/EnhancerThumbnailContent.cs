/*
 * Thumbnail view for an enhancer that also sets the Name property from the model's quest mode. A
 * data context change rebinds and reapplies the quest mode, and an initial bind runs at start if a
 * model is present. A property change on the source acts only for "QuestMode"; changes to
 * "Enhancer", "DisplayMode", "Quantity" and "ColorTransition" are matched but do nothing. After
 * the first binding, those values therefore change on screen only through a new data context. The
 * draw call passes IsAlwaysShowQuantity, not a quantity, along with the enhancer and display mode.
 */
namespace Belsavio.Common.Thumbnail
{
    using System;
    using UnityEngine;
    using UnityEngine.UI;
    using WelneLio;
    using WelneLio.UI.Controls;
    using Belsavio.DataModels;

    [DataContextType(typeof(EnhancerThumbnailContentModel))]
    public class EnhancerThumbnailContent : ThumbnailBase, IDataContextType
    {
        public EnhancerThumbnailContent()
        {
        }

        Type IDataContextType.DataContextType { get { return typeof(EnhancerThumbnailContentModel); } }

        public EnhancerThumbnailContentModel ViewModel
        {
            get { return (EnhancerThumbnailContentModel)this.DataContext; }
        }

        private void OnStart()
        {
            this.DataContextChanged
                .Subscribe(dc =>
                {
                    // On a null context the quest mode is not reset, so Name keeps its last value.
                    if (ViewModel == null)
                    {
                        return;
                    }

                    this.SetBindingThis(this.ViewModel);
                    // The guard above means ViewModel is non-null here, so its QuestMode is always
                    // used.
                    this.SetQuestMode(ViewModel == null ? EnhancerThumbnailContentModel.QuestDisplayMode.None : ViewModel.QuestMode);
                });

            // Subscribed after DataContextChanged, but both are set up before the first bind
            // below.
            this.SourcePropertyChangedEvent
                .Subscribe(value =>
                {
                    // The property names are matched as plain strings, so a renamed model property
                    // stops matching without a compile error.
                    switch (value.EventArgs.PropertyName)
                    {
                        case "Enhancer":
                            break;
                        case "QuestMode":
                            // Only the Name is updated; the thumbnail image is not redrawn.
                            this.SetQuestMode(ViewModel == null ? EnhancerThumbnailContentModel.QuestDisplayMode.None : ViewModel.QuestMode);
                            break;
                        case "DisplayMode":
                            break;
                        case "Quantity":
                            break;
                        case "ColorTransition":
                            break;
                    }
                });

            // Without a model at start, Name keeps its value until a non-null context arrives.
            if (this.ViewModel != null)
            {
                this.SetBindingThis(this.ViewModel);
                this.SetQuestMode(ViewModel == null ? EnhancerThumbnailContentModel.QuestDisplayMode.None : ViewModel.QuestMode);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            this.OnStart();
        }

        private void SetBindingThis(EnhancerThumbnailContentModel value)
        {
            if (value != null)
            {
                this.SetThumbnail(value.Enhancer, value.DisplayMode, value.IsAlwaysShowQuantity);
                this.SetColorTransition(value.ColorTransition);
            }
        }

        /// <summary>
        /// Maps the quest mode to Name: Upgrade gives "UpgradableEnhancerThumbnailContent",
        /// AddEquipment gives "EnhancerThumbnailContent", and None or any other value gives an
        /// empty string.
        /// </summary>
        private void SetQuestMode(EnhancerThumbnailContentModel.QuestDisplayMode value)
        {
            switch (value)
            {
                // The default label comes first, but C# matches by value, so its position does not
                // change the result.
                default:
                    this.Name = string.Empty;
                    break;
                case EnhancerThumbnailContentModel.QuestDisplayMode.Upgrade:
                    this.Name = "UpgradableEnhancerThumbnailContent";
                    break;
                case EnhancerThumbnailContentModel.QuestDisplayMode.AddEquipment:
                    this.Name = "EnhancerThumbnailContent";
                    break;
            }
        }
    }
}
