/*
 * Drives the main alliance page from an AlliancePageModel. SetData pushes every bound property
 * into the header, summary texts and button badges, and SourcePropertyChanged repeats that for a
 * single property when the source reports a change. Menu buttons and the applicant button push an
 * AllianceMenuResult into a subject that callers observe through MenuSelected. The management
 * button is handled separately by AwaitManagementMenuSelected, which reopens the management dialog
 * until a real choice is made. The leave button runs a confirmation coroutine that ends in
 * ViewModel.LeaveAllianceAsync.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using TaskNavigation.Navigatables.Dialogs;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.ResourceModel;

namespace Belsavio.Pages.Alliance
{
    [DataContextType(typeof(AlliancePageModel))]
    public class AllianceView : CommonView, IAssetConsumer, IDialogUser
    {
        /// <summary>
        /// Choices reported through MenuSelected, emitted by the buttons wired in OnInitialized.
        /// </summary>
        public enum AllianceMenuResult
        {
            Attack,
            Reinforcements,
            ProvisioningResources,
            Members,
            AllianceGift,
            FieldBossHelpRequest,
            AllianceHelpRequest,
            Applicants,
            AllianceBoard,
            RankingAllianceMember,
        }

        [SerializeField] private Text _titleText;

        [SerializeField] private CommonButton _leaveAllianceButton;
        [SerializeField] private CommonButton _managementButton;
        [SerializeField] private CommonButton _lobiButton;
        [SerializeField] private CommonButton _bbsButton;
        [SerializeField] private CommonBadge _bbsBadge;
        [SerializeField] private CommonButton _rankingButton;

        [SerializeField] private Image _symbolImage;
        [SerializeField] private GameObject _memorialTitleGroup;
        [SerializeField] private Image _memorialTitleImage;
        [SerializeField] private Text _memorialTitleText;
        [SerializeField] private Text _tagText;
        [SerializeField] private Text _nameText;

        [SerializeField] private Text _levelLabelText;
        [SerializeField] private Text _levelText;

        [SerializeField] private Slider _expSlider;
        [SerializeField] private Text _expSliderText;

        /// <summary>
        /// Label and value texts share indices: 0 is the leader, 1 the members, 2 the power and 3
        /// the power ranking. Value 0 is filled by Detail, value 1 by Outline, and values 2 and 3
        /// by Achievements, so each list needs at least four entries.
        /// </summary>
        [SerializeField] private List<Text> _summaryLabelTexts;
        [SerializeField] private List<Text> _summaryValueTexts;

        /// <summary>
        /// Every menu click is emitted here. A plain Subject keeps no history, so observers of
        /// MenuSelected see only clicks made after they subscribe.
        /// </summary>
        private Subject<AllianceMenuResult> _menuSelected = new Subject<AllianceMenuResult>();

        [SerializeField] private CommonButton _applicantButton;

        /// <summary>
        /// The order is fixed: 0 rally attack, 1 rally defense, 2 transport, 3 members, 4 gift, 5
        /// field boss help request, 6 help. The accessors below read these indices, so the list
        /// needs at least seven buttons in that order.
        /// </summary>
        [SerializeField] private List<CommonButton> _menuButtons;

        private CommonButton AllianceAttackeButton => _menuButtons[0];
        private CommonButton AllianceDefenseButton => _menuButtons[1];
        private CommonButton TransportButton => _menuButtons[2];
        private CommonButton MemberButton => _menuButtons[3];
        private CommonButton AllianceGiftButton => _menuButtons[4];
        private CommonButton FieldBossHelpRequestButton => _menuButtons[5];
        private CommonButton HelpRequestButton => _menuButtons[6];

        protected override void OnInitialized(CancellationToken ct)
        {
            _titleText.text = ScriptLocalization.TermDefinition.Alliance;

            _leaveAllianceButton.Label = ScriptLocalization.TermDefinition_Common.LeaveAlliance;
            // The initialization token is handed to the leave coroutine, and the task is not
            // awaited, so a click only starts the dialog flow.
            _leaveAllianceButton.Click.Subscribe(() => { TaskHelper.StartCoroutine(LeaveAllianceIterator(ct)).FireAndForget(); });

            _managementButton.Label = ScriptLocalization.TermDefinition.ManagementAllianceMenu;

            _summaryLabelTexts[0].text = ScriptLocalization.TermDefinition_Common.AllianceLeader;
            _summaryLabelTexts[1].text = ScriptLocalization.TermDefinition.AllianceMember;
            _summaryLabelTexts[2].text = ScriptLocalization.TermDefinition.AlliancePower;
            _summaryLabelTexts[3].text = ScriptLocalization.TermDefinition.AlliancePowerRanking;

            // Each menu button gets its label and click handler here. The management button gets
            // only its label, because its clicks are read by ManagementMenuSelectedIterator.
            InitializeButton(AllianceAttackeButton, AllianceMenuResult.Attack, ScriptLocalization.TermDefinition_Common.RallyAttack);
            InitializeButton(AllianceDefenseButton, AllianceMenuResult.Reinforcements, ScriptLocalization.TermDefinition_Common.RallyDefense);
            InitializeButton(MemberButton, AllianceMenuResult.Members, ScriptLocalization.TermDefinition.AllianceMember);
            InitializeButton(AllianceGiftButton, AllianceMenuResult.AllianceGift, ScriptLocalization.TermDefinition.AllianceGift);
            InitializeButton(FieldBossHelpRequestButton, AllianceMenuResult.FieldBossHelpRequest, ScriptLocalization.TermDefinition.AllianceHelpRequest);
            InitializeButton(HelpRequestButton, AllianceMenuResult.AllianceHelpRequest, ScriptLocalization.TermDefinition.AllianceHelp);
            InitializeButton(_bbsButton, AllianceMenuResult.AllianceBoard,
                ScriptLocalization.TermDefinition_AllianceView.BulletinBoard);
            InitializeButton(_rankingButton, AllianceMenuResult.RankingAllianceMember,
                ScriptLocalization.TermDefinition_AllianceView.Ranking);
            AllianceGiftButton.Name = "AllianceGiftButton";

            // The applicant button is shown here, but the CanApproveApplicants binding sets its
            // visibility again whenever data is applied.
            _applicantButton.Click
                .Subscribe(_ => { _menuSelected.OnNext(AllianceMenuResult.Applicants); });
            _applicantButton.gameObject.SetActive(true);
        }

        private void OnDataInitialized(AlliancePageModel data)
        {
            // Each data set adds one click subscription to DataContextDisposables; a click opens
            // the localized URL.
            DataContextDisposables.Add(_lobiButton.Click.Subscribe(() =>
                Application.OpenURL(ScriptLocalization.TermDefinition_Common.LobiUrl)));
            // The button is hidden when the localized URL is null or empty.
            _lobiButton.IsVisible = string.IsNullOrEmpty(ScriptLocalization.TermDefinition_Common.LobiUrl) == false;
        }

        [BindingProperty]
        public AllianceDetail Detail
        {
            set
            {
                _summaryValueTexts[0].text = value.LeaderName;
                // A missing applicant count shows as a badge of 0.
                SetBadge(_applicantButton, value.ApplicantsCount ?? 0);
            }
        }

        [BindingProperty]
        public GetAllianceAchievementsForAlliancePageResponse Achievements
        {
            set
            {
                // Without a power achievement, the power and ranking texts keep whatever they
                // showed before.
                if (value.PowerAchievement == null)
                    return;
                _summaryValueTexts[2].text = value.PowerAchievement.Point;
                // A total rank of 0 shows the unranked text; any other rank goes through
                // ToSeparateString and then the localized rank format.
                _summaryValueTexts[3].text = value.PowerAchievement.TotalRank != 0
                    ? string.Format(ScriptLocalization.TermDefinition_Common.RankFormat, value.PowerAchievement.TotalRank.ToSeparateString())
                    : ScriptLocalization.TermDefinition.Unranked;
            }
        }

        [BindingProperty]
        public AllianceOutline Outline
        {
            set
            {
                // The symbol load is cancelled on destroy, while the memorial icon load below uses
                // the unsubscribe token instead.
                _symbolImage.SetAllianceSymbolAsync(this.GetAssetManager(), value.IconImageId, CancelOnDestroy);
                _tagText.text = value.GetDisplayAllianceTag();
                _nameText.text = value.Name;

                _levelLabelText.text = ScriptLocalization.TermDefinition.AllianceLevel;
                _levelText.text = value.Level.ToString();

                value.SetLevelParameter(_expSlider, _expSliderText);

                // The member count and the maximum are joined by the localized delimiter; for
                // example, 12 and 30 give 12, the delimiter, then 30.
                _summaryValueTexts[1].text = value.MemberCount + ScriptLocalization.TermDefinition.DelimiterSlash +
                                             value.MaxMember;

                var memorialTitle = value.MemorialTitle;
                // The group is hidden when there is no title. The icon and text are updated only
                // when a title exists, so they keep the last title while hidden.
                _memorialTitleGroup.SetActive(memorialTitle != null);
                if (memorialTitle != null)
                {
                    _memorialTitleImage.SetMemorialTitleIconAsync(this.GetAssetManager(), memorialTitle, CancelOnUnsubscribed);
                    _memorialTitleText.text = memorialTitle.Name;
                }
            }
        }

        [BindingProperty]
        public bool IsLeader
        {
            // The leave button is hidden for the leader and shown for everyone else.
            set => _leaveAllianceButton.gameObject.SetActive(!value);
        }

        [BindingProperty]
        public bool CanApproveApplicants
        {
            // This binding decides the applicant button's final visibility after OnInitialized has
            // shown it.
            set => _applicantButton.gameObject.SetActive(value);
        }

        [BindingProperty]
        public int HelpRequestCount
        {
            set => SetBadge(HelpRequestButton, value);
        }

        [BindingProperty]
        public int FieldBossHelpRequestCount
        {
            set => SetBadge(FieldBossHelpRequestButton, value);
        }

        [BindingProperty]
        public int GiftCount
        {
            set => SetBadge(AllianceGiftButton, value);
        }

        [BindingProperty]
        public bool IsActiveAllianceBoardBadge
        {
            // The board badge takes a count, so true becomes 1 and false becomes 0.
            set => _bbsBadge.SetData(value ? 1 : 0);
        }

        [BindingProperty]
        public int AllianceAttackCount
        {
            set => SetBadge(AllianceAttackeButton, value);
        }

        [BindingProperty]
        public int AllianceDefenseCount
        {
            set => SetBadge(AllianceDefenseButton, value);
        }

        /// <summary>
        /// Each click emits the fixed type passed in, so several buttons can share the one subject.
        /// </summary>
        private void InitializeButton(CommonButton button, AllianceMenuResult type, string labelText)
        {
            button.Label = labelText;
            button.Click.Subscribe(_ => { _menuSelected.OnNext(type); });
        }

        /// <summary>
        /// The badge is looked up among the button's children at call time; a button without a
        /// CommonBadge ignores the count.
        /// </summary>
        private void SetBadge(CommonButton button, int count)
        {
            var badge = button.GetComponentInChildren<CommonBadge>();
            if (badge != null)
            {
                badge.SetData(count);
            }
        }


        internal IObservable<AllianceMenuResult> MenuSelected => _menuSelected;

        /// <summary>
        /// Opens the leave confirmation and waits for it; yes leaves the alliance, anything else ends
        /// the coroutine.
        /// </summary>
        private IEnumerator LeaveAllianceIterator(CancellationToken ct)
        {
            // The confirmation names what still blocks leaving, such as gifts not yet received.
            var message = string.Join("\n", new[] { ScriptLocalization.TermDefinition.LeaveFromAlliance }.Concat(ViewModel.GetValidationAllianceLeavingMessage()));
            var messageBoxResult = this.GetDialogGroup().ShowConfirmationMessageAsync(message, ct, CommonDialogMode.YesNo);
            yield return messageBoxResult;
            // A cancelled or faulted dialog counts the same as No, since leaving goes ahead only
            // when the task ran to completion with a true result.
            if (messageBoxResult.Status != TaskStatus.RanToCompletion || !messageBoxResult.Result)
                yield break;
            // The coroutine waits on the leave request, so it ends only after that task finishes.
            yield return ViewModel.LeaveAllianceAsync();
        }

        /// <summary>
        /// Show a management menu on each management button click and wait for the result.
        /// </summary>
        internal Task<AllianceManagementMenuResult> AwaitManagementMenuSelected(CancellationToken ct) =>
            TaskHelper.StartCoroutine<AllianceManagementMenuResult>(
                callback => ManagementMenuSelectedIterator(callback, ct));

        /// <summary>
        /// Reports only the menu choice of the dialog result to the callback that completes the
        /// task returned by AwaitManagementMenuSelected; a plain close waits for the next click.
        /// </summary>
        private IEnumerator ManagementMenuSelectedIterator(Action<AllianceManagementMenuResult> callback,
            CancellationToken ct)
        {
            // Cancellation ends the loop without calling the callback.
            while (!ct.IsCancellationRequested)
            {
                yield return _managementButton.Click.ToFirstTask(ct);
                // Throws OperationCanceledException when cancellation ended the click wait, so no
                // dialog opens after cancellation.
                ct.ThrowIfCancellationRequested();
                var messageBoxResult = this.GetDialogGroup().ShowModalResultDialogAsync<AllianceManagementMenuResult>(ViewModel.CreateAllianceManagementMenuDialogModel(), ct);
                yield return messageBoxResult;
                var result = messageBoxResult.Result;
                if (result == AllianceManagementMenuResult.Close)
                    continue;

                callback(result);
                yield break;
            }
        }

        public AlliancePageModel ViewModel => (AlliancePageModel)DataContext;

        protected override void SetData(object source)
        {
            // A null source is ignored, and so is a call on a component that Unity has already
            // destroyed, since it compares equal to null.
            if (source == null || this == null) return;

            var json = source as AlliancePageModel;
            if (json == null) { throw new InvalidCastException(source.GetType().ToString() + " can't cast Belsavio.Pages.Alliance.AlliancePageModel"); }

            // The base handling runs before any value reaches the controls.
            base.SetData(source);

            SetData(json);
        }

        /// <summary>
        /// Values are pushed in a fixed order, and OnDataInitialized runs last, after every control
        /// has its value.
        /// </summary>
        private void SetData(AlliancePageModel data)
        {
            this.Detail = data.Detail;
            this.Achievements = data.Achievements;
            this.Outline = data.Outline;
            this.IsLeader = data.IsLeader;
            this.CanApproveApplicants = data.CanApproveApplicants;
            this.HelpRequestCount = data.HelpRequestCount;
            this.FieldBossHelpRequestCount = data.FieldBossHelpRequestCount;
            this.GiftCount = data.GiftCount;
            this.IsActiveAllianceBoardBadge = data.IsActiveAllianceBoardBadge;
            this.AllianceAttackCount = data.AllianceAttackCount;
            this.AllianceDefenseCount = data.AllianceDefenseCount;

            OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var viewModel = DataContext as AlliancePageModel;
            if (viewModel == null) { return; }
        }

        protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            // Each reported property name refreshes only its own controls. Names must match the
            // model's property names exactly, and unlisted names are ignored.
            var viewModel = DataContext as AlliancePageModel;
            if (viewModel == null) { return; }

            if (e.PropertyName == "Detail") {
                this.Detail = viewModel.Detail;
            }

            if (e.PropertyName == "Achievements") {
                this.Achievements = viewModel.Achievements;
            }

            if (e.PropertyName == "Outline") {
                this.Outline = viewModel.Outline;
            }

            if (e.PropertyName == "IsLeader") {
                this.IsLeader = viewModel.IsLeader;
            }

            if (e.PropertyName == "CanApproveApplicants") {
                this.CanApproveApplicants = viewModel.CanApproveApplicants;
            }

            if (e.PropertyName == "HelpRequestCount") {
                this.HelpRequestCount = viewModel.HelpRequestCount;
            }

            if (e.PropertyName == "FieldBossHelpRequestCount") {
                this.FieldBossHelpRequestCount = viewModel.FieldBossHelpRequestCount;
            }

            if (e.PropertyName == "GiftCount") {
                this.GiftCount = viewModel.GiftCount;
            }

            if (e.PropertyName == "IsActiveAllianceBoardBadge") {
                this.IsActiveAllianceBoardBadge = viewModel.IsActiveAllianceBoardBadge;
            }

            if (e.PropertyName == "AllianceAttackCount") {
                this.AllianceAttackCount = viewModel.AllianceAttackCount;
            }

            if (e.PropertyName == "AllianceDefenseCount") {
                this.AllianceDefenseCount = viewModel.AllianceDefenseCount;
            }

        }
    }
}
