/*
 * Shows a quest's details in a dialog that returns a bool: its title, type icon, description and
 * rewards, split across two lists. QuestDetailDialogModel partitions the quest's rewards. Jukebox,
 * costume part and auto rewards go to the small list as indexed content models, and every other
 * type goes to the large list as plain reward plans. The dialog binds on start and on each data
 * context change. Its complete button is enabled only for completed quests and closes the dialog
 * with true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using TaskNavigation.Navigatables.Dialogs;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.Quests
{
    [DataContextType(typeof(QuestDetailDialogModel))]
    public class QuestDetailDialog : ResultDialogBase<bool>, IComposite, IDataContextType, IAssetConsumer
    {
        public QuestDetailDialog()
        {
        }

        #region ビュー定義

        [SerializeField] Text _titleText;
        [SerializeField] Image _typeIconImage;
        [SerializeField] Text _descriptionText;
        [SerializeField] Text _rewardHeaderText;
        [SerializeField] ListView _largeContentListView;
        [SerializeField] ListView _smallContentListView;
        [SerializeField] CommonButton _closeButton;
        /// <summary>
        /// The first element serves as the complete button, so the list must hold at least one
        /// button or CompleteButton throws.
        /// </summary>
        [SerializeField] List<CommonButton> _footerButtons;
 
        #endregion

        Type IDataContextType.DataContextType
        {
            get { return typeof(QuestDetailDialogModel); }
        }

        public QuestDetailDialogModel ViewModel
        {
            get { return (QuestDetailDialogModel)DataContext; }
        }

        /// <summary>
        /// Binds at once when a model is present and again on each data context change; null models
        /// are skipped.
        /// </summary>
        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) return;
                SetQuestType(ViewModel == null ? default(QuestType) : ViewModel.QuestType);
                SetName(ViewModel == null ? default(String) : ViewModel.Name);
                SetDescription(ViewModel == null ? default(String) : ViewModel.Description);
                SetIsCompleted(ViewModel == null ? default(Boolean) : ViewModel.IsCompleted);
                SetLargeRewards(ViewModel == null ? default(RewardPlan[]) : ViewModel.LargeRewards);
                SetSmallRewards(ViewModel == null ? default(IndexedRewardContentModel[]) : ViewModel.SmallRewards);
                return;
            });
            if (ViewModel != null)
            {
                SetQuestType(ViewModel == null ? default(QuestType) : ViewModel.QuestType);
                SetName(ViewModel == null ? default(String) : ViewModel.Name);
                SetDescription(ViewModel == null ? default(String) : ViewModel.Description);
                SetIsCompleted(ViewModel == null ? default(Boolean) : ViewModel.IsCompleted);
                SetLargeRewards(ViewModel == null ? default(RewardPlan[]) : ViewModel.LargeRewards);
                SetSmallRewards(ViewModel == null ? default(IndexedRewardContentModel[]) : ViewModel.SmallRewards);
            }
        }

        private CommonButton CompleteButton
        {
            get { return _footerButtons[0]; }
        }

        /// <summary>
        /// Binding runs first, then labels, sounds and click handlers are set. The button
        /// subscriptions go to Disposables rather than to the per-context disposables.
        /// </summary>
        protected override void StartInternal()
        {
            OnStart();
            _rewardHeaderText.text = ScriptLocalization.TermDefinition_Common.Reward;
            CompleteButton.Label = ScriptLocalization.TermDefinition_QuestDetailDialog.Complete;
            _closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;
            CompleteButton.Sound = SoundEffectNames.Ok;
            _closeButton.Sound = SoundEffectNames.Cancel;
            // Only this button closes with true, which becomes the dialog's bool result.
            Disposables.Add(CompleteButton.Click.Subscribe(_ => Close(true)));
            Disposables.Add(_closeButton.Click.Subscribe(() => Close()));
        }

        void SetName(String value)
        {
            _titleText.text = value;
        }

        void SetQuestType(QuestType value)
        {
            ImageExtensions.SetQuestIconAsync(_typeIconImage, this.GetAssetManager(), (Int32) value).FireAndForget();
        }

        void SetDescription(String value)
        {
            _descriptionText.text = value;
        }

        void SetLargeRewards(RewardPlan[] value)
        {
            // An empty array hides the list view entirely instead of showing an empty list.
            _largeContentListView.gameObject.SetActive(value.Any());
            _largeContentListView.ItemsSource = value;
        }

        void SetSmallRewards(IndexedRewardContentModel[] value)
        {
            _smallContentListView.gameObject.SetActive(value.Any());
            _smallContentListView.ItemsSource = value;
        }

        void SetIsCompleted(Boolean value)
        {
            // Enabled only when the quest is completed; otherwise the button stays visible but
            // cannot be pressed.
            CompleteButton.Interactable = value;
        }
    }
    public class QuestDetailDialogModel
    {
        public QuestDetailDialogModel(Quest quest)
        {
            Quest = quest;
            QuestType = quest.QuestType;
            Name = quest.Name;
            Description = quest.Description;
            IsCompleted = quest.IsCompleted ?? false;
            // The grouping is deferred, so each FirstOrDefault below re-runs it. It yields at most
            // two groups, keyed true and false, and a missing group gives null, which EmptyIfNull
            // handles. Rewards [Jukebox, Gem, Auto] give large [Gem] and small [Jukebox, Auto],
            // keeping their original order.
            var rewards = Quest.Rewards.GroupBy(x => IsLarge(x));
            var larges = rewards.FirstOrDefault(x => x.Key);
            LargeRewards = larges.EmptyIfNull().ToArray();
            var smalls = rewards.FirstOrDefault(x => !x.Key);
            SmallRewards =
                smalls.EmptyIfNull().Select(x => new IndexedRewardContentModel(x)).ToIndexedArray();
        }

        public Quest Quest { get; private set; }

        public QuestType QuestType { get; private set; }

        public String Name { get; private set; }

        public String Description { get; private set; }

        public Boolean IsCompleted { get; private set; }

        public RewardPlan[] LargeRewards { get; private set; }

        public IndexedRewardContentModel[] SmallRewards { get; private set; }

        /// <summary>
        /// Only three types are small; any other discriminator, including values added to the enum
        /// later, counts as large.
        /// </summary>
        Boolean IsLarge(RewardPlan r)
        {
            switch (r.Discriminator)
            {
                case RewardPlanType.Jukebox:
                case RewardPlanType.CostumeParts:
                case RewardPlanType.Auto:
                    return false;
                default:
                    return true;
            }
        }
    }
}
