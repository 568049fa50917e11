/*
 * Shows three point balances (charge coin, loyalty and dark crystal) as rows of a city summary
 * card. StartInternal sets the localized header first and then calls OnStart. OnStart fills the
 * rows at once when a model is already assigned and again on every data context change. Each row's
 * label is the item's parameter code formatted as text, and its value is the amount passed through
 * ToSeparateString.
 */
using Belsavio.DataModels;
using Belsavio.Platforms;
using WelneLio;
using WelneLio.UI.Controls;
using System;
using I2.Loc;
using WelneLio.ComponentModel;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.CitySummary
{
    /// <summary>
    /// ポイント
    /// </summary>
    [DataContextType(typeof(CitySummaryPointContentModel))]
    public class CitySummaryPointContent : CommonView, IDataContextType
    {
        #region IDataContextType
        Type IDataContextType.DataContextType => typeof(CitySummaryPointContentModel);

        public CitySummaryPointContentModel ViewModel => (CitySummaryPointContentModel)DataContext;
        #endregion IDataContextType

        #region onstart
        /// <summary>
        /// Null contexts are ignored, so the rows keep the values from the last successful binding.
        /// </summary>
        private void OnStart()
        {
            DataContextChanged
                .Subscribe(dc =>
                {
                    if (ViewModel == null)
                    {
                        return;
                    }

                    SetBindingThis(ViewModel);
                });

            this.SourcePropertyChangedEvent.Subscribe(value =>
                {
                    switch (value.EventArgs.PropertyName)
                    {
                        case nameof(CitySummaryPointContentModel.ChargeCoin):
                            break;
                        case nameof(CitySummaryPointContentModel.Loyalty):
                            break;
                        case nameof(CitySummaryPointContentModel.DarkCrystal):
                            break;
                    }
                });
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
            }
        }
        #endregion onstart

        #region View Fields
        [SerializeField]
        Text _headerText;

        /// <summary>
        /// Needs at least three entries: 0 is charge coin, 1 is loyalty and 2 is dark crystal. A
        /// shorter list throws ArgumentOutOfRangeException during binding.
        /// </summary>
        [SerializeField]
        private List<CitySummaryContent> _summaryList;
        #endregion View Fields

        #region Life-Cycle
        protected override void StartInternal()
        {
            base.StartInternal();
            _headerText.text = ScriptLocalization.TermDefinition.Point;
            OnStart();
        }
        #endregion Life-Cycle

        #region UI Controls
        /// <summary>
        /// Reads the three properties as they are at the moment of the call. For each item, the
        /// same parameter code serves both as the icon code and, through Format, as the label.
        /// </summary>
        private void SetBindingThis(CitySummaryPointContentModel value)
        {
            _summaryList[0].SetSummary(value.ChargeCoin.Code, value.ChargeCoin.Code.Format(),
                value.ChargeCoin.Value.ToSeparateString(), ParameterIcon.IconVariation.Normal);

            _summaryList[1].SetSummary(value.Loyalty.Code, value.Loyalty.Code.Format(),
                value.Loyalty.Value.ToSeparateString(), ParameterIcon.IconVariation.Normal);

            _summaryList[2].SetSummary(value.DarkCrystal.Code, value.DarkCrystal.Code.Format(),
                value.DarkCrystal.Value.ToSeparateString(), ParameterIcon.IconVariation.Normal);
        }
        #endregion UI Controls
    }
}
