
/*
 * Binds a TreasureBoxThumbnailContentModel to the thumbnail. On start it draws the current
 * DataContext and subscribes to DataContextChanged to redraw on each change, passing the box,
 * display mode, quantity and color style to the base setters.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;
using UniRx;
using UnityEngine;
using Belsavio.DataModels;
using WelneLio.Timeline;

namespace Belsavio.Common.Thumbnail
{
    [DataContextType(typeof(TreasureBoxThumbnailContentModel))]
    public class TreasureBoxThumbnailContent : ThumbnailBase, IDataContextType
    {
        Type IDataContextType.DataContextType
        {
            get { return typeof(TreasureBoxThumbnailContentModel); }
        }

        public TreasureBoxThumbnailContentModel ViewModel
        {
            get { return (TreasureBoxThumbnailContentModel)DataContext; }
        }

        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                SetBindingThis(ViewModel);
            });

            SetBindingThis(ViewModel);
        }

        protected override void StartInternal()
        {
            // The base start logic runs before the first binding.
            base.StartInternal();

            OnStart();
        }

        private void SetBindingThis(TreasureBoxThumbnailContentModel value)
        {
            // A null model leaves the previous thumbnail on screen.
            if (value != null)
            {
                SetThumbnail(value.TreasureBox, value.DisplayMode, value.Quantity);
                SetColorTransition(value.ColorTransition);
            }
        }
    }
}
