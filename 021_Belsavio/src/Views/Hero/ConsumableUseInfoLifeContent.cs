/*
 * Unity view for a hero's life (stamina): a slider for how full it is, a fraction text, and a
 * label saying either that it is fully recovered or how long until it is. At start it subscribes
 * to data-context changes and to the model's three property notifications, draws all three values
 * if a model is present, then requests the life icon. Each notification name maps to exactly one
 * setter, so only the changed part is redrawn.
 */
namespace Belsavio.Views.Hero
{
    using Belsavio.DataModels;
    using Belsavio.Pages.Consumable;
    using Belsavio.ResourceModel;
    using WelneLio;
    using WelneLio.UI.Controls;
    using System;
    using UnityEngine.UI;

    /// <summary>
    /// The attribute and the explicit DataContextType property name the same model type, which
    /// ViewModel casts DataContext to.
    /// </summary>
    [DataContextType(typeof(ConsumableUseInfoLifeContentModel))]
    public class ConsumableUseInfoLifeContent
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

        // スタミナスライダ
        [UnityEngine.SerializeField]
        private UnityEngine.UI.Slider _lifeSlider;

        // スタミナテキスト
        [UnityEngine.SerializeField]
        private UnityEngine.UI.Text _lifeSliderText;

public ConsumableUseInfoLifeContent()
        {
        }
        Type IDataContextType.DataContextType
        {
            get
            {
                return typeof(ConsumableUseInfoLifeContentModel);
            }
        }

public ConsumableUseInfoLifeContentModel ViewModel
        {
            get
            {
                return (ConsumableUseInfoLifeContentModel)DataContext;
            }
        }

/// <summary>
/// A new data context redraws all three parts; a property notification redraws just the matching
/// one.
/// </summary>
private void OnStart()
        {
            DataContextChanged.Subscribe((dc) =>
            {
                // A cleared data context leaves the last drawn state on screen.
                if (ViewModel == null)
                {
                    return;
                }
                SetLifeDegree(ViewModel == null ? 0 : ViewModel.LifeDegree);
                SetLifeDegreeText(ViewModel == null ? null : ViewModel.LifeDegreeText);
                SetRecoveryTime(ViewModel == null ? default(TimeSpan) : ViewModel.RecoveryTime);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    // These names must match the strings the model raises for its properties; a
                    // mismatch means that part never updates.
                    case "LifeDegree":
                        SetLifeDegree(ViewModel == null ? 0 : ViewModel.LifeDegree);
                        break;
                    case "LifeDegreeText":
                        SetLifeDegreeText(ViewModel == null ? null : ViewModel.LifeDegreeText);
                        break;
                    case "RecoveryTime":
                        SetRecoveryTime(ViewModel == null ? default(TimeSpan) : ViewModel.RecoveryTime);
                        break;
                }
            });

            // Draws right away for a model set before start, since the subscriptions only see
            // later events.
            if (ViewModel != null)
            {
                SetLifeDegree(ViewModel == null ? 0 : ViewModel.LifeDegree);
                SetLifeDegreeText(ViewModel == null ? null : ViewModel.LifeDegreeText);
                SetRecoveryTime(ViewModel == null ? default(TimeSpan) : ViewModel.RecoveryTime);
            }
        }
        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
            // The icon request is started and its result is not awaited.
            _iconImage.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.Life);
        }
/// <summary>
/// The label shows recovery status, not a level. A zero TimeSpan selects the
/// already-fully-recovered text built from the life label; any other value, for example ten
/// minutes, selects the until-full text with both the label and the formatted time.
/// </summary>
private void SetRecoveryTime(TimeSpan value)
        {
            // Only an exact zero counts as fully recovered.
            if (value.Ticks == 0)
            {
                this._labelText.text = string.Format(
                    I2.Loc.ScriptLocalization.TermDefinition_ConsumableUseInfoLifeContent.IsAlreadyFullyRecoveredFormat,
                    ParameterCode.Life.Format());
            }
            else
            {
                this._labelText.text = string.Format(
                    I2.Loc.ScriptLocalization.TermDefinition_ConsumableUseInfoLifeContent.UntilFullRecoveryFormat,
                    ParameterCode.Life.Format(),
                    value.Format());
            }
        }
/// <summary>
/// The model supplies Current divided by Capacity, for example 30 of 120 gives 0.25.
/// </summary>
private void SetLifeDegree(float value)
        {
            _lifeSlider.value = value;
        }
/// <summary>
/// Shows the model's ready-formatted fraction text unchanged.
/// </summary>
private void SetLifeDegreeText(string value)
        {
            _lifeSliderText.text = value;
        }
    }
}
