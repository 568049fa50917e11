/*
 * Shows the city's resources as thirteen rows. Wood, stone, ore, food and coin each get a
 * current-amount row and an hourly-gain row, food also gets an hourly-loss row, and the last two
 * rows show resource and coin protection. Unlike the sibling cards, this one receives data through
 * SetData. SetData checks the type, lets the base class take the source, then fills every row via
 * OnDataInitialized. OnInitialized sets the localized header and details label and forwards
 * details clicks to _Click with this view as the source.
 */
using Belsavio.DataModels;
using Belsavio.Platforms;
using WelneLio;
using WelneLio.UI.Controls;
using System;
using System.Threading;
using I2.Loc;
using WelneLio.ComponentModel;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.CitySummary
{
    [DataContextType(typeof(CitySummaryResourcesContentModel))]
    public class CitySummaryResourcesContent : CommonView, IDataContextType
    {
        #region IDataContextType
        Type IDataContextType.DataContextType => typeof(CitySummaryResourcesContentModel);
        #endregion IDataContextType

        public CitySummaryResourcesContentModel ViewModel => (CitySummaryResourcesContentModel)DataContext;

        #region View Fields
        [SerializeField]
        Text _headerText;

        /// <summary>
        /// Needs thirteen entries, indices 0 to 12, in the order OnDataInitialized writes them.
        /// </summary>
        [SerializeField]
        List<CitySummaryContent> _summaryList;

        [SerializeField]
        CommonButton _detailButton;
        #endregion View Fields

        #region Life-Cycle

        protected override void OnInitialized(CancellationToken ct)
        {
            _headerText.text = ScriptLocalization.TermDefinition_Common.Resource;
            _detailButton.Label = ScriptLocalization.TermDefinition.Detail;

            _detailButton.Click.Subscribe(_ =>
            {
                _Click.OnNext(new ViewEventPattern(this));
            });
        }

        /// <summary>
        /// A null hourly value is shown as 0 rather than skipped, so every one of the thirteen rows
        /// is written on each call.
        /// </summary>
        private void OnDataInitialized(CitySummaryResourcesContentModel data)
        {
            var wood = data.Wood.Code;
            SetSummary(0, wood, wood.ResourceType.FormatCurrent(), data.Wood.Value, false);
            SetSummary(1, wood, wood.ResourceType.FormatHourlyIncrement(), data.Wood.HourlyIncrement ?? 0, true,
                ParameterIcon.IconVariation.Plus);

            var stone = data.Stone.Code;
            SetSummary(2, stone, stone.ResourceType.FormatCurrent(), data.Stone.Value, false);
            SetSummary(3, stone, stone.ResourceType.FormatHourlyIncrement(), data.Stone.HourlyIncrement ?? 0, true,
                ParameterIcon.IconVariation.Plus);

            var ore = data.Ore.Code;
            SetSummary(4, ore, ore.ResourceType.FormatCurrent(), data.Ore.Value, false);
            SetSummary(5, ore, ore.ResourceType.FormatHourlyIncrement(), data.Ore.HourlyIncrement ?? 0, true,
                ParameterIcon.IconVariation.Plus);

            var food = data.Food.Code;
            var foodIncrement = data.Food.HourlyIncrement ?? 0;
            var foodDecrement = data.Food.HourlyDecrement ?? 0;
            SetSummary(6, food, food.ResourceType.FormatCurrent(), data.Food.Value, false);
            SetSummary(7, food, food.ResourceType.FormatHourlyIncrement(), foodIncrement, true,
                ParameterIcon.IconVariation.Plus);
            // The loss row turns red only when the loss exceeds the gain. With an increment of 500
            // and a decrement of 800, the condition is true and the text is red. With 800 and 800,
            // it is false and the text stays plain.
            SetSummary(8, food, food.ResourceType.FormatHourlyDecrement(), foodDecrement, true,
                ParameterIcon.IconVariation.Minus, foodDecrement > foodIncrement);

            var coin = data.Coin.Code;
            SetSummary(9, coin, coin.ResourceType.FormatCurrent(), data.Coin.Value, false);
            SetSummary(10, coin, coin.ResourceType.FormatHourlyIncrement(), data.Coin.HourlyIncrement ?? 0, true,
                ParameterIcon.IconVariation.Plus);

            // Both protection rows use the ResourceProtection code for their icon. Their labels
            // come from the two ability displays, which the model builds from different optional
            // codes.
            SetSummary(11, ParameterCode.ResourceProtection, data.ResourceProtection.Name, data.ResourceProtection.Value, false);
            SetSummary(12, ParameterCode.ResourceProtection, data.CoinProtection.Name, data.CoinProtection.Value, false);
        }

        /// <summary>
        /// The text is built from the localized format, the separated number and a second argument.
        /// That argument is the per-hour unit when isHourly is true and an empty string otherwise.
        /// When isNegative is true, the finished text, unit included, is wrapped in red rich text.
        /// </summary>
        private void SetSummary(int index, ParameterCode code, string label, long value,
            bool isHourly, ParameterIcon.IconVariation iconVariation = ParameterIcon.IconVariation.Normal,
            bool isNegative = false)
        {
            var valueText = string.Format(ScriptLocalization.TermDefinition_CitySummaryResourceContent.SummaryValueFormat,
                value.ToSeparateString(), isHourly
                    ? ScriptLocalization.TermDefinition_CitySummaryResourceContent.UnitOfPerHour
                    : "");

            if (isNegative)
            {
                valueText = valueText.ToRichText(ColorConstants.Red);
            }

            _summaryList[index].SetSummary(code, label, valueText, iconVariation);
        }
    
        #endregion Life-Cycle

        #region UI Controls
        protected override void SetData(object source)
        {
            // For a Unity object, this == null is true once the object is destroyed. A view torn
            // down before data arrives therefore returns here instead of touching destroyed
            // components.
            if (source == null || this == null)
            {
                return;
            }

            var data = source as CitySummaryResourcesContentModel;
            // A non-null source of any other type is treated as an error, not ignored.
            if (data == null)
            {
                throw new InvalidCastException(source.GetType() + " can't cast " + typeof(CitySummaryResourcesContentModel));
            }

            base.SetData(source);

            // Because data is statically typed as the model, this call resolves to the private
            // overload below. It does not recurse into this override.
            SetData(data);
        }

        private void SetData(CitySummaryResourcesContentModel data)
        {
            OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender,
            System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            var data = DataContext as CitySummaryResourcesContentModel;
            if (data == null)
            {
                return;
            }
        }

        protected override void SourcePropertyChanged(object sender,
            System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            var data = DataContext as CitySummaryResourcesContentModel;
            if (data == null)
            {
                return;
            }
        }
        #endregion UI Controls
    }
}
