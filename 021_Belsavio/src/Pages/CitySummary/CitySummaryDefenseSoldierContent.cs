/*
 * Shows the city's defense soldier summary. At start it fills the header and detail-button labels
 * and binds the current view model if one is set. It binds again on every data-context change,
 * writing two summary slots and forwarding detail-button clicks as view events carrying this view.
 */
namespace Belsavio.Pages.CitySummary
{
    using System;
    using Belsavio.DataModels;
    using Belsavio.Models;
    using WelneLio;
    using WelneLio.UI.Controls;
    using UnityEngine;
    using UnityEngine.UI;

    [DataContextType(typeof(CitySummaryDefenseSoldierContentModel))]
    public class CitySummaryDefenseSoldierContent : CitySummarySoldierContentBase, IDataContextType
    {
        Type IDataContextType.DataContextType
        {
            get { return typeof(CitySummaryDefenseSoldierContentModel); }
        }

        public CitySummaryDefenseSoldierContentModel ViewModel
        {
            get { return (CitySummaryDefenseSoldierContentModel)DataContext; }
        }

        /// <summary>
        /// The subscription covers data contexts set later. The direct check covers one that was
        /// already set before start. A null context is skipped in both cases.
        /// </summary>
        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) return;
                SetBindingThis(ViewModel);
            });
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
            }
        }

        /// <summary>
        /// OnStart runs after the base start logic, so bindings are made only once the base view
        /// has started.
        /// </summary>
        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
            _headerText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.DefenseSoldier;
            _detailButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Details;
        }

        /// <summary>
        /// Runs again on each data-context change, and each run adds one more click subscription to
        /// DataContextDisposables.
        /// </summary>
        private void SetBindingThis(CitySummaryDefenseSoldierContentModel value)
        {
            // A detail-button click is turned into a ViewEventPattern for this view and pushed
            // into _Click.
            DataContextDisposables.Add(_detailButton.Click.Subscribe(_ => _Click.OnNext(new ViewEventPattern(this))));
            // Slot 0 shows the live total soldier count, formatted with the capacity master's
            // formatter, next to the capacity's formatted value. Slot 1 shows the wounded count
            // next to the repairing capacity in the same way.
            SetSummary(0, ParameterCode.DefenseSoldierCapacity, I2.Loc.ScriptLocalization.TermDefinition_Common.TotalWeaponCount, value.DefenseSoldierCapacity.Master.Format(value.DefenseSoldierQuantity), value.DefenseSoldierCapacity.FormattedValue);
            SetSummary(1, ParameterCode.DefenseSoldierRepairingCapacity, I2.Loc.ScriptLocalization.TermDefinition_Common.DamagedWeaponCount, value.DefenseSoldierRepairingCapacity.Master.Format(value.WoundedDefenseSoldierQuantity), value.DefenseSoldierRepairingCapacity.FormattedValue);
        }
    }
}
