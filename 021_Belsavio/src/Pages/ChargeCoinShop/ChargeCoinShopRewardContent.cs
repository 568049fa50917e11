/*
 * Shows one reward entry: the RewardPlan goes to the thumbnail control, its tooltip display name
 * to the name text and its quantity to the quantity text. StartInternal calls OnStart, which
 * subscribes to data-context changes and then applies a model already present.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;

namespace Belsavio.Pages.ChargeCoinShop
{
    /// <summary>
    /// 報酬表示用コンテンツです。
    /// </summary>
    [DataContextType(typeof(RewardPlan))]
    public class ChargeCoinShopRewardContent : CommonView, IDataContextType
    {

        [SerializeField] private ContentControl _thumbnailContentControl = null;

        [SerializeField] private Text _nameText = null;

        [SerializeField] private Text _quantityText = null;

        /// <summary>
        /// モデルの型情報を取得します。
        /// </summary>
        Type IDataContextType.DataContextType { get { return typeof(RewardPlan); } }

        public RewardPlan ViewModel
        {
            get { return (RewardPlan)DataContext; }
        }


        private void OnStart()
        {
            // A null context returns early and leaves the previous thumbnail, name and quantity on
            // screen.
            DataContextChanged
                .Subscribe(dc =>
                {
                    if (this.ViewModel == null) return;

                    this.SetBindingThis(
                            this.ViewModel != null
                            ? this.ViewModel
                            : null
                    );

                    this.SetQuantity(
                            this.ViewModel != null
                            ? this.ViewModel.Quantity
                            : 0
                    );
                });

            if (this.ViewModel != null)
            {
                this.SetBindingThis(
                        this.ViewModel != null
                        ? this.ViewModel
                        : null
                );

                this.SetQuantity(
                        this.ViewModel != null
                        ? this.ViewModel.Quantity
                        : 0
                );
            }
        }

        protected override void StartInternal()
        {
            this.OnStart();
        }

        /// <summary>
        /// value must be non-null because its display name is read here.
        /// </summary>
        private void SetBindingThis(RewardPlan value)
        {
            _thumbnailContentControl.DataContext = value;
            _nameText.text = value.GetTooltipDisplayName();
        }

        /// <summary>
        /// Plain ToString with no digit grouping, for example 1500 shows as "1500".
        /// </summary>
        private void SetQuantity(long value)
        {
            _quantityText.text = value.ToString();
        }

    }
}
