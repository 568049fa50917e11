/*
 * Shows how a resource amount changes when several of a consumable are used. It displays the
 * amount now, the amount after use, the resource's icon, and a warning when the result falls short
 * of a required amount. Startup subscribes to context changes and property-changed events and
 * sends each value to a setter. The setters for the added and required amounts both call
 * UpdateResourceWarning, which reads both values from the model, so the warning matches the latest
 * pair.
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
    [DataContextType(typeof(ConsumableUseMultipleResourceContentModel))]
    public class ConsumableUseMultipleResourceContent : CommonView, IComposite, IDataContextType, IAssetConsumer
    {
        /// <summary>
        /// Icon, caption and value text of one side of the comparison, wired together in the
        /// Inspector.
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
        [SerializeField]
        private ParameterProperty _preParameter;
        [SerializeField]
        private ParameterProperty _postParameter;
        /// <summary>
        /// Shown while the after-use amount is below the required amount.
        /// </summary>
        [SerializeField]
        private Image _checkIconImage;
        #pragma warning restore 0649

        Type IDataContextType.DataContextType => typeof(ConsumableUseMultipleResourceContentModel);

        public ConsumableUseMultipleResourceContentModel ViewModel => DataContext as ConsumableUseMultipleResourceContentModel;

        #region View

        private void OnStart()
        {
            // A null or mismatched context is skipped. Otherwise all four values are reapplied,
            // and the warning is evaluated twice along the way.
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }
                SetQuantity(ViewModel?.Quantity ?? default);
                SetAddedQuantity(ViewModel?.AddedQuantity ?? default);
                SetRequiredQuantity(ViewModel?.RequiredQuantity ?? default);
                SetParameterCode(ViewModel?.ParameterCode ?? default);
                return;
            });

            // Only Quantity, AddedQuantity, RequiredQuantity and ParameterCode change the display;
            // the other names are ignored.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "Quantity":
                        SetQuantity(ViewModel?.Quantity ?? default);
                        break;
                    case "AddedQuantity":
                        SetAddedQuantity(ViewModel?.AddedQuantity ?? default);
                        break;
                    case "RequiredQuantity":
                        SetRequiredQuantity(ViewModel?.RequiredQuantity ?? default);
                        break;
                    case "Count":
                        break;
                    case "ParameterCode":
                        SetParameterCode(ViewModel?.ParameterCode ?? default);
                        break;
                    case "CurrentRepository":
                        break;
                    case "Consumable":
                        break;
                    default:
                        break;
                }
            });

            // Applies a model that is already present at startup.
            if (ViewModel != null)
            {
                SetQuantity(ViewModel?.Quantity ?? default);
                SetAddedQuantity(ViewModel?.AddedQuantity ?? default);
                SetRequiredQuantity(ViewModel?.RequiredQuantity ?? default);
                SetParameterCode(ViewModel?.ParameterCode ?? default);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            OnStart();

            // Only the captions are fixed here; the icons follow the model's ParameterCode.
            _preParameter.Label.text = ScriptLocalization.TermDefinition_Common.BeforeUse;
            _postParameter.Label.text = ScriptLocalization.TermDefinition_Common.AfterUse;
        }

        /// <summary>
        /// The value is not used; the warning is recomputed from the model's fields.
        /// </summary>
        private void SetRequiredQuantity(long? value)
        {
            UpdateResourceWarning();
        }

        /// <summary>
        /// Both sides load the same icon asynchronously through the asset manager.
        /// </summary>
        private void SetParameterCode(ParameterCode value)
        {
            _preParameter.Icon.SetParameterCodeIconAsync(this.GetAssetManager(), value);
            _postParameter.Icon.SetParameterCodeIconAsync(this.GetAssetManager(), value);
        }

        private void SetQuantity(long value)
        {
            // Amounts are shown with digit grouping from ToSeparateString.
            _preParameter.Value.text = value.ToSeparateString();
        }
        private void SetAddedQuantity(long value)
        {
            _postParameter.Value.text = value.ToSeparateString();
            UpdateResourceWarning();
        }

        private void UpdateResourceWarning()
        {
            // True when no requirement is set or when the after amount meets it. For example,
            // required 1000 and added 800 give false, which shows the check icon and a red value.
            bool hasRequiredQuantity = !(ViewModel.RequiredQuantity.HasValue && ViewModel.AddedQuantity < ViewModel.RequiredQuantity.Value);
            _checkIconImage.gameObject.SetActive(!hasRequiredQuantity);
            _postParameter.Value.color = hasRequiredQuantity ? ColorConstants.Black : ColorConstants.Red;
        }
        #endregion
    }
}
