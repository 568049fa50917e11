/*
 * Shows a city summary card with two expedition bonus rows, speed and great success, plus a
 * details button. The view reads its model from DataContext. StartInternal calls OnStart, which
 * fills the rows at once if a model is already assigned and again whenever the data context
 * changes. Each row takes its text from an AbilityDisplay that the model has already built. A
 * click on the details button is forwarded to _Click listeners as a ViewEventPattern with this
 * view as the source.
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
    /// 市のサマリー 探索
    /// </summary>
    [DataContextType(typeof(CitySummaryExpeditionContentModel))]
    public class CitySummaryExpeditionContent : CommonView, IDataContextType
    {
        #region IDataContextType
        Type IDataContextType.DataContextType => typeof(CitySummaryExpeditionContentModel);

        public CitySummaryExpeditionContentModel ViewModel => (CitySummaryExpeditionContentModel)DataContext;
        #endregion IDataContextType

        #region onstart
        /// <summary>
        /// Binding happens in two places because the data context may be assigned before Start runs
        /// or replaced later. A null context is skipped, so the rows keep whatever they last
        /// showed.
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
                        case nameof(CitySummaryExpeditionContentModel.ExpeditionSpeedGain):
                            break;
                        case nameof(CitySummaryExpeditionContentModel.ExpeditionGreatSuccessGain):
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
        /// Needs at least two entries set in the inspector: index 0 is speed and index 1 is great
        /// success. A shorter list throws when binding.
        /// </summary>
        [SerializeField]
        private List<CitySummaryContent> _summaryList;

        [SerializeField]
        protected CommonButton _detailButton;
        #endregion View Fields

        #region Life-Cycle
        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();

            _headerText.text = ScriptLocalization.TermDefinition_CitySummaryExpeditionContent.HeaderText;
            _detailButton.Label = ScriptLocalization.TermDefinition_Common.Details;

            _detailButton.Click.Subscribe(_ =>
            {
                _Click.OnNext(new ViewEventPattern(this));
            });
        }
        #endregion Life-Cycle

        #region UI Controls
        private void SetBindingThis(CitySummaryExpeditionContentModel value)
        {
            SetBoostedGainSummary(0, value.ExpeditionSpeedGain);
            SetBoostedGainSummary(1, value.ExpeditionGreatSuccessGain);
        }

        /// <summary>
        /// The value text is the raw value formatted by the ability's own master. The icon code
        /// passed to the row comes from that same master, so the icon and the number always come
        /// from one master entry.
        /// </summary>
        private void SetBoostedGainSummary(int index, AbilityDisplay ability)
        {
            var value = ability.Master.Format(ability.Value);
            _summaryList[index].SetSummary(ability.Master.Code.ParameterCode, ability.Name,
                value, ParameterIcon.IconVariation.Normal);
        }
        #endregion UI Controls
    }
}
