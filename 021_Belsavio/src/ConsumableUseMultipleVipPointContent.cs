/*
 * Shows, for using several VIP-point consumables, the VIP level before and after use, two progress
 * sliders, the points still required, and an up icon with green text when the level would change.
 * StartInternal runs OnStart, which subscribes to context and property changes and draws the
 * current model, then sets the fixed before/after labels and starts loading the VIP-point icon
 * into both rows. Property-change events are routed by name to one setter each; the two level
 * setters also recompute the level-up highlight from both levels of the model.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using WelneLio;
using UniRx;
using WelneLio.UI.Controls;
using Belsavio.ResourceModel;
using GeneratedCommon.Tasks;
using I2.Loc;

namespace Belsavio
{
    [DataContextType(typeof(ConsumableUseMultipleVipPointContentModel))]
    public class ConsumableUseMultipleVipPointContent : CommonView, IComposite, IDataContextType, Belsavio.ResourceModel.IAssetConsumer
    {
        /// <summary>
        /// Groups the icon, label and value text of one before-or-after row; being serializable,
        /// its fields appear nested in the Inspector. Copies of the struct still refer to the same
        /// components, so writing through Label or Value changes the shown UI.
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

        [SerializeField]
        private ParameterProperty _preParameter = default;
        [SerializeField]
        private ParameterProperty _postParameter = default;
        [SerializeField]
        private Image _upIconImage = default;
        [SerializeField]
        private Slider _preProgressSlider = default;
        [SerializeField]
        private Slider _postProgressSlider = default;
        [SerializeField]
        private Text _progressText = default;

        #region IDataContextType
        Type IDataContextType.DataContextType => typeof(ConsumableUseMultipleVipPointContentModel);
        #endregion

        #region ViewModel
        /// <summary>
        /// Same hard cast as in the other views: null stays null, another context type throws on
        /// read.
        /// </summary>
        public ConsumableUseMultipleVipPointContentModel ViewModel => ((ConsumableUseMultipleVipPointContentModel)DataContext);
        #endregion

        private void OnStart()
        {
            // All five values are redrawn when a new context arrives.
            DataContextChanged
                .Subscribe((dc) =>
                {
                    if (ViewModel == null)
                    {
                        return;
                    }

                    SetCurrentLevel(ViewModel?.CurrentLevel ?? default(int));
                    SetAfterLevel(ViewModel?.AfterLevel ?? default(int));
                    SetPreProgress(ViewModel?.PreProgress ?? default(float));
                    SetPostProgress(ViewModel?.PostProgress ?? default(float));
                    SetRequiredPoint(ViewModel?.RequiredPoint ?? default(double));
                });
            SourcePropertyChangedEvent
                .Subscribe(value =>
                {
                    // Count and Consumable produce no drawing here; level, progress and
                    // required-point changes come as their own events.
                    switch (value.EventArgs.PropertyName)
                    {
                        case "CurrentLevel":
                            SetCurrentLevel(ViewModel?.CurrentLevel ?? default(int));
                            break;
                        case "AfterLevel":
                            SetAfterLevel(ViewModel?.AfterLevel ?? default(int));
                            break;
                        case "PreProgress":
                            SetPreProgress(ViewModel?.PreProgress ?? default(float));
                            break;
                        case "PostProgress":
                            SetPostProgress(ViewModel?.PostProgress ?? default(float));
                            break;
                        case "RequiredPoint":
                            SetRequiredPoint(ViewModel?.RequiredPoint ?? default(double));
                            break;
                        case "Count":
                            break;
                        case "Consumable":
                            break;
                    }
                });
            // Draws a model that was already set before these subscriptions were made.
            if (ViewModel != null)
            {
                SetCurrentLevel(ViewModel?.CurrentLevel ?? default(int));
                SetAfterLevel(ViewModel?.AfterLevel ?? default(int));
                SetPreProgress(ViewModel?.PreProgress ?? default(float));
                SetPostProgress(ViewModel?.PostProgress ?? default(float));
                SetRequiredPoint(ViewModel?.RequiredPoint ?? default(double));
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            OnStart();

            // Labels and icons do not depend on the model, so they are set once at Start.
            _preParameter.Label.text = ScriptLocalization.TermDefinition_Common.BeforeUse;
            _postParameter.Label.text = ScriptLocalization.TermDefinition_Common.AfterUse;

            // The icon loads are not awaited, so Start finishes before the images arrive.
            _preParameter.Icon.SetParameterCodeIconAsync(this.GetAssetManager(), DataModels.ParameterCode.VipPoint).FireAndForget();
            _postParameter.Icon.SetParameterCodeIconAsync(this.GetAssetManager(), DataModels.ParameterCode.VipPoint).FireAndForget();
        }

        private void SetCurrentLevel(int value)
        {
            _preParameter.Value.text = string.Format(ScriptLocalization.TermDefinition_Common.LevelFormat, value);
            // The flag reads both levels from the model rather than using value, so it reflects
            // the pair whichever changed last: current 3 and after 5 turns the after text green
            // and shows the up icon, while equal levels give black text and a hidden icon.
            SetIsLeveledUp(!(ViewModel.CurrentLevel == ViewModel.AfterLevel));
        }
        private void SetAfterLevel(int value)
        {
            _postParameter.Value.text = string.Format(ScriptLocalization.TermDefinition_Common.LevelFormat, value);
            SetIsLeveledUp(!(ViewModel.CurrentLevel == ViewModel.AfterLevel));
        }

        private void SetPreProgress(float value)
        {
            _preProgressSlider.value = value;
        }

        private void SetPostProgress(float value)
        {
            _postProgressSlider.value = value;
        }

        private void SetRequiredPoint(double value)
        {
            // The number is passed through ToSeparateString and placed into the localized
            // MoreFormat text.
            _progressText.text = string.Format(ScriptLocalization.TermDefinition_Common.MoreFormat, value.ToSeparateString());
        }

        private void SetIsLeveledUp(bool value)
        {
            _postParameter.Value.color = value ? ColorConstants.Green : ColorConstants.Black;
            _upIconImage.gameObject.SetActive(value);
        }
    }
}
