/*
 * Renders one row of the "open all gifts" result: the reward's display name and its quantity with
 * separators, on a background whose transparency alternates by row index. The row is redrawn on
 * every DataContextChanged and once at start if a model is already set. The content model holds
 * the RewardPlan and a settable Index.
 */
using System;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Alliance
{
    [DataContextType(typeof(AllianceGiftAllOpenResultRewardContentModel))]
    public class AllianceGiftAllOpenResultRewardContent : CommonView, IComposite, IDataContextType, IAssetConsumer
    {
        [SerializeField]
        private Text _labelText;

        [SerializeField]
        private Text _valueText;
        
        [SerializeField]
        private Image _backgroundImage;

        System.Type IDataContextType.DataContextType => typeof(AllianceGiftAllOpenResultRewardContentModel);

        public AllianceGiftAllOpenResultRewardContentModel ViewModel => (AllianceGiftAllOpenResultRewardContentModel) this.DataContext;

        private void OnStart()
        {
            // The row subscribes first and then applies any model that is already present. That
            // way a data context assigned before Start is still shown, and later changes are
            // caught.
            this.DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) return;

                SetRewardPlan(this.ViewModel?.RewardPlan);
                SetIndex(this.ViewModel?.Index ?? 0);
            });
            if (ViewModel != null)
            {
                SetRewardPlan(this.ViewModel?.RewardPlan);
                SetIndex(this.ViewModel?.Index ?? 0);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            this.OnStart();
        }

        private void SetRewardPlan(RewardPlan value)
        {
            // SetRewardPlan does not check for null. It is only reached after ViewModel has been
            // checked, but a model built with a null RewardPlan would still reach this line.
            _labelText.text = value.GetDisplayName();
            _valueText.text = value.Quantity.ToSeparateString();
        }

        private void SetIndex(int value)
        {
            var currentColor = _backgroundImage.color;
            // Only alpha changes, and the image keeps its RGB. Even indexes such as 0 or 2 get
            // 0.5, and odd ones such as 1 get 0, which produces striped rows.
            currentColor.a = value % 2 == 0 ? 0.5f : 0.0f;
            _backgroundImage.color = currentColor;
        }
    }

    public class AllianceGiftAllOpenResultRewardContentModel : IIndexedContentModel
    {
        public RewardPlan RewardPlan { get; private set; }

        public int Index { get; set; }

        public AllianceGiftAllOpenResultRewardContentModel(RewardPlan rewardPlan)
        {
            this.RewardPlan = rewardPlan;
        }
    }
}
