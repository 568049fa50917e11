/*
 * Unity view that shows a hero's level and experience bar from a ConsumableUseInfoExpContentModel.
 * At start it subscribes to data-context changes and to the model's LevelParameter notifications,
 * draws the current value if a model is already set, then starts loading the experience icon. Each
 * draw goes through SetLevelParameter, which writes the localized level label and lets the
 * parameter fill the slider and its text.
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
    /// The attribute and the explicit DataContextType property name the same model type; ViewModel
    /// casts DataContext to it.
    /// </summary>
    [DataContextType(typeof(ConsumableUseInfoExpContentModel))]
    public class ConsumableUseInfoExpContent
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

        // 経験値のスライダ
        [UnityEngine.SerializeField]
        private UnityEngine.UI.Slider _expSlider;

        // 経験値スライダのテキスト
        [UnityEngine.SerializeField]
        private UnityEngine.UI.Text _expSliderText;

public ConsumableUseInfoExpContent()
        {
        }
        Type IDataContextType.DataContextType
        {
            get
            {
                return typeof(ConsumableUseInfoExpContentModel);
            }
        }

public ConsumableUseInfoExpContentModel ViewModel
        {
            get
            {
                return (ConsumableUseInfoExpContentModel)DataContext;
            }
        }

/// <summary>
/// Three routes lead to a draw: a new data context, a LevelParameter notification from the model,
/// or a model already present when the view starts.
/// </summary>
private void OnStart()
        {
            DataContextChanged.Subscribe((dc) =>
            {
                // A cleared data context leaves the last drawn values on screen instead of drawing
                // from a null model.
                if (ViewModel == null)
                {
                    return;
                }
                SetLevelParameter(ViewModel == null ? null : ViewModel.LevelParameter);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    // Must match the name the model raises for LevelParameter; if either string
                    // changes alone, updates stop reaching the view.
                    case "LevelParameter":
                        SetLevelParameter(ViewModel == null ? null : ViewModel.LevelParameter);
                        break;
                }
            });

            if (ViewModel != null)
            {
                SetLevelParameter(ViewModel == null ? null : ViewModel.LevelParameter);
            }
        }
        protected override void StartInternal()
        {
            base.StartInternal();
            // Subscriptions are set up before the icon request, so the text is drawn even while
            // the icon is still loading.
            OnStart();
            // The icon task is started and not awaited, so StartInternal returns at once.
            _iconImage.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.Exp)
                .FireAndForget();
        }
/// <summary>
/// Expects a non-null value, because value.Level is read without a check.
/// </summary>
private void SetLevelParameter(ILevelParameter value)
        {
            _labelText.text = string.Format(
                I2.Loc.ScriptLocalization.TermDefinition_Common.LevelFormat,
                value.Level);
            value.SetLevelParameter(_expSlider, _expSliderText);
        }
    }
}
