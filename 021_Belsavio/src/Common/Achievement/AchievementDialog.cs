/*
 * Dialog that lists achievements, titled either as alliance or personal achievements, and can open
 * the platform leaderboard. SetData takes an AchievementDialogModel and pushes its four properties
 * through write-only setters. SourcePropertyChanged re-pushes only the property named in a change
 * event. Score reporting, the Android icon check and the leaderboard button all read a
 * SocialController from the data bag.
 */
using System;
using System.Threading;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Platforms;
using TaskNavigation.Navigatables.Dialogs;
using Belsavio.Dialog;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.Pages.Alliance;
using Belsavio.Models;
using GeneratedCommon.Data;
using GeneratedCommon.Tasks;

namespace Belsavio.Common.Achievement
{
    [DataContextType(typeof(AchievementDialogModel))]
    public class AchievementDialog : DialogBase, IComposite, IDataContextType, IDialogUser
    {

        [SerializeField]
        private Text _titleText;

        [SerializeField]
        private Text _rankingLabelText;

        [SerializeField]
        private Text _weeklyLabelText;

        [SerializeField]
        private Text _totalLabelText;

        [SerializeField]
        private ListView _contentListView;

        [SerializeField]
        private GameObject _leaderbordIconGroup;

        [SerializeField]
        private CommonButton _showLeaderboardButton;

        [SerializeField]
        private CommonButton _closeButton;

        System.Type IDataContextType.DataContextType
        {
            get { return typeof(AchievementDialogModel); }
        }
        protected override void OnInitialized(CancellationToken ct)
        {
            // Labels and the close sound are set once here and do not change with the data
            // context.
            _rankingLabelText.text = ScriptLocalization.TermDefinition_Common.Ranking;
            _weeklyLabelText.text = ScriptLocalization.TermDefinition_AchievementDialog.Weekly;
            _totalLabelText.text = ScriptLocalization.TermDefinition_AchievementDialog.Overall;
            _showLeaderboardButton.Label = ScriptLocalization.TermDefinition_AchievementDialog.Leaderboard;

            _closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;
            _closeButton.Sound = SoundEffectNames.Cancel;

            // Both click subscriptions are held in Disposables; the leaderboard click opens the
            // platform UI through ShowLeaderboard.
            Disposables.Add(_showLeaderboardButton.Click.Subscribe(_ => ShowLeaderboard()));
            Disposables.Add(_closeButton.Click.Subscribe(_ => Close()));
        }

        [BindingProperty("IsAlliance")]
        public bool IsAlliance
        {
            set { _titleText.text = value ? ScriptLocalization.TermDefinition_AchievementDialog.AllianceAchievement : ScriptLocalization.TermDefinition_Common.Achievement; }
        }

        [BindingProperty("ContentModels")]
        public AchievementContentModel[] ContentModels
        {
            set
            {
                // The whole array is handed to the list view as its data context; the dialog keeps
                // no copy of it.
                _contentListView.DataContext = value;
            }
        }

        [BindingProperty("SocialLeaderboards")]
        public SocialLeaderboard[] SocialLeaderboards
        {
            set
            {
                // A null array, as alliance models and models for other players leave it, reports
                // nothing.
                if (value == null)
                {
                    return;
                }
                var controller = this.GetDataBagValue<SocialController>();
                // Scores are reported each time this property is set, including on every SetData
                // and on each change event for it. The task is not awaited, so the dialog neither
                // waits for nor sees the result.
                controller.ReportScoreAsync(value).FireAndForget();
            }
        }

        [BindingProperty("ActiveLeaderboardButton")]
        public bool ActiveLeaderboardButton
        {
            set
            {
                var controller = this.GetDataBagValue<SocialController>();
                // On Android the icon group is switched on whatever value is, while the button
                // itself follows value.
                if (controller.ClientPlatform == DataModels.ClientPlatformType.Android)
                {
                    _leaderbordIconGroup.SetActive(true);
                }
                _showLeaderboardButton.gameObject.SetActive(value);
            }
        }

        /// <summary>
        /// Opens the platform leaderboard screen through the same SocialController that the score
        /// report uses.
        /// </summary>
        private void ShowLeaderboard()
        {
            var controller = this.GetDataBagValue<SocialController>();
            controller.ShowLeaderboardUI();
        }

        public AchievementDialogModel ViewModel => (AchievementDialogModel)DataContext;
        protected override void SetData(object source)
        {
            // Same guard as the row view: a null source or a destroyed component is ignored, and a
            // wrong model type throws.
            if (source == null || this == null) return;
            var data = source as AchievementDialogModel;
            if (data == null)
                throw new InvalidCastException($"{source.GetType()} can't cast Belsavio.Common.Achievement.AchievementDialogModel");
            base.SetData(source);
            SetData(data);
        }
        private void SetData(AchievementDialogModel data)
        {
            // SocialLeaderboards is set before ActiveLeaderboardButton, so scores are reported
            // before the button is shown or hidden.
            IsAlliance = data.IsAlliance;
            ContentModels = data.ContentModels;
            SocialLeaderboards = data.SocialLeaderboards;
            ActiveLeaderboardButton = data.ActiveLeaderboardButton;
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var vm = DataContext as AchievementDialogModel;
            if (vm == null)
            {
                return;
            }
        }

        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var vm = DataContext as AchievementDialogModel;
            if (vm == null)
            {
                return;
            }

            // Each branch re-reads the model property of the same name, so a SocialLeaderboards
            // change reports scores again.
            if (e.PropertyName == "IsAlliance")
            {
                this.IsAlliance = vm.IsAlliance;
            }
            if (e.PropertyName == "ContentModels")
            {
                this.ContentModels = vm.ContentModels;
            }
            if (e.PropertyName == "SocialLeaderboards")
            {
                this.SocialLeaderboards = vm.SocialLeaderboards;
            }
            if (e.PropertyName == "ActiveLeaderboardButton")
            {
                this.ActiveLeaderboardButton = vm.ActiveLeaderboardButton;
            }

        }
    }
}
