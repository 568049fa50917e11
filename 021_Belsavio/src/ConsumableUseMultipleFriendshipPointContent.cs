/*
 * Shows how using several of a consumable changes a character's friendship-point level. It
 * displays the before and after levels, two progress sliders, the points still needed and a
 * level-up highlight. Startup subscribes to data-context changes and to the model's
 * property-changed events, and routes each value to a setter that updates one widget. For a new or
 * already attached model, SetBindingThis first clears the highlight; the two level setters then
 * recompute it from both levels read off the model.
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
    [DataContextType(typeof(ConsumableUseMultipleFriendshipPointContentModel))]
    public class ConsumableUseMultipleFriendshipPointContent : CommonView, IComposite, IDataContextType, IAssetConsumer
    {
        /// <summary>
        /// Icon, caption and value text for one side of the before/after comparison, assigned
        /// together in the Inspector.
        /// </summary>
        [Serializable]
        private struct LevelProperty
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
        /// Before-use side, showing the current friendship level.
        /// </summary>
        [SerializeField]
        private LevelProperty _preParameter;
        /// <summary>
        /// After-use side, whose value colour marks a level rise.
        /// </summary>
        [SerializeField]
        private LevelProperty _postParameter;
        /// <summary>
        /// Shown only while the two levels differ.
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

        Type IDataContextType.DataContextType => typeof(ConsumableUseMultipleFriendshipPointContentModel);

        /// <summary>
        /// Null when no context is set or when the context holds another model type.
        /// </summary>
        public ConsumableUseMultipleFriendshipPointContentModel ViewModel => DataContext as ConsumableUseMultipleFriendshipPointContentModel;

        #region View

        private void OnStart()
        {
            // A null or mismatched context is ignored, leaving the previous values on screen.
            // Otherwise the highlight is reset and all five values are rewritten.
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }
                SetBindingThis(ViewModel);
                SetCurrentLevel(ViewModel?.CurrentLevel ?? default);
                SetAfterLevel(ViewModel?.AfterLevel ?? default);
                SetPreProgress(ViewModel?.PreProgress ?? default);
                SetPostProgress(ViewModel?.PostProgress ?? default);
                SetRequiredPoint(ViewModel?.RequiredPoint ?? default);
                return;
            });

            // Refreshes only the property that changed. Valiant, Count, Consumable and unknown
            // names cause no update in this view.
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

            // Covers a model assigned before startup, applying it in the same order as a context
            // change does.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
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

            // The captions and the friendship-point icon do not depend on the model, so they are
            // set once.
            _preParameter.Label.text = ScriptLocalization.TermDefinition_Common.BeforeUse;
            _postParameter.Label.text = ScriptLocalization.TermDefinition_Common.AfterUse;

            _preParameter.Icon.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.FriendshipPoint);
            _postParameter.Icon.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.FriendshipPoint);
        }

        /// <summary>
        /// Ignores its argument and only hides the level-up marks. SetCurrentLevel and
        /// SetAfterLevel show them again when the levels differ.
        /// </summary>
        private void SetBindingThis(ConsumableUseMultipleFriendshipPointContentModel value)
        {
            SetIsLeveledUp(false);
        }

        private void SetCurrentLevel(int value)
        {
            _preParameter.Value.text = string.Format(ScriptLocalization.TermDefinition_Common.LevelFormat, value);
            SetIsLeveledUp(ViewModel.CurrentLevel != ViewModel.AfterLevel);
        }

        private void SetAfterLevel(int value)
        {
            _postParameter.Value.text = string.Format(ScriptLocalization.TermDefinition_Common.LevelFormat, value);
            // Example: levels 3 and 3 keep the after text black and the up icon hidden, while 3
            // and 4 turn it green and show the icon.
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

        private void SetRequiredPoint(double value)
        {
            // Digit-grouped via ToSeparateString, then placed into the localized MoreFormat text.
            _progressText.text = string.Format(ScriptLocalization.TermDefinition_Common.MoreFormat, value.ToSeparateString());
        }

        private void SetIsLeveledUp(bool value)
        {
            // Green with the up icon for a rise, black with the icon hidden otherwise.
            _postParameter.Value.color = value ? ColorConstants.Green : ColorConstants.Black;
            _upIconImage.gameObject.SetActive(value);
        }
        #endregion
    }
}
