/*
 * Shows a time-attack event dialog that mirrors a WarEventTimeAttackDialogModel in its text fields
 * and summon button, and can close with a TrakingInfo position so the caller can go to the boss.
 * StartInternal first runs OnStart, which fills the view from the current model and subscribes to
 * model replacement and to property changes. It then sets the fixed localized labels and the close
 * handler. Each time a model is applied, SetBindingThis wires the summon and ranking buttons to
 * that model. Value texts are written only by the Set methods, and label texts only in
 * StartInternal.
 */
using System;
using System.ComponentModel;
using System.Reactive;
using System.Reactive.Linq;
using GeneratedCommon.Data;
using GeneratedCommon.Tasks;
using I2.Loc;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Pages.Field;
using Belsavio.ResourceModel;
using Belsavio.Views.Ranking;
using WelneLio;
using WelneLio.Common;
using WelneLio.UI.Controls;
using TaskNavigation.Navigatables;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.Controls;

namespace Belsavio.Common.Event
{
    /// <summary>
    /// The dialog's result type is TrakingInfo: the summon paths pass one to Close, while the close
    /// button calls Close with no result.
    /// </summary>
    [DataContextType(typeof(WarEventTimeAttackDialogModel))]
    public class WarEventTimeAttackDialog :
        ResultDialogBase<TrakingInfo>,
        IComposite,
        IDataContextType,
        IAssetConsumer,
        IAudioConsumer,
        IDialogUser
    {
        #region I2 Locum
        [SerializeField]
        private Text _titleText;
        [SerializeField]
        private Text _countLabelText;
        [SerializeField]
        private Text _countValeText;
        /// <summary>
        /// Receives the leaderboard-rank label in StartInternal, while the rank itself goes to
        /// _rankValeText.
        /// </summary>
        [SerializeField]
        private Text _recordLabelText;
        /// <summary>
        /// Shows the model's Rank string inserted into the localized RankFormat template.
        /// </summary>
        [SerializeField]
        private Text _rankValeText;
        [SerializeField]
        private Text _recordValeText;
        [SerializeField]
        private Text _leagueLabelText;
        [SerializeField]
        private Text _leagueValeText;
        /// <summary>Ranking<br/><div lang="ja">ランキング</div></summary>
        [SerializeField]
        private CommonButton _rankingButton;
        /// <summary>Overview<br/><div lang="ja">概要</div></summary>
        [SerializeField]
        private Text _descriptionHeaderText;
        [SerializeField]
        private Text _descriptionText;
        /// <summary>closed<br/><div lang="ja">閉じる</div></summary>
        [SerializeField]
        private CommonButton _closeButton;
        /// <summary>
        /// Summon
        /// <div lang="ja">召喚</div>
        /// </summary>
        [SerializeField]
        private CommonButton _summonButton;
        #endregion
        #region .ctor
        public WarEventTimeAttackDialog()
        {
        }
        #endregion
        #region IDataContextType members
        /// <summary>
        /// Returns the same model type as the DataContextType attribute on the class, so both ways
        /// of asking for the context type agree.
        /// </summary>
        Type WelneLio.IDataContextType.DataContextType => typeof(WarEventTimeAttackDialogModel);
        #endregion
        #region DataContext
        /// <summary>
        /// Is null when no DataContext is set, and the cast throws if DataContext holds an object
        /// of another type.
        /// </summary>
        public WarEventTimeAttackDialogModel ViewModel => (WarEventTimeAttackDialogModel)DataContext;
        #endregion
        #region Binding OnStart
        /// <summary>
        /// Binding OnStart
        /// <div lang="ja">バインディング OnStart</div>
        /// </summary>
        private void OnStart()
        {
            #region S1:data bindings
            // On every model replacement, the summon and ranking buttons are rebound and every
            // value text is refreshed from the new model; a null model leaves the view as it was.
            DataContextChanged
                .Subscribe(dc =>
                {
                    if (ViewModel == null) return;
                    SetBindingThis(ViewModel);
                    SetEventName(ViewModel?.EventName);
                    SetSummonableCount(ViewModel?.SummonableCount);
                    SetLeagueName(ViewModel?.LeagueName);
                    SetRank(ViewModel?.Rank);
                    SetRecord(ViewModel?.Record);
                    SetDescription(ViewModel?.Description);
                    SetCanSummon(ViewModel != null ? ViewModel.CanSummon : false);
                });
            SourcePropertyChangedEvent
                .Subscribe(value =>
                {
                    // Only the view part named by the changed property is refreshed, so the other
                    // texts keep their values.
                    switch (value.EventArgs.PropertyName)
                    {
                        // Nothing is refreshed for this property; the summon handler keeps using
                        // the TimeAttackEvent instance it read when SetBindingThis ran.
                        case "TimeAttackEvent":
                            break;
                        case "EventName":
                            SetEventName(ViewModel?.EventName);
                            break;
                        case "SummonableCount":
                            SetSummonableCount(ViewModel?.SummonableCount);
                            break;
                        case "LeagueName":
                            SetLeagueName(ViewModel?.LeagueName);
                            break;
                        case "Rank":
                            SetRank(ViewModel?.Rank);
                            break;
                        case "Record":
                            SetRecord(ViewModel?.Record);
                            break;
                        case "Description":
                            SetDescription(ViewModel?.Description);
                            break;
                        case "CanSummon":
                            SetCanSummon(ViewModel != null ? ViewModel.CanSummon : false);
                            break;
                    }
                });
            // Fills the view from a model that is already present, without waiting for a change
            // notification.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetEventName(ViewModel?.EventName);
                SetSummonableCount(ViewModel?.SummonableCount);
                SetLeagueName(ViewModel?.LeagueName);
                SetRank(ViewModel?.Rank);
                SetRecord(ViewModel?.Record);
                SetDescription(ViewModel?.Description);
                SetCanSummon(ViewModel != null ? ViewModel.CanSummon : false);
            }
            #endregion
        }
        #endregion
        #region Start
        protected override void StartInternal()
        {
            #region S1:Call bind OnStart
            // Runs before the labels are set, so the model values and bindings are in place first.
            OnStart();
            #endregion
            #region S2:Labels and button text are set
            _countLabelText.text = ScriptLocalization.TermDefinition_WarEventTimeAttackDialog.Title;
            _recordLabelText.text = ScriptLocalization.TermDefinition_EventContent.LeaderboardRank;
            _leagueLabelText.text = ScriptLocalization.TermDefinition_WarEventTimeAttackDialog.League;
            _rankingButton.Label = ScriptLocalization.TermDefinition_Common.Ranking;
            _descriptionHeaderText.text = ScriptLocalization.TermDefinition_EventDetailSummaryContent.EventOverview;
            _closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;
            // The close button alone gets the cancel sound here.
            _closeButton.Sound = SoundEffectNames.Cancel;
            #endregion
            #region S3: Registry "Close" bind
            // Closes without a TrakingInfo result, unlike the summon paths.
            Disposables.Add(
                _closeButton.Click
                    .Subscribe(() => Close()));
            #endregion
        }
        #endregion
        #region Binding .ctor
        /// <summary>
        /// Each call adds another pair of button subscriptions to Disposables, which ties their
        /// lifetime to that collection.
        /// </summary>
        private void SetBindingThis(WarEventTimeAttackDialogModel value)
        {
            // Read once per binding, so both handlers below act on this instance even if the model
            // later exposes a different one.
            var ta = value.TimeAttackEvent;
            #region Subscribes/Events
            Disposables.Add(
                _summonButton.Click
                    .Subscribe(() =>
                    {
                        // When a summon is possible, the boss is summoned asynchronously and the
                        // dialog closes at the returned position only on success. Otherwise, the
                        // dialog closes at the existing boss position, or stays open if there is
                        // none.
                        if (ta.CanSummon)
                        {
                            value.SummonTimeAttackFieldBossAsync(NavigationToken)
                                .OnSuccess(r =>
                                {
                                    Close(new TrakingInfo(r.Position, null));
                                })
                                .FireAndForget();
                        }
                        else
                        {
                            if (ta.Position != null)
                                Close(new TrakingInfo(ta.Position.Position, null));
                        }
                    })
            );
            Disposables.Add(
                _rankingButton.Click
                    .Subscribe(_ =>
                    {
                        // Uses this dialog's navigation token for the ranking request; the ranking
                        // dialog opens only if the request succeeds.
                        value.GetRankingDialogModel(this.GetNavigationToken())
                            .OnSuccess(r =>
                            {
                                // The dialog group makes the ranking dialog of the model.
                                Group.ShowModalDialogAsync(r).FireAndForget();
                            });
                    }));
            #endregion
        }
        #endregion
        #region Update
        private void SetEventName(string value)
        {
            _titleText.text = value;
        }
        private void SetSummonableCount(Fraction<int> value)
        {
            // Writes the fraction as numerator over denominator, for example Top 2 and Bottom 5
            // give "2/5".
            _countValeText.text = string.Format("{0}/{1}", value.Top, value.Bottom);
        }
        private void SetLeagueName(string value)
        {
            _leagueValeText.text = value;
        }
        private void SetRank(string value)
        {
            // Places the rank string into the localized template at its {0} placeholder.
            _rankValeText.text = string.Format(ScriptLocalization.TermDefinition_Common.RankFormat, value);
        }
        private void SetRecord(string value)
        {
            _recordValeText.text = value;
        }
        private void SetDescription(string value)
        {
            _descriptionText.text = value;
        }
        private void SetCanSummon(bool value)
        {
            // A true value shows the Summon term and false shows the Summoning term; this changes
            // only the label, while the click handler decides by ta.CanSummon.
            _summonButton.Label =
            value ?
                ScriptLocalization.TermDefinition_WarEventTimeAttackDialog.Summon :
                ScriptLocalization.TermDefinition_WarEventTimeAttackDialog.Summoning;
        }
        #endregion
    }
}
