/*
 * Shows one entry of the VIP rank list as a rank icon button, greyed out when locked. It reads
 * VipRankListContentModel from DataContext and refreshes only at start and when the data context
 * is replaced, not on individual property changes. Clicks are reported through the inherited
 * _Click, with this view as the value.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using WelneLio;
using UniRx;
using WelneLio.UI.Controls;

using GeneratedCommon.Tasks;

using Belsavio.DataModels;
using Belsavio.ResourceModel;

namespace Belsavio.Pages.Vip
{
    [DataContextType(typeof(VipRankListContentModel))]
    public class VipRankListContent : CommonView, IComposite, IDataContextType, IAssetConsumer
    {
        [SerializeField]
        CommonButton _rankIconButton;

        [SerializeField]
        Image _rankIconImage;

        Type IDataContextType.DataContextType
        {
            get { return typeof(VipRankListContentModel); }
        }

        public VipRankListContentModel ViewModel
        {
            get { return (VipRankListContentModel)DataContext; }
        }

        void OnStart()
        {
            DataContextChanged
                .Subscribe(dc =>
                {
                    if (ViewModel == null) return;
                    
                    SetBindingThis(ViewModel);
                    
                    SetRank(ViewModel?.Rank ?? default(int));
                    SetIsLocked(ViewModel?.IsLocked ?? default(bool));
                });

            // 初期値の反映    
            if (ViewModel == null) return;

            SetBindingThis(ViewModel);

            SetRank(ViewModel?.Rank ?? default(int));
            SetIsLocked(ViewModel?.IsLocked ?? default(bool));
        }

        protected override void StartInternal()
        {
            // The base start logic runs first, before OnStart.
            base.StartInternal();

            OnStart();
        }

        /// <summary>
        /// Each click is forwarded by calling OnNext on the inherited _Click with this view, and
        /// the subscription is added to DataContextDisposables.
        /// </summary>
        void SetBindingThis(VipRankListContentModel value)
        {
            // click
            _rankIconButton.Click
                .Subscribe(_ => _Click.OnNext(this))
                .AddTo(DataContextDisposables);
        }

        void SetRank(int value)
        {
            _rankIconImage.SetVipIconAsync(this.GetAssetManager(), value, CancelOnUnsubscribed)
                          .FireAndForget();
        }

        void SetIsLocked(bool value)
        {
            // Locking only swaps the button's color block between the gray-out and default colors;
            // interactability is not changed here.
            _rankIconButton.UIButton.colors = value ? AdvancedButton.GrayoutColors : AdvancedButton.DefaultColors;
        }
    }
}
