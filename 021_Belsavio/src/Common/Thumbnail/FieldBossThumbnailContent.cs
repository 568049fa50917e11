/*
 * Draws a field boss thumbnail from its image id and the model's tint at start and on each
 * non-null data context change.
 */
using WelneLio;
using WelneLio.UI.Controls;
using System;


namespace Belsavio.Common.Thumbnail
{
    [DataContextType(typeof(FieldBossThumbnailContentModel))]
    public class FieldBossThumbnailContent : ThumbnailBase, IDataContextType
    {
        Type IDataContextType.DataContextType { get { return typeof(FieldBossThumbnailContentModel); } }

        public FieldBossThumbnailContentModel ViewModel { get { return (FieldBossThumbnailContentModel)DataContext; } }

        void OnStart()
        {
            DataContextChanged
                .Subscribe(dc =>
                {
                    if (ViewModel == null)
                    {
                        return;
                    }
                    SetBindingThis(ViewModel);
                });

            // Every listed property name only breaks, so in-place changes to the model are not
            // redrawn; a new model must be assigned to update the view.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case @"ImageId":
                        break;
                    case @"DisplayMode":
                        break;
                    case @"Quantity":
                        break;
                    case @"ColorTransition":
                        break;
                }
            });

            // Applies a model already present at start, so the view does not stay empty until the
            // next change.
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
        /// Sets the image before the tint, and does nothing for a null model.
        /// </summary>
        private void SetBindingThis(FieldBossThumbnailContentModel value)
        {
            if (value != null)
            {
                SetFieldBossThumbnail(value.ImageId);
                SetColorTransition(value.ColorTransition);
            }
        }

    }
}
