/*
 * Shows how using several of a consumable changes a character's experience level. It displays the
 * level before and after use, two progress sliders, the points still needed, and a green value
 * with an up icon when the level rises. Startup subscribes to data-context changes and to the
 * model's property-changed events, and both paths push model values into small setters that each
 * write one widget. The two level setters share SetIsLeveledUp and read both levels from the
 * model, so the highlight always matches the latest pair, whichever level changed.
 */
using I2.Loc;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio
{
    [DataContextType(typeof(ConsumableUseMultipleExpContentModel))]
    public class ConsumableUseMultipleExpContent : CommonView, IComposite, IDataContextType, IAssetConsumer
    {
        /// <summary>
        /// Groups the icon, caption and value text of one side of the comparison, so each side is
        /// wired in the Inspector as one unit.
        /// </summary>
        [Serializable]
        private struct ParameterProperty
        {
            [SerializeField]
            private Image _iconImage;
            [SerializeField]
            private Text _labelText;
            [SerializeField]
            private Text _valueText;
            public Image Icon
            {
                get => _iconImage;
                set => _iconImage = value;
            }
            public Text Label
            {
                get => _labelText;
                set => _labelText = value;
            }
            public Text Value
            {
                get => _valueText;
                set => _valueText = value;
            }
        }
        #pragma warning disable 0649
        /// <summary>
        /// Before-use side: its value text gets the current level, and its label gets the localized
        /// before-use caption.
        /// </summary>
        [SerializeField]
        private ParameterProperty _preParameter;
        /// <summary>
        /// After-use side: its value text gets the level after use and changes colour on a
        /// level-up.
        /// </summary>
        [SerializeField]
        private ParameterProperty _postParameter;
        /// <summary>
        /// Active only while the before and after levels differ.
        /// </summary>
        [SerializeField]
        private Image _upIconImage;
        [SerializeField]
        private Slider _preProgressSlider;
        [SerializeField]
        private Slider _postProgressSlider;
        [SerializeField]
        private Text _progressText;
        #pragma warning restore 0649

        Type IDataContextType.DataContextType => typeof(ConsumableUseMultipleExpContentModel);

        /// <summary>
        /// Null when no context is set or when the context holds another type.
        /// </summary>
        public ConsumableUseMultipleExpContentModel ViewModel => DataContext as ConsumableUseMultipleExpContentModel;

        #region View

        private void OnStart()
        {
            // On each context change, every displayed value is refreshed from the new model. A
            // null or mismatched context is skipped, and the widgets keep their previous contents.
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }
                SetCurrentLevel(ViewModel?.CurrentLevel ?? default);
                SetAfterLevel(ViewModel?.AfterLevel ?? default);
                SetPreProgress(ViewModel?.PreProgress ?? default);
                SetPostProgress(ViewModel?.PostProgress ?? default);
                SetRequiredPoint(ViewModel?.RequiredPoint ?? default);
                return;
            });

            // Only the five displayed properties trigger a refresh. Changes named Valiant, Count
            // or Consumable, and any other name, are ignored here.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "CurrentLevel":
                        SetCurrentLevel(ViewModel?.CurrentLevel ?? default);
                        break;
                    case "AfterLevel":
                        SetAfterLevel(ViewModel?.AfterLevel ?? default);
                        break;
                    case "PreProgress":
                        SetPreProgress(ViewModel?.PreProgress ?? default);
                        break;
                    case "PostProgress":
                        SetPostProgress(ViewModel?.PostProgress ?? default);
                        break;
                    case "RequiredPoint":
                        SetRequiredPoint(ViewModel?.RequiredPoint ?? default);
                        break;
                    case "Valiant":
                        break;
                    case "Count":
                        break;
                    case "Consumable":
                        break;
                    default:
                        break;
                }
            });

            // Applies a model that is already attached when startup runs, so the view shows it
            // without waiting for another context change.
            if (ViewModel != null)
            {
                SetCurrentLevel(ViewModel?.CurrentLevel ?? default);
                SetAfterLevel(ViewModel?.AfterLevel ?? default);
                SetPreProgress(ViewModel?.PreProgress ?? default);
                SetPostProgress(ViewModel?.PostProgress ?? default);
                SetRequiredPoint(ViewModel?.RequiredPoint ?? default);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            OnStart();

            // The captions and the experience icon are the same for any model, so they are set
            // once here rather than in the refresh paths.
            _preParameter.Label.text = ScriptLocalization.TermDefinition_Common.BeforeUse;
            _postParameter.Label.text = ScriptLocalization.TermDefinition_Common.AfterUse;

            // Icons load asynchronously through the asset manager and may appear after the texts.
            _preParameter.Icon.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.Exp);
            _postParameter.Icon.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.Exp);
        }
        private void SetCurrentLevel(int value)
        {
            _preParameter.Value.text = string.Format(ScriptLocalization.TermDefinition_Common.LevelFormat, value);
            // Compares the model's two levels rather than using value. For example, current 5 and
            // after 7 turn the after text green and show the up icon.
            SetIsLeveledUp(ViewModel.CurrentLevel != ViewModel.AfterLevel);
        }

        private void SetAfterLevel(int value)
        {
            _postParameter.Value.text = string.Format(ScriptLocalization.TermDefinition_Common.LevelFormat, value);
            SetIsLeveledUp(ViewModel.CurrentLevel != ViewModel.AfterLevel);
        }

        private void SetPreProgress(float value)
        {
            _preProgressSlider.value = value;
        }

        private void SetPostProgress(float value)
        {
            _postProgressSlider.value = value;
        }

        /// <summary>
        /// RequiredPoint is digit-grouped by ToSeparateString and then inserted into the localized
        /// MoreFormat text.
        /// </summary>
        private void SetRequiredPoint(double value)
        {
            _progressText.text = string.Format(ScriptLocalization.TermDefinition_Common.MoreFormat, value.ToSeparateString());
        }

        private void SetIsLeveledUp(bool value)
        {
            _postParameter.Value.color = value ? ColorConstants.Green : ColorConstants.Black;
            _upIconImage.gameObject.SetActive(value);
        }
        #endregion
    }
}
