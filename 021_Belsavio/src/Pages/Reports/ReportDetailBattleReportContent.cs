/*
 * Shows a battle report summary: body text, resources gained or taken, rewarded items, the two
 * users' rows, an optional note, and buttons that open the detail or standby soldier views.
 * OnStart pushes every view model value into its setter on each data context replacement, and once
 * at start if a view model is present. StartInternal then sets the localized button labels and the
 * texts shown for empty lists. Either button records its BattleReportDetailMode in Result and then
 * emits this view on _Click, so a listener reads Result to decide which detail view to open.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.ResourceModel;
using System.Linq;
using Belsavio.DataModels;
using WelneLio.UI.Controls.BindingTarget;
using UniRx;
using TaskInteraction;
using UniRx;
using WelneLio;

namespace Belsavio.Pages.Reports
{
    [DataContextType(typeof(ReportDetailBattleReportContentModel))]
    public class ReportDetailBattleReportContent : CommonView, IDataContextType, IViewResult<BattleReportDetailMode>
    {
        [SerializeField] Text _bodyText;

        [SerializeField] Text _resourceHeaderText;
        [SerializeField] ListView _resourceContentListView;
        /// <summary>
        /// Placeholder text shown in place of the resource list when the list has no entries.
        /// </summary>
        [SerializeField] Text _resourceContentListText;

        [SerializeField] Text _rewardHeaderText;
        [SerializeField] ListView _rewardContentListView;
        /// <summary>
        /// Placeholder text shown in place of the reward list when the list has no entries.
        /// </summary>
        [SerializeField] Text _rewardContentListText;

        [SerializeField] ListView _userListView;

        [SerializeField] Text _noteText;

        [SerializeField] CommonButton _detailButton;
        [SerializeField] CommonButton _standbySoldierDetailButton;

        Type IDataContextType.DataContextType
        {
            get { return typeof(ReportDetailBattleReportContentModel); }
        }

        public ReportDetailBattleReportContentModel ViewModel
        {
            get { return (ReportDetailBattleReportContentModel)this.DataContext; }
        }

        void OnStart()
        {
            this.DataContextChanged.Subscribe(dc =>
            {
                // A null context returns early and the previous content stays. SetBindingThis runs
                // first, so the buttons report results for the new view model.
                if (ViewModel == null) return;

                
                this.SetBindingThis(this.ViewModel);
                this.SetBody(this.ViewModel == null ? default(string) : this.ViewModel.Body);
                this.SetIsNevative(this.ViewModel == null ? default(bool) : this.ViewModel.IsNevative);
                this.SetResourceContents(this.ViewModel == null ? default(ParameterContentModel[]) : this.ViewModel.ResourceContents);
                this.SetRewardContents(this.ViewModel == null ? default(RewardPlan[]) : this.ViewModel.RewardContents);
                this.SetUserContents(this.ViewModel == null ? default(ReportDetailBattleReportUserContentModel[]) : this.ViewModel.UserContents);
                this.SetCanShowDetail(this.ViewModel == null ? default(bool) : this.ViewModel.CanShowDetail);
                this.SetCanShowStandbySoldierDetail(this.ViewModel == null ? default(bool) : this.ViewModel.CanShowStandbySoldierDetail);
                this.SetNote(this.ViewModel == null ? default(string) : this.ViewModel.Note);
            });

            if (ViewModel != null)
            {
                this.SetBindingThis(this.ViewModel);
                this.SetBody(this.ViewModel == null ? default(string) : this.ViewModel.Body);
                this.SetIsNevative(this.ViewModel == null ? default(bool) : this.ViewModel.IsNevative);
                this.SetResourceContents(this.ViewModel == null ? default(ParameterContentModel[]) : this.ViewModel.ResourceContents);
                this.SetRewardContents(this.ViewModel == null ? default(RewardPlan[]) : this.ViewModel.RewardContents);
                this.SetUserContents(this.ViewModel == null ? default(ReportDetailBattleReportUserContentModel[]) : this.ViewModel.UserContents);
                this.SetCanShowDetail(this.ViewModel == null ? default(bool) : this.ViewModel.CanShowDetail);
                this.SetCanShowStandbySoldierDetail(this.ViewModel == null ? default(bool) : this.ViewModel.CanShowStandbySoldierDetail);
                this.SetNote(this.ViewModel == null ? default(string) : this.ViewModel.Note);
            }
        }
        /// <summary>
        /// Written just before _Click fires, so it names the button pressed most recently. It keeps
        /// its default value until a button is pressed.
        /// </summary>
        public BattleReportDetailMode Result { get; private set; }
        protected override void StartInternal()
        {
            // OnStart runs before the labels and placeholder texts are set. Setting the
            // placeholders afterwards only changes their text; the visibility that
            // SetResourceContents or SetRewardContents chose stays as it is.
            OnStart();
            this._rewardHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_ReportDetailBattleReportContent.RewardedItem;
            this._detailButton.Label = I2.Loc.ScriptLocalization.TermDefinition_ReportDetailBattleReportContent.BattlesDetail;
            this._standbySoldierDetailButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.DefencePendingSoldierDetail;
            this._resourceContentListText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.None;
            this._rewardContentListText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.None;                    
        }
        void SetBindingThis(ReportDetailBattleReportContentModel value)
        {
            // Each subscription goes into DataContextDisposables, which ties its lifetime to that
            // collection. Result is written before OnNext, so a listener that reads it sees the
            // mode of this click.
            this.DataContextDisposables.Add(this._detailButton.Click.Subscribe(_ => {
                Result = BattleReportDetailMode.Detail;
                _Click.OnNext(this);
            }));
            this.DataContextDisposables.Add(this._standbySoldierDetailButton.Click.Subscribe(_ => {
                Result = BattleReportDetailMode.StandbySoldierDetail;
                _Click.OnNext(this);
            }));
        }
        void SetBody(string value)
        {
            this._bodyText.text = value;
        }
        /// <summary>
        /// True, which means the resource total is negative, titles the section as taken resources;
        /// false titles it as gained resources.
        /// </summary>
        void SetIsNevative(bool value)
        {
            this._resourceHeaderText.text = value ? 
                I2.Loc.ScriptLocalization.TermDefinition_ReportDetailBattleReportContent.TakenResources : 
                I2.Loc.ScriptLocalization.TermDefinition_ReportDetailBattleReportContent.GainedResources;
        }
        void SetResourceContents(ParameterContentModel[] value)
        {
            // EmptyIfNull makes a null array count as empty, so a null array or one with no
            // entries shows the None text. The array, null or not, is still handed to the list.
            this._resourceContentListText.gameObject.SetActive(!value.EmptyIfNull().Any());
            this._resourceContentListView.DataContext = value;
        }
        void SetRewardContents(RewardPlan[] value)
        {
            this._rewardContentListText.gameObject.SetActive(!value.EmptyIfNull().Any());
            this._rewardContentListView.DataContext = value;
        }
        void SetUserContents(ReportDetailBattleReportUserContentModel[] value)
        {
            this._userListView.DataContext = value;
        }
        void SetCanShowDetail(bool value)
        {
            this._detailButton.gameObject.SetActive(value);
        }
        void SetCanShowStandbySoldierDetail(bool value)
        {
            this._standbySoldierDetailButton.gameObject.SetActive(value);
        }
        void SetNote(string value)
        {
            // A null note and an empty note both hide the note text. The text is written only when
            // there is something to show, so a hidden note keeps its old text.
            if (string.IsNullOrEmpty(value))
            {
                this._noteText.gameObject.SetActive(false);
            }
            else
            {
                this._noteText.gameObject.SetActive(true);
                this._noteText.text = value;
            }
        }
    }
}
