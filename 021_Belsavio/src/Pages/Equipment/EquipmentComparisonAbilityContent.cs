/*
 * Displays one row of an equipment comparison: an ability name, its formatted value, an arrow
 * showing whether the value rose or fell, and a striped background tint. Values come from the
 * bound model through three paths: a direct refresh at the end of OnStart, a full refresh when the
 * data context is replaced, and single-field refreshes on property change notifications. All three
 * paths call the same four setters, so the row looks the same however it was updated. The
 * subscriptions exist only after StartInternal runs OnStart.
 */
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;
using WelneLio;
using WelneLio.UI.Controls;
using System;
using System.Linq.Expressions;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Equipment
{
    [DataContextType(typeof(EquipmentComparisonAbilityContentModel))]
    public class EquipmentComparisonAbilityContent : CommonView, IDataContextType
    {
        [SerializeField]
        private Text _nameText;

        [SerializeField]
        private Text _valueText;

        [SerializeField]
        private Image _rightArrowImage;

        [SerializeField]
        private Image _updownArrowImage;

        [SerializeField]
        private Image _backgroundImage;
        #region IDataContext
        Type IDataContextType.DataContextType
        {
            get { return typeof(EquipmentComparisonAbilityContentModel); }
        }
        public EquipmentComparisonAbilityContentModel ViewModel
        {
            get { return (EquipmentComparisonAbilityContentModel)DataContext; }
        }
        #endregion
        /// <summary>
        /// Subscribes first and then applies the current model directly, so a model assigned before
        /// these subscriptions existed is still shown.
        /// </summary>
        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                // A cleared context leaves the row showing its previous values instead of blanking
                // them.
                if (ViewModel == null)
                {
                    return;
                }
                SetDifferenceGain(ViewModel?.DifferenceGain);
                SetName(ViewModel?.Name);
                SetFormattedValue(ViewModel?.FormattedValue);
                SetIndex(ViewModel?.Index ?? 0);
            });

            // Property names are matched as plain strings. Only the names followed by a setter
            // call refresh the view; RawValue, Code, IconVariation, IsNegative and EvenIndexColor
            // are received but change nothing here.
            SourcePropertyChangedEvent.Subscribe(value => {
                switch (value.EventArgs.PropertyName)
                {
                    case "DifferenceGain":
                        SetDifferenceGain(ViewModel?.DifferenceGain);
                        break;
                    case "Name":
                        SetName(ViewModel?.Name);
                        break;
                    case "RawValue":
                        break;
                    case "FormattedValue":
                        SetFormattedValue(ViewModel?.FormattedValue);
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
                        SetIndex(ViewModel?.Index ?? 0);
                        break;
                }
            });

            if (ViewModel != null)
            {
                SetDifferenceGain(ViewModel?.DifferenceGain);
                SetName(ViewModel?.Name);
                SetFormattedValue(ViewModel?.FormattedValue);
                SetIndex(ViewModel?.Index ?? 0);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
        }

        /// <summary>
        /// Only alpha is changed, so the prefab's RGB is kept. Index 0 gives alpha 0.5 and index 1
        /// gives alpha 0, which stripes even rows. A negative odd index such as -1 gives -1 % 2 =
        /// -1, so it also gets alpha 0.
        /// </summary>
        private void SetIndex(int value)
        {
            var color = _backgroundImage.color;
            color.a = (value % 2 == 0) ? 0.5f : 0f;
            _backgroundImage.color = color;
        }

        private void SetName(string value)
        {
            _nameText.text = value;
        }
        private void SetFormattedValue(string value)
        {
            _valueText.text = value;
        }

        /// <summary>
        /// A null gain means there is nothing to compare: both arrows are hidden, the value turns
        /// black, and the text's right edge sits 10 units in from its anchor. Any non-null gain
        /// shows the arrows and moves the edge to 26 units in, leaving room for them.
        /// </summary>
        private void SetDifferenceGain(long? value)
        {
            var offsetMax = _valueText.rectTransform.offsetMax;
            if (value != null)
            {
                _updownArrowImage.gameObject.SetActive(true);
                _rightArrowImage.gameObject.SetActive(true);

                // One arrow sprite serves both directions. A positive gain turns it 90 degrees
                // about Z and colours it green, and a negative gain turns it to 270 degrees and
                // colours it red.
                if (value != null && value > 0)
                {
                    _valueText.color = ColorConstants.Green;
                    _updownArrowImage.color = ColorConstants.Green;
                    _updownArrowImage.transform.eulerAngles = new Vector3(0f, 0f, 90f);
                }
                else if (value != null && value < 0)
                {
                    _valueText.color = ColorConstants.Red;
                    _updownArrowImage.color = ColorConstants.Red;
                    _updownArrowImage.transform.eulerAngles = new Vector3(0f, 0f, 270f);
                }
                else
                {
                    _valueText.color = ColorConstants.Black;
                    // A zero gain keeps both arrows active but makes the up/down arrow fully
                    // transparent, so the layout matches the non-zero case without showing a
                    // direction.
                    _updownArrowImage.color = new UnityEngine.Color(1, 1, 1, 0f);
                }
                offsetMax.x = -26f;
            }
            else
            {
                _updownArrowImage.gameObject.SetActive(false);
                _rightArrowImage.gameObject.SetActive(false);
                _valueText.color = ColorConstants.Black;
                offsetMax.x = -10f;
            }
            // offsetMax is a Vector2 struct copied out of the RectTransform, so the edited copy
            // must be written back for the change to take effect.
            _valueText.rectTransform.offsetMax = offsetMax;
        }
    }
}
