/*
 * Unity dialog that shows one rank reward: a title and VIP icon for the rank, the description,
 * reward thumbnails with an indexed list, and a receive button whose state follows the reward's
 * state. OnStart binds the model in three ways: a full refresh when DataContext changes, a
 * single-field refresh for each property-change name, and an initial push if a model is already
 * present. StartInternal calls OnStart, sets the fixed labels and wires both buttons. Each button
 * closes the dialog with its own Result, which the caller receives.
 */
using System;
using System.ComponentModel;
using WelneLio;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using WelneLio.UI.Controls;
using System.Collections;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using TaskNavigation.Navigatables.Dialogs;

namespace Belsavio.Pages.Vip
{
    /// <summary>
    /// The attribute and the explicit IDataContextType member both report VipRankRewardDialogModel
    /// as the expected context.
    /// </summary>
    [DataContextType(typeof(VipRankRewardDialogModel))]
    public class VipRankRewardDialog : ResultDialogBase<VipRankRewardDialogModel.Result>, IComposite, IDataContextType, IAssetConsumer
    {
        /// <summary>
        /// The serialized fields are assigned in the Unity inspector.
        /// </summary>
        [SerializeField]
        private Text _titleText;

        [SerializeField]
        private Image _vipIconImage;

        [SerializeField]
        private Text _descriptionText;

        [SerializeField]
        private Text _rewardHeaderText;

        [SerializeField]
        private ListView _rewardThumbnailContentListView;

        [SerializeField]
        private ListView _rewardIndexedContentListView;

        [SerializeField]
        private CommonButton _receiveButton;

        [SerializeField]
        private CommonButton _closeButton;

        Type IDataContextType.DataContextType
        {
            get { return typeof(VipRankRewardDialogModel); }
        }

        /// <summary>
        /// The explicit cast throws InvalidCastException if DataContext is a non-null object of
        /// another type. A null DataContext gives null.
        /// </summary>
        public VipRankRewardDialogModel ViewModel
        {
            get { return (VipRankRewardDialogModel)DataContext; }
        }

        void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                // Returning on a null model leaves the view showing its previous content.
                if (ViewModel == null)
                {
                    return;
                }

                SetRank(ViewModel == null ? default(int) : ViewModel.Rank);
                SetDescription(ViewModel == null ? default(string) : ViewModel.Description);
                SetRewards(ViewModel == null ? default(RewardPlan[]) : ViewModel.Rewards);
                SetIndexedContents(ViewModel == null ? default(IList) : ViewModel.IndexedContents);
                SetType(ViewModel == null ? default(VipRankRewardContentModel.ContentType) : ViewModel.Type);
            });
            // The case strings must match the model's property names exactly, and unmatched names
            // are ignored.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "Rank":
                        SetRank(ViewModel == null ? default(int) : ViewModel.Rank);
                        break;

                    case "Description":
                        SetDescription(ViewModel == null ? default(string) : ViewModel.Description);
                        break;

                    case "Rewards":
                        SetRewards(ViewModel == null ? default(RewardPlan[]) : ViewModel.Rewards);
                        break;

                    case "IndexedContents":
                        SetIndexedContents(ViewModel == null ? default(IList) : ViewModel.IndexedContents);
                        break;

                    case "Type":
                        SetType(ViewModel == null ? default(VipRankRewardContentModel.ContentType) : ViewModel.Type);
                        break;
                }
            });

            // Covers a DataContext that was set before the subscriptions above existed.
            if (ViewModel != null)
            {
                SetRank(ViewModel == null ? default(int) : ViewModel.Rank);
                SetDescription(ViewModel == null ? default(string) : ViewModel.Description);
                SetRewards(ViewModel == null ? default(RewardPlan[]) : ViewModel.Rewards);
                SetIndexedContents(ViewModel == null ? default(IList) : ViewModel.IndexedContents);
                SetType(ViewModel == null ? default(VipRankRewardContentModel.ContentType) : ViewModel.Type);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();

            // These labels are fixed, so they are set once rather than bound.
            _rewardHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.Reward;
            _closeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Close;
            // SetType makes this button clickable only in the Delivered state.
            Disposables.Add(_receiveButton.Click.Subscribe(_ =>
            {
                Close(VipRankRewardDialogModel.Result.Receive);
            }));
            Disposables.Add(_closeButton.Click.Subscribe(_ =>
            {
                Close(VipRankRewardDialogModel.Result.Close);
            }));
        }

        /// <summary>
        /// The title formats the rank number. The icon loads asynchronously without being awaited,
        /// and the load is tied to CancelOnUnsubscribed.
        /// </summary>
        void SetRank(int value)
        {
            _titleText.text = string.Format(I2.Loc.ScriptLocalization.TermDefinition_VipRankRewardContent.RankRewardTitleFormat, value);
            _vipIconImage.SetVipIconAsync(this.GetAssetManager(), value, CancelOnUnsubscribed).FireAndForget();
        }

        void SetDescription(string value)
        {
            _descriptionText.text = value;
        }

        /// <summary>
        /// The list view renders the reward plans it receives as its DataContext.
        /// </summary>
        void SetRewards(RewardPlan[] value)
        {
            _rewardThumbnailContentListView.DataContext = value;
        }

        void SetIndexedContents(IList value)
        {
            _rewardIndexedContentListView.DataContext = value;
        }

        /// <summary>
        /// Delivered enables the button with the Complete label. NotAttained shows the same label
        /// but disabled. Received disables the button and shows the Received label. Any other value
        /// leaves the button unchanged.
        /// </summary>
        void SetType(VipRankRewardContentModel.ContentType mode)
        {
            switch (mode)
            {
                case VipRankRewardContentModel.ContentType.Delivered:
                    _receiveButton.Interactable = true;
                    _receiveButton.Label = I2.Loc.ScriptLocalization.TermDefinition_QuestDetailDialog.Complete;
                    break;
                case VipRankRewardContentModel.ContentType.NotAttained:
                    _receiveButton.Interactable = false;
                    _receiveButton.Label = I2.Loc.ScriptLocalization.TermDefinition_QuestDetailDialog.Complete;
                    break;
                case VipRankRewardContentModel.ContentType.Received:
                    _receiveButton.Interactable = false;
                    _receiveButton.Label = I2.Loc.ScriptLocalization.TermDefinition_VipRankRewardContent.Received;
                    break;
            }
        }
    }
}
