/*
 * Draws an equipment thumbnail from its model at start and again on each data context change. It
 * does not listen to source property changes, so a model whose values change in place is not
 * redrawn until a new model is assigned.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;


namespace Belsavio.Common.Thumbnail
{
    [DataContextType( typeof( EquipmentThumbnailContentModel ) )]
    public class EquipmentThumbnailContent : ThumbnailBase, IDataContextType
    {
        Type IDataContextType.DataContextType { get { return typeof(EquipmentThumbnailContentModel); } }

        public EquipmentThumbnailContentModel ViewModel { get { return (EquipmentThumbnailContentModel)DataContext; } }

        void OnStart()
        {
            DataContextChanged
                .Subscribe(dc =>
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

        void SetBindingThis(EquipmentThumbnailContentModel value)
        {
            // Null models, such as before any data context is set, are ignored.
            if (value != null)
            {
                SetThumbnail(value.Equipment, value.DisplayMode, value.Quantity);
                SetColorTransition(value.ColorTransition);
            }
        }
    }
}
