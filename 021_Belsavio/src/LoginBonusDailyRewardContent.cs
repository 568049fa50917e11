/*
 * Displays one entry of the login bonus reward list. The entry's RewardPlan goes to an inner
 * thumbnail content. The stamp animator is triggered with the name of the entry's GainType, such
 * as Received, Receivable or Scheduled. Binding happens at start and again whenever the data
 * context is replaced.
 */
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using System;
using UnityEngine;

namespace Belsavio
{
    [DataContextType(typeof(LoginBonusDailyRewardContentModel))]
    public class LoginBonusDailyRewardContent :
        CommonView,
        IComposite,
        IAssetConsumer,
        IDataContextType
    {
        /// <summary>
        /// 報酬表示テンプレート
        /// </summary>
        [SerializeField]
        private ContentControl _rewardThumbnailContent = null;

        /// <summary>
        /// Receives one trigger per binding, named after the entry's GainType.
        /// </summary>
        [SerializeField]
        private Animator _stampAnimator = null;


        Type IDataContextType.DataContextType => typeof(LoginBonusDailyRewardContentModel);

        /// <summary>
        /// VMを取得する
        /// </summary>
        public LoginBonusDailyRewardContentModel ViewModel => (LoginBonusDailyRewardContentModel)DataContext;

        /// <summary>
        /// 開始時処理
        /// </summary>
        private void OnStart()
        {
            // A null context is ignored; a new one resets both the stamp and the thumbnail.
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel is null)
                {
                    return;
                }

                SetBindingThis(ViewModel);
                SetRewardPlan(ViewModel?.RewardPlan);
            });

            // A later GainType change does not fire the stamp trigger again; only RewardPlan
            // changes redraw.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(LoginBonusDailyRewardContentModel.RewardPlan):
                        SetRewardPlan(ViewModel?.RewardPlan);
                        break;
                    case nameof(LoginBonusDailyRewardContentModel.GainType):
                        // 何もしない
                        break;
                }
            });

            // Binds a view model that was already assigned when Start runs.
            if (ViewModel is object)
            {
                SetBindingThis(ViewModel);
                SetRewardPlan(ViewModel?.RewardPlan);
            }
        }

        protected override void StartInternal()
        {
            OnStart();
        }

        /// <summary>
        /// VMに合わせた描画をする
        /// </summary>
        private void SetBindingThis(LoginBonusDailyRewardContentModel value)
        {
            // The trigger name is the enum member's name, so Scheduled fires a trigger named
            // "Scheduled".
            _stampAnimator.SetTrigger(value.GainType.ToString());
        }

        /// <summary>
        /// 報酬データを設定する
        /// </summary>
        private void SetRewardPlan(RewardPlan value)
        {
            // The thumbnail content renders whatever RewardPlan it is given, including null.
            _rewardThumbnailContent.DataContext = value;
        }
    }
}
