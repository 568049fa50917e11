/*
 * Shows one price row of the confirmation dialog: the currency icon, the amount held before
 * purchase and the amount left after it. When the remainder goes negative, the row turns red and
 * shows a lack icon. The view applies all model values on a new context and single values on
 * property-change notifications. The model recomputes PostQuantity from PreQuantity, Price and the
 * quantity that the dialog model pushes through SetSelectedQuantity.
 */
using System;
using System.ComponentModel;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Belsavio.Pages.PointShop
{
    [WelneLio.DataContextType(typeof(PointShopConfirmationParameterContentModel))]
    public class PointShopConfirmationParameterContent : CommonView, WelneLio.IDataContextType, IAssetConsumer
    {

        [UnityEngine.SerializeField]
        Image _preIconImage;

        [UnityEngine.SerializeField]
        Text _preValueText;

        [UnityEngine.SerializeField]
        Image _postIconImage;

        [UnityEngine.SerializeField]
        Image _lackIconImage;

        [UnityEngine.SerializeField]
        Text _postValueText;

        Type WelneLio.IDataContextType.DataContextType => typeof(PointShopConfirmationParameterContentModel);

        public PointShopConfirmationParameterContentModel ViewModel => (PointShopConfirmationParameterContentModel)DataContext;


        void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                // Clearing the context leaves the last shown values in place.
                if (ViewModel == default) return;
                SetCode(ViewModel?.Code ?? default );
                SetPreQuantity(ViewModel?.PreQuantity ?? 0);
                SetPostQuantity(ViewModel?.PostQuantity ?? 0);
                
            });
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch(value.EventArgs.PropertyName)
                {
                    case nameof(ViewModel.Code):
                        SetCode(ViewModel?.Code ?? default);
                        break;
                    case nameof(ViewModel.PreQuantity):
                        SetPreQuantity(ViewModel?.PreQuantity ?? 0);
                        break;
                    case nameof(ViewModel.PostQuantity):
                        SetPostQuantity(ViewModel?.PostQuantity ?? 0);
                        break;
                    case nameof(ViewModel.Price):
                        // 即では反映されません。
                        break;
                }
            }


            );
            if (ViewModel != default)
            {
                SetCode(ViewModel?.Code ?? default);
                SetPreQuantity(ViewModel?.PreQuantity ?? 0);
                SetPostQuantity(ViewModel?.PostQuantity ?? 0);
            }

        }




        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
        }

        void SetCode(ParameterCode value)
        {
            // Both icons load asynchronously for the same code through this view's asset manager.
            _preIconImage.SetParameterCodeIconAsync(this.GetAssetManager(), value);
            _postIconImage.SetParameterCodeIconAsync(this.GetAssetManager(), value);

        }

        void SetPreQuantity(long value)
        {
            _preValueText.text = value.ToSeparateString();
        }

        void SetPostQuantity(long value)
        {
            _postValueText.text = value.ToSeparateString();
            // Sufficiency depends only on the post amount, so it is refreshed whenever that text
            // changes.
            UpdateSufficiency(value);
        }

        //不足
        void UpdateSufficiency(long postQuantity)
        {
            // Zero counts as enough: holding exactly the price leaves 0, shown in black.
            var sufficiency = postQuantity >= 0;
            _lackIconImage.gameObject.SetActive(!sufficiency);
            _postValueText.color = !sufficiency ? ColorConstants.Red : ColorConstants.Black;
        }
    }


    public class PointShopConfirmationParameterContentModel : DisposeOnDetachingBindableBase
    {

        private struct NotifyRecord
        {
            public ParameterCode Code;
            public long PreQuantity;
            public long PostQuantity;
        }

        private NotifyRecord _value;

        public PointShopConfirmationParameterContentModel(ParameterCode code, long currentValue, long price)
        {
            Code = code;
            PreQuantity = currentValue;
            //所持数の有無の確認は商品画面で行われるため、減算結果が負数になることは無いが、
            //個別データの返却のため、かんがみて負数になることも考慮している。
            PostQuantity = currentValue - price;
            Price = price;
        }

        private static readonly PropertyChangedEventArgs CodeProperty = new PropertyChangedEventArgs(nameof(Code));
        public ParameterCode Code
        {
            get { return _value.Code; }
            set { SetProperty(ref _value.Code, value, CodeProperty); }
        }

        private static readonly PropertyChangedEventArgs PreQuantityProperty = new PropertyChangedEventArgs(nameof(PreQuantity));
        public long PreQuantity
        {
            get { return _value.PreQuantity; }
            set { SetProperty(ref _value.PreQuantity, value, PreQuantityProperty); }
        }

        private static readonly PropertyChangedEventArgs PostQuantityProperty = new PropertyChangedEventArgs(nameof(PostQuantity));
        public long PostQuantity
        {
            get { return _value.PostQuantity; }
            set { SetProperty(ref _value.PostQuantity, value, PostQuantityProperty); }
        }

        /// <summary>
        /// Not a notifying property, and set only in the constructor, so the view never receives a
        /// change for it.
        /// </summary>
        public long Price { get; private set; }

        public void SetSelectedQuantity(long quantity)
        {
            // With 1000 held and price 300, quantity 3 leaves 100; quantity 4 leaves -200, which
            // the view flags as lacking.
            PostQuantity = PreQuantity - (Price * quantity);
        }
    }
}
