/*
 * Shows one of two battle report layouts, chosen by the view model's mode: the own and opponent
 * detail panels, or the standby soldier panel. StartInternal runs the base start, then OnStart,
 * then sets the back button label. OnStart subscribes to data context replacement and to named
 * property change events, and applies a view model at once if one is already present. Each change
 * goes to one Set method, which either retitles the view or shows, hides and rebinds one child
 * panel. Callers wait on AwaitReturn to learn when the back button is pressed.
 */
using System;
using System.Collections.Generic;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using GeneratedCommon.Tasks;
using System.Threading;
using System.Threading.Tasks;
using WelneLio.UI.Controls.BindingTarget;
using UniRx;
using TaskInteraction;

namespace Belsavio.Pages.Reports
{
    [DataContextType(typeof(ReportBattleDetailViewModel))]
    public class ReportBattleDetailView : CommonView, IDataContextType
    {
        [SerializeField] Text _titleText;
        /// <summary>
        /// Index 0 holds the own side and index 1 the opponent side, so the list needs at least two
        /// entries or the detail setters throw.
        /// </summary>
        [SerializeField] List<ReportBattleDetailContent> _reportContents;
        [SerializeField] ReportBattleDetailStandbyContent _standbyContent;
        [SerializeField] CommonButton _returnButton;

        Type IDataContextType.DataContextType
        {
            get { return typeof(ReportBattleDetailViewModel); }
        }

        public ReportBattleDetailViewModel ViewModel
        {
            get { return (ReportBattleDetailViewModel)this.DataContext; }
        }

        void OnStart()
        {
            // Runs on each data context replacement and pushes all four values, so a new view
            // model redraws the whole view; a null context returns early and leaves the current
            // display as it is.
            this.DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) return;

                SetMode(ViewModel == null ? default(BattleReportDetailMode) : ViewModel.Mode);
                SetOwnDetail(ViewModel == null ? default(ReportBattleDetailContentModel) : ViewModel.OwnDetail);
                SetOpponentDetail(ViewModel == null ? default(ReportBattleDetailContentModel) : ViewModel.OpponentDetail);
                SetStandbyDetail(ViewModel == null ? default(ReportBattleDetailStandbyContentModel) : ViewModel.StandbyDetail);
            });
            // Refreshes only the part named by the changed property; any other property name is
            // ignored.
            this.SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch(value.EventArgs.PropertyName){
                    case "Mode":
                        SetMode(ViewModel == null ? default(BattleReportDetailMode) : ViewModel.Mode);
                    break;
                    case "OwnDetail":
                        SetOwnDetail(ViewModel == null ? default(ReportBattleDetailContentModel) : ViewModel.OwnDetail);
                    break;
                    case "OpponentDetail":
                        SetOpponentDetail(ViewModel == null ? default(ReportBattleDetailContentModel) : ViewModel.OpponentDetail);
                    break;
                    case "StandbyDetail":
                        SetStandbyDetail(ViewModel == null ? default(ReportBattleDetailStandbyContentModel) : ViewModel.StandbyDetail);
                    break;
                }
            });

            // Applies a view model that is already set when start runs, so it shows without
            // waiting for a replacement.
            if (ViewModel != null)
            {
                SetMode(ViewModel == null ? default(BattleReportDetailMode) : ViewModel.Mode);
                SetOwnDetail(ViewModel == null ? default(ReportBattleDetailContentModel) : ViewModel.OwnDetail);
                SetOpponentDetail(ViewModel == null ? default(ReportBattleDetailContentModel) : ViewModel.OpponentDetail);
                SetStandbyDetail(ViewModel == null ? default(ReportBattleDetailStandbyContentModel) : ViewModel.StandbyDetail);
            }
        }
        protected override void StartInternal()
        {
            base.StartInternal();

            OnStart();
            this._returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back;
        }
        void SetMode(BattleReportDetailMode value)
        {
            // Modes other than these two leave the title text unchanged.
            switch (value)
            {
                case BattleReportDetailMode.Detail:
                    _titleText.text = I2.Loc.ScriptLocalization.TermDefinition_ReportBattleDetailView.BattleDetail;
                    break;
                case BattleReportDetailMode.StandbySoldierDetail:
                    _titleText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.DefencePendingSoldierDetail;
                    break;
            }
        }
        void SetOwnDetail(ReportBattleDetailContentModel value)
        {
            // A null model hides the panel, but it is still assigned as the panel's data context,
            // so the panel's binding follows it.
            _reportContents[0].gameObject.SetActive(value != null);
            _reportContents[0].DataContext = value;
        }
        void SetOpponentDetail(ReportBattleDetailContentModel value)
        {
            _reportContents[1].gameObject.SetActive(value != null);
            _reportContents[1].DataContext = value;
        }
        void SetStandbyDetail(ReportBattleDetailStandbyContentModel value)
        {
            _standbyContent.gameObject.SetActive(value != null);
            _standbyContent.DataContext = value;
        }

        internal Task AwaitReturn(CancellationToken ct)
        {
            // Sets the cancel sound on each call, then turns the button's click stream into a task
            // through ToFirstTask, cancellable with ct.
            this._returnButton.Sound = SoundEffectNames.Cancel;
            return this._returnButton.Click
                .ToFirstTask(ct);
        }
    }
}
