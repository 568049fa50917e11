/*
 * Unity view that shows a hero's friendship-point level and progress bar from a
 * ConsumableUseInfoFriendshipPointContentModel. At start it subscribes to data-context changes and
 * to FriendshipPointLevelParameter notifications, draws the current value if a model already
 * exists, then starts loading the friendship-point icon. Every draw passes through
 * SetFriendshipPointLevelParameter, which writes the localized level label and lets the parameter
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
    /// The attribute and the explicit DataContextType property must name the same model type, since
    /// ViewModel casts DataContext to it.
    /// </summary>
    [DataContextType(typeof(ConsumableUseInfoFriendshipPointContentModel))]
    public class ConsumableUseInfoFriendshipPointContent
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

        // 絆ポイントのスライダ
        [UnityEngine.SerializeField]
        private UnityEngine.UI.Slider _friendshipSlider;

        // 絆ポイントスライダのテキスト
        [UnityEngine.SerializeField]
        private UnityEngine.UI.Text _friendshipSliderText;

public ConsumableUseInfoFriendshipPointContent()
        {
        }
        Type IDataContextType.DataContextType
        {
            get
            {
                return typeof(ConsumableUseInfoFriendshipPointContentModel);
            }
        }

public ConsumableUseInfoFriendshipPointContentModel ViewModel
        {
            get
            {
                return (ConsumableUseInfoFriendshipPointContentModel)DataContext;
            }
        }

/// <summary>
/// Three routes lead to a draw: a new data context, a FriendshipPointLevelParameter notification,
/// or a model already present when the view starts.
/// </summary>
private void OnStart()
        {
            DataContextChanged.Subscribe((dc) =>
            {
                // When the data context is cleared, the previous label and slider stay as they
                // were.
                if (ViewModel == null)
                {
                    return;
                }
                SetFriendshipPointLevelParameter(
                    ViewModel == null
                        ? null
                        : ViewModel.FriendshipPointLevelParameter);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    // Must equal the name the model raises for FriendshipPointLevelParameter; a
                    // mismatch silently stops updates.
                    case "FriendshipPointLevelParameter":
                        SetFriendshipPointLevelParameter(
                            ViewModel == null
                            ? null
                            : ViewModel.FriendshipPointLevelParameter);
                        break;
                }
            });

            // Covers a model assigned before start, since the subscriptions above only react to
            // later events.
            if (ViewModel != null)
            {
                SetFriendshipPointLevelParameter(
                    ViewModel == null
                        ? null
                        : ViewModel.FriendshipPointLevelParameter);
            }
        }
        protected override void StartInternal()
        {
            base.StartInternal();
            // Subscriptions come first, so the label and slider are drawn without waiting for the
            // icon.
            OnStart();
            // The icon load runs in the background and is not awaited.
            _iconImage.SetParameterCodeIconAsync(
                    this.GetAssetManager(),
                    ParameterCode.FriendshipPoint)
                .FireAndForget();
        }
/// <summary>
/// The value must be non-null, because value.Level is read directly; the same level format term as
/// the experience view is used.
/// </summary>
private void SetFriendshipPointLevelParameter(ILevelParameter value)
        {
            _labelText.text = string.Format(
                I2.Loc.ScriptLocalization.TermDefinition_Common.LevelFormat,
                value.Level);
            value.SetLevelParameter(_friendshipSlider, _friendshipSliderText);
        }
    }
}
