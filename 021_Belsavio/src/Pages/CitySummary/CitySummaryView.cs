/*
 * Drives the main city summary screen. On start it feeds each of six child content views its
 * matching sub-model from CitySummaryViewModel. It does this once right away and again on every
 * DataContext change, then sets the localized title and button labels. The Await methods turn the
 * first click of a child content or button into a Task, so a caller can race them to choose the
 * next screen.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.Models;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using I2.Loc;

namespace Belsavio.Pages.CitySummary
{
    [DataContextType(typeof(CitySummaryViewModel))]
    public class CitySummaryView : CommonView,
        IDataContextType
    {
        [SerializeField]
        private Text _titleText = null;

        [SerializeField]
        private CommonButton _headerButton = null;

        [SerializeField]
        private CitySummaryPointContent _pointContent = null;

        [SerializeField]
        private CitySummarySoldierContent _soldierContent = null;

        [SerializeField]
        private CitySummaryDefenseSoldierContent _defenseSoldierContent = null;

        [SerializeField]
        private CitySummaryEconomyContent _economyContent = null;

        [SerializeField]
        private CitySummaryResourcesContent _resourceContent = null;

        [SerializeField]
        private CitySummaryExpeditionContent _expeditionContent = null;

        [SerializeField]
        private CommonButton _returnButton = null;

        System.Type IDataContextType.DataContextType
        {
            get { return typeof(CitySummaryViewModel); }
        }

        public CitySummaryViewModel ViewModel
        {
            get { return (CitySummaryViewModel)this.DataContext; }
        }

        private void OnStart()
        {
            // Every later DataContext change reassigns all six children. A null view model returns
            // early, so the children keep their previous contexts. A DataContext of another type
            // makes the ViewModel cast throw InvalidCastException.
            this.DataContextChanged.Subscribe(dc => {
                if (ViewModel == null)
                    return;

                this.SetPointContentModel(this.ViewModel == null ? null : this.ViewModel.PointContentModel);
                this.SetSoldierContentModel(this.ViewModel == null ? null : this.ViewModel.SoldierContentModel);
                this.SetDefenseSoldierContentModel(this.ViewModel == null ? null : this.ViewModel.DefenseSoldierContentModel);
                this.SetCityContentModel(this.ViewModel == null ? null : this.ViewModel.CityContentModel);
                this.SetResourcesContentModel(this.ViewModel == null ? null : this.ViewModel.ResourcesContentModel);
                this.SetExpeditionContentModel(this.ViewModel == null ? null : this.ViewModel.ExpeditionContentModel);
            });

            // Fills the children from a view model assigned before start, since the subscription
            // above only acts when DataContextChanged emits.
            if (this.ViewModel != null)
            {
                this.SetPointContentModel(this.ViewModel == null ? null : this.ViewModel.PointContentModel);
                this.SetSoldierContentModel(this.ViewModel == null ? null : this.ViewModel.SoldierContentModel);
                this.SetDefenseSoldierContentModel(this.ViewModel == null ? null : this.ViewModel.DefenseSoldierContentModel);
                this.SetCityContentModel(this.ViewModel == null ? null : this.ViewModel.CityContentModel);
                this.SetResourcesContentModel(this.ViewModel == null ? null : this.ViewModel.ResourcesContentModel);
                this.SetExpeditionContentModel(this.ViewModel == null ? null : this.ViewModel.ExpeditionContentModel);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            // The children are filled first; the fixed labels are written after base start-up and
            // OnStart.
            this.OnStart();

            _titleText.text = ScriptLocalization.TermDefinition.EmpireStatus;
            _headerButton.Label = ScriptLocalization.TermDefinition.ListOfBuilding;
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
        }

        /// <summary>
        /// Each setter hands one sub-model to one child view, whose own binding then fills its
        /// controls.
        /// </summary>
        private void SetPointContentModel(CitySummaryPointContentModel value)
        {
            _pointContent.DataContext = value;
        }

        private void SetSoldierContentModel(CitySummarySoldierContentModel value)
        {
            _soldierContent.DataContext = value;
        }

        private void SetDefenseSoldierContentModel(CitySummaryDefenseSoldierContentModel value)
        {
            _defenseSoldierContent.DataContext = value;
        }

        /// <summary>
        /// CityContentModel is an economy model and goes to the economy content.
        /// </summary>
        private void SetCityContentModel(CitySummaryEconomyContentModel value)
        {
            _economyContent.DataContext = value;
        }

        private void SetResourcesContentModel(CitySummaryResourcesContentModel value)
        {
            _resourceContent.DataContext = value;
        }

        private void SetExpeditionContentModel(CitySummaryExpeditionContentModel value)
        {
            _expeditionContent.DataContext = value;
        }

        /// <summary>
        /// Each Await method completes on the first click after it is called, and ct is passed on
        /// for cancellation. Handling a later click needs another call.
        /// </summary>
        public Task AwaitSoldierDetailButtonClick(CancellationToken ct)
        {
            return _soldierContent.Click.ToFirstTask(ct);
        }

        public Task AwaitDefenseSoldierDetailButtonClick(CancellationToken ct)
        {
            return _defenseSoldierContent.Click.ToFirstTask(ct);
        }

        public Task AwaitResourceDetailButtonClick(CancellationToken ct)
        {
            return _resourceContent.Click.ToFirstTask(ct);
        }

        public Task AwaitExpeditionDetailButtonClick(CancellationToken ct)
        {
            return _expeditionContent.Click.ToFirstTask(ct);
        }

        public Task AwaitBuildingListButtonClick(CancellationToken ct)
        {
            return _headerButton.Click.ToFirstTask(ct);
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            // The cancel sound is set on every call before waiting for the back click.
            _returnButton.Sound = SoundEffectNames.Cancel;
            return _returnButton.Click.ToFirstTask(ct);
        }
    }
}
