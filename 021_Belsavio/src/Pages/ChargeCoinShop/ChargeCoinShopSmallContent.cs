/*
 * Displays a small gold-charge offer as a banner image and a price with a purchase button. Data
 * arrives through the SetData override, which checks the model type and then assigns ImageId and
 * FormattedPrice through write-only binding properties. SourcePropertyChanged reapplies those two
 * when the model reports them changed. The purchase label and click forwarding are set up once in
 * OnInitialized.
 */
using System;
using System.ComponentModel;
using System.Threading;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.DataModels;
using Belsavio.ResourceModel;

namespace Belsavio.Pages.ChargeCoinShop
{
    /// <summary>
    /// ゴールドチャージ（小）のコンテンツです。
    /// </summary>
    [DataContextType(typeof(ChargeCoinShopSmallContentModel))]
    public class ChargeCoinShopSmallContent : CommonView, IComposite, IDataContextType, IAssetConsumer
    {

        [SerializeField] private RawImage _bannerImage = null;

        [SerializeField] private Text _priceText = null;

        [SerializeField] private CommonButton _purchaseButton = null;



        /// <summary>
        /// モデルの型情報を取得します。
        /// </summary>
        Type IDataContextType.DataContextType { get { return typeof(ChargeCoinShopSmallContentModel); } }

        /// <summary>
        /// The purchase click emits this view on the shared _Click stream, so listeners read the
        /// offer from the view's model.
        /// </summary>
        protected override void OnInitialized(CancellationToken ct)
        {
            _purchaseButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Buy;

            _purchaseButton.Click
                .Subscribe(_ => _Click.OnNext(this));
        }

        /// <summary>
        /// Starts a banner load with no cancellation token, so this class does not cancel an
        /// earlier load when a new id is set.
        /// </summary>
        [BindingProperty(nameof(ImageId))]
        public int ImageId
        {
            set
            {
                _bannerImage.SetBannerTextureAsync(
                            this.GetAssetManager(),
                            value,
                            WWWBannerTextureType.ChargeCoinShop);
            }
        }

        [BindingProperty(nameof(FormattedPrice))]
        public string FormattedPrice
        {
            set { _priceText.text = value; }
        }

        public ChargeCoinShopSmallContentModel ViewModel
        {
            get { return (ChargeCoinShopSmallContentModel)this.DataContext; }
        }

        /// <summary>
        /// A null source returns before base.SetData, so the previous display and context stay. A
        /// source of another type throws InvalidCastException naming both types. The base runs
        /// before the typed overload fills the controls.
        /// </summary>
        protected override void SetData(object source)
        {
            if (source == null || this == null)
            {
                return;
            }
            var vm = source as ChargeCoinShopSmallContentModel;
            if (vm == null)
            {
                throw new InvalidCastException($"{ source.GetType().ToString() } can't cast {typeof(ChargeCoinShopSmallContentModel).FullName}");
            }
            base.SetData(source);
            this.SetData(vm);
        }

        private void SetData(ChargeCoinShopSmallContentModel data)
        {
            this.ImageId = data.ImageId;
            this.FormattedPrice = data.FormattedPrice;
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var vm = this.DataContext as ChargeCoinShopSmallContentModel;
            if (vm == null) return;
        }

        /// <summary>
        /// Only ImageId and FormattedPrice change notifications update the view; other property
        /// names are ignored.
        /// </summary>
        protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var vm = this.DataContext as ChargeCoinShopSmallContentModel;
            if (vm == null) return;

            if (e.PropertyName == nameof(ChargeCoinShopSmallContentModel.ImageId))
            {
                this.ImageId = vm.ImageId;
            }
            if (e.PropertyName == nameof(ChargeCoinShopSmallContentModel.FormattedPrice))
            {
                this.FormattedPrice = vm.FormattedPrice;
            }
        }

    }
}
