/*
 * Shows an attack NPC ranking reward report: a body text, the rewards gained, the player's own
 * rank row and the full ranking list. StartInternal runs the base start, fills the three localized
 * section headers, then calls OnStart. OnStart binds on each data context replacement, and once at
 * start if a view model is already present. It hands the arrays and the rank model to child list
 * and content controls as their data context. Property change events are not observed, so only a
 * new data context refreshes the view.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.ResourceModel;
using WelneLio.UI.Controls.BindingTarget;

namespace Belsavio.Pages.Reports
{
    [DataContextType(typeof(ReportDetailAttackNpcRankingRewardContentModel))]
    public class ReportDetailAttackNpcRankingRewardContent : CommonView, IComposite, IDataContextType, IAssetConsumer
    {
        [SerializeField] Text _bodyText;

        [SerializeField] Text _rewardHeaderText;
        [SerializeField] ListView _rewardContentListView;

        [SerializeField] Text _myRankHeaderText;
        [SerializeField] ContentControl _myRankContent;

        [SerializeField] Text _rankingHeaderText;
		[SerializeField] ListView _rankingListView;

        Type IDataContextType.DataContextType
        {
            get { return typeof(ReportDetailAttackNpcRankingRewardContentModel); }
        }

        public ReportDetailAttackNpcRankingRewardContentModel ViewModel
        {
            get { return (ReportDetailAttackNpcRankingRewardContentModel)this.DataContext; }
        }

        void OnStart()
        {
            this.DataContextChanged.Subscribe(dc =>
            {
                // A null context returns early, so the previous body, rewards and rankings stay on
                // screen.
                if (this.ViewModel == null) return;

                
                this.SetBindingThis(this.ViewModel);
                this.SetBody(this.ViewModel == null ? default(string) : this.ViewModel.Body);
                this.SetRewardContents(this.ViewModel == null ? default(RewardPlan[]) : this.ViewModel.RewardContents);
                this.SetMyRank(this.ViewModel == null ? default(Views.Ranking.RankingContentModel) : this.ViewModel.MyRank);
                this.SetRankings(this.ViewModel == null ? default(Views.Ranking.RankingContentModel[]) : this.ViewModel.Rankings);
            });

            // Applies a view model that is already set when start runs.
            if (this.ViewModel != null)
            {
                this.SetBindingThis(this.ViewModel);
                this.SetBody(this.ViewModel == null ? default(string) : this.ViewModel.Body);
                this.SetRewardContents(this.ViewModel == null ? default(RewardPlan[]) : this.ViewModel.RewardContents);
                this.SetMyRank(this.ViewModel == null ? default(Views.Ranking.RankingContentModel) : this.ViewModel.MyRank);
                this.SetRankings(this.ViewModel == null ? default(Views.Ranking.RankingContentModel[]) : this.ViewModel.Rankings);
            }
        }
        protected override void StartInternal()
        {
            base.StartInternal();
            // Headers are set before OnStart, so they are in place before any data binding runs.
            this._rewardHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.GainedReward;
            this._myRankHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_RankingDialog.MyRank;
            this._rankingHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.Ranking;

            this.OnStart();
        }
        void SetBindingThis(ReportDetailAttackNpcRankingRewardContentModel value)
        {

        }
        void SetBody(string value)
        {
            this._bodyText.text = value;
        }
        void SetRewardContents(RewardPlan[] value)
        {
            this._rewardContentListView.DataContext = value;
        }
        void SetMyRank(Views.Ranking.RankingContentModel value)
        {
            // The own rank row is bound to a control separate from the ranking list below.
            this._myRankContent.DataContext = value;
        }
        void SetRankings(Views.Ranking.RankingContentModel[] value)
        {
            // In the full list, the player's row is marked through each model's self flag, which
            // the content model sets from IsSelf.
            this._rankingListView.DataContext = value;
        }
    }
}
