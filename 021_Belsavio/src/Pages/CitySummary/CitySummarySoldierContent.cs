/*
 * Shows the troop rows of the city summary: total soldiers, received reinforcements and wounded
 * soldiers, each against its capacity. It also has a details button and a button that copies a
 * soldier summary to the clipboard. The header, row list and details button are inherited from
 * CitySummarySoldierContentBase. StartInternal calls OnStart, which binds at once when a model
 * exists and again on each data context change, and then sets the localized labels.
 */
using Belsavio.DataModels;
using Belsavio.Platforms;
using WelneLio;
using WelneLio.UI.Controls;
using System;
using I2.Loc;
using WelneLio.ComponentModel;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.CitySummary
{
    [DataContextType(typeof(CitySummarySoldierContentModel))]
    public class CitySummarySoldierContent : CitySummarySoldierContentBase, IComposite, IDataContextType
    {
        #region IDataContextType
        Type IDataContextType.DataContextType => typeof(CitySummarySoldierContentModel);

        public CitySummarySoldierContentModel ViewModel => (CitySummarySoldierContentModel)DataContext;
        #endregion IDataContextType

        #region onstart
        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }
                SetBindingThis(ViewModel);
            });
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
            }
        }
        #endregion onstart
        #region View Fields
        [SerializeField]
        CommonButton _copySoldierSummaryButton;
        #endregion View Fields

        #region Life-Cycle
        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();

            _headerText.text = ScriptLocalization.TermDefinition_Common.Squad;
            _detailButton.Label = ScriptLocalization.TermDefinition_Common.Details;
            _copySoldierSummaryButton.Label = ScriptLocalization.TermDefinition_CitySummarySoldierContent.CopySoldierSummaryToClipboard;
        }
        #endregion Life-Cycle

        #region UI Controls
        /// <summary>
        /// Unlike the other cards, the button subscriptions are made here rather than at start, and
        /// each is added to DataContextDisposables. The copy handler captures this value and asks
        /// it for the summary text only when the button is clicked.
        /// </summary>
        private void SetBindingThis(CitySummarySoldierContentModel value)
        {
            _detailButton.Click.Subscribe(_ =>
            {
                _Click.OnNext(new ViewEventPattern(this));
            }).AddTo(DataContextDisposables);

            _copySoldierSummaryButton.Click.Subscribe(_ =>
            {
                // The clipboard controller is looked up from the data bag on every click rather
                // than being cached.
                this.GetDataBagValue<IClipboardController>().CopyToClipboard(
                    value.GetSoldierSummaryText());
            }).AddTo(DataContextDisposables);

            // Each current quantity is formatted by its matching capacity's master, so the count
            // and its limit use the same format. The capacity's FormattedValue is passed as the
            // max part.
            SetSummary(0, ParameterCode.SoldierCapacity, TermExtensions.TotalSoldiers,
                value.SoldierCapacity.Master.Format(value.SoldierQuantity),
                value.SoldierCapacity.FormattedValue);
            SetSummary(1, ParameterCode.ReinforcementCapacity, TermExtensions.ReinforcementSoldiers,
                value.ReinforcementSoldierCapacity.Master.Format(value.ReceivedReinforcementSoldierQuantity),
                value.ReinforcementSoldierCapacity.FormattedValue);
            SetSummary(2, ParameterCode.SoldierHealingCapacity, TermExtensions.WoundedSoldiers,
                value.HealingCapacity.Master.Format(value.WoundedSoldierQuantity),
                value.HealingCapacity.FormattedValue);
            
        }
        #endregion UI Controls
    }
}
