/*
 * Unity view that shows the player's VIP rank and progress from a
 * ConsumableUseInfoVipPointContentModel. At start it subscribes to data-context changes and to
 * VipRankParameter notifications, draws the current value if a model already exists, then starts
 * loading the VIP point icon. SetVipRankParameter writes the rank label and lets the parameter
 * fill the slider and its text.
 */
namespace Belsavio.Views.Hero
{
    using GeneratedCommon.Tasks;
    using Belsavio.DataModels;
    using Belsavio.Pages.Consumable;
    using Belsavio.ResourceModel;
    using WelneLio;
    using WelneLio.UI.Controls;
    using System;
    using UnityEngine.UI;

    /// <summary>
    /// The attribute and the explicit DataContextType property name the same model type, and
    /// ViewModel casts DataContext to it.
    /// </summary>
    [DataContextType(typeof(ConsumableUseInfoVipPointContentModel))]
    public class ConsumableUseInfoVipPointContent
        : CommonView,
            IComposite,
            IDataContextType,
            IAssetConsumer
    {
        // コンテンツのアイコン画像
        [UnityEngine.SerializeField]
        private UnityEngine.UI.Image _iconImage;

        // コンテンツの表示テキスト
        [UnityEngine.SerializeField]
        private UnityEngine.UI.Text _labelText;

        // VIPポイントスライダ
        [UnityEngine.SerializeField]
        private UnityEngine.UI.Slider _slider;

        // VIPポイントスライダテキスト
        [UnityEngine.SerializeField]
        private UnityEngine.UI.Text _sliderText;

public ConsumableUseInfoVipPointContent()
        {
        }
        Type IDataContextType.DataContextType
        {
            get
            {
                return typeof(ConsumableUseInfoVipPointContentModel);
            }
        }

public ConsumableUseInfoVipPointContentModel ViewModel
        {
            get
            {
                return (ConsumableUseInfoVipPointContentModel)DataContext;
            }
        }

/// <summary>
/// Three routes lead to a draw: a new data context, a VipRankParameter notification, or a model
/// already present at start.
/// </summary>
private void OnStart()
        {
            DataContextChanged.Subscribe((dc) =>
            {
                // A cleared data context keeps the last drawn rank on screen.
                if (ViewModel == null)
                {
                    return;
                }
                SetVipRankParameter(ViewModel == null ? null : ViewModel.VipRankParameter);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    // Must equal the name the model raises for VipRankParameter, or rank updates
                    // never reach the view.
                    case "VipRankParameter":
                        SetVipRankParameter(ViewModel == null ? null : ViewModel.VipRankParameter);
                        break;
                }
            });

            if (ViewModel != null)
            {
                SetVipRankParameter(ViewModel == null ? null : ViewModel.VipRankParameter);
            }
        }
        protected override void StartInternal()
        {
            base.StartInternal();
            // Subscriptions and the first draw happen before the icon request, so text does not
            // wait for the asset.
            OnStart();
            // The icon load is started and not awaited.
            _iconImage.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.VipPoint)
                .FireAndForget();
        }
/// <summary>
/// Needs a non-null value, because value.Level is read without a check; the label uses the
/// AllianceRankFormat term.
/// </summary>
private void SetVipRankParameter(ILevelParameter value)
        {
            this._labelText.text = string.Format(
                I2.Loc.ScriptLocalization.TermDefinition.AllianceRankFormat,
                value.Level);
            value.SetLevelParameter(_slider, _sliderText);
        }
    }
}
