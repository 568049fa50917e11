/*
 * Shows six economy ability rows under a localized header. At start, and again on every
 * data-context change with a non-null model, SetBindingThis writes each of the model's ability
 * displays into a fixed slot of the serialized _summaryList. Five rows show the boosted gain
 * offset by 10000 and formatted by the ability master. The sixth shows the display's own formatted
 * value.
 */
namespace Belsavio.Pages.CitySummary
{
    using System;
    using Belsavio.DataModels;
    using Belsavio.Models;
    using WelneLio;
    using WelneLio.UI.Controls;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    [DataContextType(typeof(CitySummaryEconomyContentModel))]
    public class CitySummaryEconomyContent : CommonView, IDataContextType
    {
        [SerializeField]
        private Text _headerText;

        /// <summary>
        /// Must hold at least six entries, in the order SetBindingThis fills them. Fewer entries
        /// make index access throw.
        /// </summary>
        [SerializeField]
        private List<CitySummaryContent> _summaryList;

        System.Type IDataContextType.DataContextType
        {
            get { return typeof(CitySummaryEconomyContentModel); }
        }

        public CitySummaryEconomyContentModel ViewModel
        {
            get { return (CitySummaryEconomyContentModel)DataContext; }
        }

        /// <summary>
        /// The subscription handles later data contexts. The direct check binds a context set
        /// before start. Null contexts are ignored.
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
        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
            _headerText.text = I2.Loc.ScriptLocalization.TermDefinition.AbilityDisplayCategory_Economy;
        }
        /// <summary>
        /// Slots 0 to 4 take the speed and cost gains through the offset formatter. Slot 5 takes
        /// the craft reward through its preformatted value.
        /// </summary>
        private void SetBindingThis(CitySummaryEconomyContentModel value)
        {
            SetBoostedGainSummary(0, value.BuildingSpeedGain);
            SetBoostedGainSummary(1, value.ResearchSpeedGain);
            SetBoostedGainSummary(2, value.CraftSpeedGain);
            SetBoostedGainSummary(3, value.HealingSpeedGain);
            SetBoostedGainSummary(4, value.CraftCostGain);
            SetBoostedGainedValueSummary(5, value.CraftRewardGain);
        }

        /// <summary>
        /// The same method handles all five gain rows, despite the local's craft-speed name.
        /// </summary>
        private void SetBoostedGainSummary(int index, AbilityDisplay ability)
        {
            // Adds 10000 to the raw value before formatting, so a raw value of 2500 is formatted
            // as 12500.
            var boostedCraftSpeed = ability.Master.Format(ability.Value + 10000);
            _summaryList[index].SetSummary(
                ability.Master.Code.ParameterCode,
                ability.Name,
                boostedCraftSpeed,
                ParameterIcon.IconVariation.Normal);
        }

        /// <summary>
        /// No offset here: the text is whatever FormattedValue the display already holds.
        /// </summary>
        private void SetBoostedGainedValueSummary(int index, AbilityDisplay ability)
        {
            _summaryList[index].SetSummary(
                ability.Master.Code.ParameterCode,
                ability.Name,
                ability.FormattedValue,
                ParameterIcon.IconVariation.Normal);
        }
    }
}
