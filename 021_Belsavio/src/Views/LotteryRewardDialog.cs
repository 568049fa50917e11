/*
 * Shows a lottery reward dialog bound to a LotteryRewardDialogModel: the title follows the model's
 * Name and the candidate list follows its Rewards. OnStart, run from StartInternal, applies both
 * values once if a model is already present. After that it reapplies them whenever the data
 * context is replaced or the model reports a change to "Name" or "Rewards". With rewards, the
 * description group is shown and the list text is cleared; without, the group is hidden and a
 * localized notice fills the list text. The close button gets a localized label, the cancel sound
 * and a click handler that closes the dialog.
 */
using System;
using System.Linq;
using I2.Loc;
using Belsavio.Models;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using static I2.Loc.ScriptLocalization;

using RewardPlan = Belsavio.DataModels.RewardPlan;

namespace Belsavio.Views
{
    [DataContextType(typeof(LotteryRewardDialogModel))]
    public class LotteryRewardDialog
        : DialogBase
        , IDataContextType
    {
        [SerializeField]
        private Text _titleText;
        [SerializeField]
        private GameObject _descriptionGroup;
        [SerializeField]
        private Text _descriptionText;
        [SerializeField]
        private Text _rewardHeaderText;
        [SerializeField]
        private Text _rewardListText;
        [SerializeField]
        private ListView _rewardContentListView;
        [SerializeField]
        private CommonButton _closeButton;

        /// <summary>
        /// Reports the same model type as the attribute above, so both ways of asking for the
        /// context type agree.
        /// </summary>
        Type IDataContextType.DataContextType
        {
            get { return typeof(LotteryRewardDialogModel); }
        }

        public LotteryRewardDialogModel ViewModel
        {
            // The cast throws if DataContext holds another non-null type; a null context gives
            // null, which every caller checks first.
            get { return (LotteryRewardDialogModel)DataContext; }
        }

        #region General callback

        // 汎用的な処理はここ

        private void OnStart()
        {
            DataContextChanged
                .Subscribe(dc =>
                {
                    // Switching the context to null leaves the last shown title and rewards on
                    // screen.
                    if (ViewModel == null)
                    {
                        return;
                    }

                    SetName(ViewModel?.Name);
                    SetRewards(ViewModel?.Rewards);
                });

            SourcePropertyChangedEvent
                .Subscribe(value =>
                {
                    // These strings must equal the model's property names exactly; a change to any
                    // other property is ignored.
                    switch (value.EventArgs.PropertyName)
                    {
                        case "Name":
                            SetName(ViewModel?.Name);
                            break;
                        case "Rewards":
                            SetRewards(ViewModel?.Rewards);
                            break;
                        default:
                            break;
                    }
                });

            // Covers a model assigned before the subscriptions above existed, since no change
            // event would report it afterwards.
            if (ViewModel != null)
            {
                SetName(ViewModel?.Name);
                SetRewards(ViewModel?.Rewards);
            }
        }

        #endregion

        protected override void StartInternal()
        {
            // The bindings are set up before the static texts and the close button are configured.
            OnStart();

            _rewardHeaderText.text = TermDefinition_LotteryRewardDialog.LotteryCandidateList;
            _descriptionText.text = TermDefinition_LotteryRewardDialog.WillObtainOneFromTheFollowingCandiates;
            _closeButton.Label = TermDefinition_Common.Close;

            _closeButton.Sound = SoundEffectNames.Cancel;

            Disposables.Add(
                _closeButton.Click
                    .Subscribe(() => Close()));
        }

        #region Binding callback

        // Viewバインド値が変更された流れで動くメソッドはここ

        private void SetName(string value)
        {
            _titleText.text = value;
        }

        private void SetRewards(RewardPlan[] value)
        {
            // Example: two rewards give hasRewards true, so the list text is empty and the
            // description group is visible; zero rewards hide the group and show the notice
            // instead.
            var hasRewards = value.EmptyIfNull().Any();
            _rewardListText.text = hasRewards ? string.Empty : TermDefinition_LotteryRewardDialog.ContentsOfThisChestAreDisclosed;
            _descriptionGroup.SetActive(hasRewards);

            // The list view gets the array exactly as passed, without the empty check applied
            // above.
            _rewardContentListView.DataContext = value;
        }

        #endregion
    }
}
