/*
 * A single ability row on the enhancer-combine page that shows the ability's name, its current
 * value and its value after combining, with a right arrow and an up/down arrow that show the
 * direction of the change. On start it subscribes to data-context changes and source property
 * changes, then applies any model that is already set, because the context can be assigned before
 * start runs. SetBindingThis fills the texts and the striped background, then hands off to
 * SetDifferenceGain, which sets the colours, the arrow visibility and the arrow rotation.
 * DifferenceGain is the only property change that repaints the row after binding.
 */
using WelneLio;
using WelneLio.UI;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.SmithyCombineEnhancer
{
    [DataContextType(typeof(SmithyCombineEnhancerAbilityContentModel))]
    public class SmithyCombineEnhancerAbilityContent : CommonView, IDataContextType
    {
        #region Views

        [SerializeField]
        private Text _nameText;

        [SerializeField]
        private Text _currentValueText;

        [SerializeField]
        private Text _resultValueText;

        [SerializeField]
        private Image _rightArrowImage;

        [SerializeField]
        private Image _updownArrowImage;

        [SerializeField]
        private Image _backgroundImage;

        #endregion

        #region IDataContextType Members

        Type IDataContextType.DataContextType
        {
            get { return typeof(SmithyCombineEnhancerAbilityContentModel); }
        }

        #endregion

        /// <summary>
        /// A direct cast: a null DataContext gives null, while a non-null context of another type
        /// throws InvalidCastException.
        /// </summary>
        public SmithyCombineEnhancerAbilityContentModel ViewModel
        {
            get
            {
                return (SmithyCombineEnhancerAbilityContentModel)DataContext;
            }
        }

        /// <summary>
        /// The subscriptions come first and the existing model is applied afterwards, so the row is
        /// filled whether the context arrives before or after start.
        /// </summary>
        private void OnStart()
        {
            DataContextChanged.Subscribe(
                dc =>
                {
                    // When the context is cleared to null, the row keeps showing whatever it last
                    // displayed.
                    if (ViewModel == null)
                    {
                        return;
                    }

                    SetBindingThis(ViewModel);
                    SetDifferenceGain(ViewModel?.DifferenceGain);
                });

            // Only a DifferenceGain change repaints the row. A change to any other listed name,
            // such as Name or FormattedValue, leaves the row as it is until the next data-context
            // change.
            SourcePropertyChangedEvent.Subscribe(
                value =>
                {
                    switch (value.EventArgs.PropertyName)
                    {
                        case "CombinedItemFormattedValue":
                            break;
                        case "DifferenceGain":
                            SetDifferenceGain(ViewModel?.DifferenceGain);
                            break;
                        case "Name":
                            break;
                        case "RawValue":
                            break;
                        case "FormattedValue":
                            break;
                        case "Code":
                            break;
                        case "IconVariation":
                            break;
                        case "IsNegative":
                            break;
                        case "EvenIndexColor":
                            break;
                        case "Index":
                            break;
                    }
                });
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetDifferenceGain(ViewModel?.DifferenceGain);
            }
        }

        /// <summary>
        /// The base start runs first, then the subscriptions and the initial binding.
        /// </summary>
        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
        }

        /// <summary>
        /// The background alpha alternates with Index: Index 4 gives 0.5 (a visible stripe), and
        /// Index 5 gives 0.0 (transparent). The texts are copied once from the model, then the gain
        /// styling is applied.
        /// </summary>
        private void SetBindingThis(SmithyCombineEnhancerAbilityContentModel value)
        {
            var color = _backgroundImage.color;
            color.a = (value.Index % 2 == 0) ? 0.5f : 0.0f;
            _backgroundImage.color = color;
            _nameText.text = value.Name;
            _currentValueText.text = value.FormattedValue;
            _resultValueText.text = value.CombinedItemFormattedValue;
            SetDifferenceGain(value.DifferenceGain);
        }

        /// <summary>
        /// A null gain hides both arrows and sets the result text to black. A non-null gain shows
        /// both arrows and styles the row by sign: for example, +3 turns it green with the arrow at
        /// 90 degrees, and -3 turns it red with the arrow at 270 degrees.
        /// </summary>
        private void SetDifferenceGain(long? value)
        {
            if (value.HasValue)
            {
                _updownArrowImage.gameObject.SetActive(true);
                _rightArrowImage.gameObject.SetActive(true);

                if (value.HasValue && value.Value > 0)
                {
                    _resultValueText.color = ColorConstants.Green;
                    _updownArrowImage.color = ColorConstants.Green;
                    // Assigning eulerAngles sets an absolute rotation, so repeated calls replace
                    // the angle instead of adding to it.
                    _updownArrowImage.transform.eulerAngles = new Vector3(0.0f, 0.0f, 90.0f);
                }
                else if (value.HasValue && value.Value < 0)
                {
                    _resultValueText.color = ColorConstants.Red;
                    _updownArrowImage.color = ColorConstants.Red;
                    _updownArrowImage.transform.eulerAngles = new Vector3(0.0f, 0.0f, 270.0f);
                }
                else
                {
                    _resultValueText.color = ColorConstants.Black;
                    // For a zero gain the up/down arrow stays active but is made fully
                    // transparent, and its last rotation is left in place. Only the right arrow
                    // stays visible.
                    _updownArrowImage.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
                }
            }
            else
            {
                _updownArrowImage.gameObject.SetActive(false);
                _rightArrowImage.gameObject.SetActive(false);
                _resultValueText.color = ColorConstants.Black;
            }
        }
    }
}
