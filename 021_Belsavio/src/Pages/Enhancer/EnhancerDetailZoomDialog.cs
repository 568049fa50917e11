/*
 * Dialog that shows one enhancer's image full size. It loads the texture for the model's
 * Enhancer.ImageId into a RawImage on start and again whenever the data context changes. It closes
 * with a cancel sound when the close button is clicked.
 */
using System;
using GeneratedCommon.Tasks;
using Belsavio.Common;
using Belsavio.ResourceModel;
using TaskNavigation;
using TaskNavigation.Navigatables.Dialogs;
using WelneLio.Audio;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using WelneLio;
using UnityEngine.Assertions;
using WelneLio.UI.Controls;

namespace Belsavio.Pages.Enhancer
{
    [DataContextType(typeof(EnhancerDetailZoomDialogModel))]
    public class EnhancerDetailZoomDialog : DialogBase, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer
    {
        [SerializeField]
        private RawImage _zoomImage;
        [SerializeField]
        private CommonTangible _closeButton;

        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                // A cleared data context leaves the current image in place.
                if (ViewModel == null)
                    return;

                SetEnhancer(ViewModel?.Enhancer);
            });
            if (ViewModel != null)
            {
                SetEnhancer(ViewModel?.Enhancer);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            OnStart();

            _closeButton.Click.Subscribe(() => {
                // The sound is started and Close is called without waiting for the sound to
                // finish.
                this.Play(SoundEffectNames.Cancel);
                Close();
            });
        }

        public EnhancerDetailZoomDialogModel ViewModel
        {
            get { return (EnhancerDetailZoomDialogModel)DataContext; }
        }

        Type IDataContextType.DataContextType
        {
            get { return typeof(EnhancerDetailZoomDialogModel); }
        }

        private void SetEnhancer(Belsavio.DataModels.Enhancer value)
        {
            // Enhancer must be non-null because ImageId is read directly. CancelOnUnsubscribed is
            // passed so the load can be cancelled along with the view.
            _zoomImage.SetEnhancerTextureAsync(this.GetAssetManager(), value.ImageId, CancelOnUnsubscribed);
        }
    }
}
