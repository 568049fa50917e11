/*
 * Shows the image for a reward plan type as a thumbnail. It is the fallback RewardThumbnailContent
 * builds for plan kinds without a dedicated thumbnail. Binding starts when the view starts: the
 * view subscribes to data-context changes and source property changes, then binds any model that
 * is already present. Each bind passes the plan type and quantity to
 * SetRewardPlanTypeImageThumbnail.
 */
using Belsavio.DataModels;
using System;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;

namespace Belsavio.Common.Thumbnail
{

    /// <summary>
    /// Widget that displays a <see cref="RewardPlanType"/> as thumbnail.
    /// </summary>
    [DataContextType(typeof(RewardPlanTypeImageThumbnailContentModel))]
    public class RewardPlanTypeImageThumbnailContent : ThumbnailBase, IDataContextType
    {
        /// <inheritdoc cref="IDataContextType"/>
        Type IDataContextType.DataContextType { get { return typeof(RewardPlanTypeImageThumbnailContentModel); } }

        /// <summary>
        /// Gets the ViewModel.
        /// </summary>
        public RewardPlanTypeImageThumbnailContentModel ViewModel { get { return (RewardPlanTypeImageThumbnailContentModel)DataContext; } }

        private void OnStart()
        {
            DataContextChanged.Subscribe(
                dc =>
                {
                    // A null data context is skipped and leaves the previous image in place.
                    if (ViewModel == null)
                    {
                        return;
                    }
                    SetBindingThis(ViewModel);
                });

            SourcePropertyChangedEvent.Subscribe(
                value =>
                {
                    switch (value.EventArgs.PropertyName)
                    {
                        case "DisplayMode":
                        case "Quantity":
                        case "ColorTransition":
                            break;
                    }
                });

            // Binds a model assigned before start; later models arrive through the
            // DataContextChanged subscription.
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
        /// This method doesn't set child Binding properties.
        /// </summary>
        /// <param name="value">ViewModel</param>
        private void SetBindingThis(RewardPlanTypeImageThumbnailContentModel value)
        {
            // No null check is made here; both callers check ViewModel before calling. The model
            // constructor passes 1 as the quantity to its base.
            SetRewardPlanTypeImageThumbnail(value.Type, value.Quantity);
        }
    }
}
