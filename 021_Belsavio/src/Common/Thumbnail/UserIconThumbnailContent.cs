
/*
 * Uses the same binding pattern as the treasure box view, but draws a user icon from the model's
 * image id and color style.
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
    [DataContextType(typeof(UserIconThumbnailContentModel))]
    public class UserIconThumbnailContent : ThumbnailBase, IDataContextType
    {
        Type IDataContextType.DataContextType
        {
            get { return typeof(UserIconThumbnailContentModel); }
        }

        public UserIconThumbnailContentModel ViewModel
        {
            get { return (UserIconThumbnailContentModel)DataContext; }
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
            base.StartInternal();

            OnStart();
        }

        private void SetBindingThis(UserIconThumbnailContentModel value)
        {
            // A null model leaves the previous icon on screen.
            if (value != null)
            {
                // CancelOnDestroy is linked into the load token, so destroying this object also
                // cancels a pending icon load.
                SetUserIconThumbnail(value.ImageId, CancelOnDestroy);
                SetColorTransition(value.ColorTransition);
            }
        }
    }
}
