/*
 * Wraps a ContentControl for one hero entry. The model's ThumbnailModel becomes the control's data
 * context, and clicks on the control are re-raised through _Click with this view as the sender.
 * Binding runs at start when a model is present and again on each data context replacement. When
 * only ThumbnailModel changes, just the thumbnail is refreshed.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;

namespace Belsavio.Pages.ChargeCoinShop
{
    [DataContextType(typeof(ChargeCoinShopHeroContentModel))]
    public class ChargeCoinShopHeroContent : CommonView, IDataContextType
    {
        [SerializeField]
        private ContentControl _contentControl;

        Type IDataContextType.DataContextType => typeof(ChargeCoinShopHeroContentModel);

        public ChargeCoinShopHeroContentModel ViewModel => (ChargeCoinShopHeroContentModel)DataContext;

        private void OnStart()
        {
            DataContextChanged.Subscribe(_ =>
            {
                if (ViewModel == null) return;
                SetBindingThis(ViewModel);
                SetThumbnailModel(ViewModel?.ThumbnailModel);
            });
            // Key, Item and IsUnlocked are matched with no action, because this view does not
            // display them.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(ChargeCoinShopHeroContentModel.ThumbnailModel):
                        SetThumbnailModel(ViewModel?.ThumbnailModel);
                        break;
                    case nameof(ChargeCoinShopHeroContentModel.Key):
                        break;
                    case nameof(ChargeCoinShopHeroContentModel.Item):
                        break;
                    case nameof(ChargeCoinShopHeroContentModel.IsUnlocked):
                        break;
                }
            });
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetThumbnailModel(ViewModel?.ThumbnailModel);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
        }

        private void SetBindingThis(ChargeCoinShopHeroContentModel value)
        {
            // Every bind adds one more click subscription to DataContextDisposables. The forwarded
            // sender is this view, not the inner control.
            DataContextDisposables.Add(_contentControl.Click.Subscribe(_ => _Click.OnNext(this)));
        }

        private void SetThumbnailModel(object value)
        {
            // The value is passed as object, so whatever thumbnail model arrives, including null,
            // goes straight to the control.
            _contentControl.DataContext = value;
        }
    }
}
