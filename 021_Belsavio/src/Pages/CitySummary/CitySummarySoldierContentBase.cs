/*
 * Base class for the soldier summary card. It holds the serialized header, row list and details
 * button that the subclass fills, plus a helper that writes one row.
 */
using Belsavio.DataModels;
using Belsavio.Platforms;
using WelneLio;
using WelneLio.UI.Controls;
using I2.Loc;
using WelneLio.ComponentModel;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.CitySummary
{
    public class CitySummarySoldierContentBase : CommonView
    {
        #region View Fields
        [SerializeField]
        protected Text _headerText;

        [SerializeField]
        protected List<CitySummaryContent> _summaryList;

        [SerializeField]
        protected CommonButton _detailButton;
        #endregion View Fields

        #region UI Controls
        /// <summary>
        /// A null or empty maxValue makes the max part an empty string, so only the value appears.
        /// For example, a value of "120" with maxValue "500" puts both into the row, while maxValue
        /// "" shows only "120".
        /// </summary>
        protected void SetSummary(int index, ParameterCode code, string name, string value, string maxValue = "")
        {
            var valueText = string.Format(ScriptLocalization.TermDefinition_CitySummarySoldierContent.SummaryValueFormat,
                value, 
                string.IsNullOrEmpty(maxValue) ? string.Empty : string.Format(ScriptLocalization.TermDefinition_CitySummarySoldierContent.SummaryMaxValueFormat, maxValue));

            _summaryList[index].SetSummary(code, name, valueText, ParameterIcon.IconVariation.Normal);
        }
        #endregion UI Controls
    }
}
