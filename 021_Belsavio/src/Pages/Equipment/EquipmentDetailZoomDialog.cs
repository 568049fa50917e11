/*
 * Shows the image of one equipment item in a dialog. Once started, it reloads the image whenever
 * the data context changes. Its close button plays the cancel sound and then closes the dialog.
 */
using System;
using GeneratedCommon.Data;
using I2.Loc;
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using TaskNavigation.Navigatables.Dialogs;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Equipment
{
    [DataContextType(typeof(EquipmentDetailZoomDialogModel))]
    public class EquipmentDetailZoomDialog : DialogBase,
        IComposite, IDataContextType, IAssetConsumer, IAudioConsumer
    {
        [SerializeField]
        private RawImage _zoomImage;

        [SerializeField]
        private CommonTangible _closeButton;

        Type IDataContextType.DataContextType
        {
            get { return typeof(EquipmentDetailZoomDialogModel); }
        }

        void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                SetEquipment(ViewModel == null ? null :ViewModel.Equipment);
            });
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
            _closeButton.Click.Subscribe(() =>
            {
                this.Play(SoundEffectNames.Cancel);
                Close();
            });
        }

        public EquipmentDetailZoomDialogModel ViewModel
        {
            // A hard cast: a data context of another type throws, while null yields null.
            get { return (EquipmentDetailZoomDialogModel)DataContext; }
        }

        private void SetEquipment(Belsavio.DataModels.Equipment value)
        {
            // With no equipment, the previous image stays as it was.
            if (value == null)
            {
                return;
            }
            // The texture loads asynchronously through the dialog's asset manager, looked up by
            // the equipment's image id, with CancelOnUnsubscribed passed along.
            _zoomImage.SetEquipmentTextureAsync(this.GetAssetManager(), value.ImageId, CancelOnUnsubscribed);
        }
    }
}
