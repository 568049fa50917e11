/*
 * Drives the ranking screen from a bound RankingViewModel: it labels and wires four tab toggles
 * and a switch button, starts a load when a tab turns on, and shows the resulting categories in a
 * list view. SetData runs on binding, pushes the current ContentModels, then calls
 * OnDataInitialized. Later "ContentModels" change notifications refresh the list. Callers receive
 * user actions as tasks: a detail result from the list, the ranking target chosen with the switch
 * button, or a return click.
 */
using System; 
using System.Linq; 
using System.Threading; 
using System.Threading.Tasks;
using WelneLio; 
using WelneLio.UI.Controls; 
using Belsavio.Controls;
using Belsavio.DataModels; 
using Belsavio.Dialog;
using I2.Loc;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using UnityEngine;
using UnityEngine.UI;
using GeneratedCommon.Tasks; 
using System.Collections.Generic;

namespace Belsavio.Pages.Rankings
{
    [DataContextType(typeof(RankingViewModel))]
    public class RankingView : CommonView, IComposite, IDataContextType, IDialogUser, IHelpDialogUser
    {
        [SerializeField] private Text _titleText;
        [SerializeField] private CommonButton _switchButton;
        [SerializeField] private Text _contentListText;
        [SerializeField] private ListView _contentListView;
        [SerializeField] private ScrollRectManager _scrollManager;
        /// <summary>
        /// Order matters: indexes 0 to 3 are user weekly, user total, alliance weekly and alliance
        /// total. OnDataInitialized touches all four, so the list needs at least four entries.
        /// </summary>
        [SerializeField] private List<CommonToggle> _tabToggles;
        [SerializeField] private CommonButton _returnButton;

        /// <summary>
        /// Emits the target the switch button asks for; AwaitSwitchRankingTarget completes with the
        /// next value pushed here.
        /// </summary>
        private Subject<RankingTarget> _switchRankingTargetClicked = new Subject<RankingTarget>();

        Type IDataContextType.DataContextType
        {
            get { return typeof(RankingViewModel); }
        }

        private CommonToggle UserWeeklyTab { get { return _tabToggles[0]; } }
        private CommonToggle UserTotalTab { get { return _tabToggles[1]; } }
        private CommonToggle AllianceWeeklyTab { get { return _tabToggles[2]; } }
        private CommonToggle AllianceTotalTab { get { return _tabToggles[3]; } }

        protected override void StartInternal()
        {
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
        }

        [BindingProperty("ContentModels")]
        public RankingCategoryContentModel[] ContentModels
        {
            set
            {
                // A null or empty array shows the no-ranking message, and any entry clears it. The
                // list view receives the value either way, null included.
                _contentListText.text = value.EmptyIfNull().Any() ? string.Empty : ScriptLocalization.TermDefinition_RankingView.NoRankingFound;
                _contentListView.DataContext = value;
            }
        }

        private void OnDataInitialized(RankingViewModel data)
        {
            var SelectedRankingTarget = data.SelectedRankingTarget;
            var SelectedPeriodType = data.SelectedPeriodType;

            var Toggle = GetTabFromType(SelectedRankingTarget, SelectedPeriodType);
            // The tab matching the current target and period is turned on before the tab
            // subscriptions below are added.
            Toggle.IsOn = true;

            switch (SelectedRankingTarget)
            {
                case RankingTarget.User:
                case RankingTarget.Alliance:
                    _titleText.text = ScriptLocalization.TermDefinition_Common.Ranking;
                    InitializeTab(UserWeeklyTab, RankingTarget.User, PeriodType.Weekly);
                    InitializeTab(UserTotalTab, RankingTarget.User, PeriodType.Total);
                    InitializeTab(AllianceWeeklyTab, RankingTarget.Alliance, PeriodType.Weekly);
                    InitializeTab(AllianceTotalTab, RankingTarget.Alliance, PeriodType.Total);
                    AllianceWeeklyTab.gameObject.SetActive(true);
                    AllianceTotalTab.gameObject.SetActive(true);
                    break;
                // Within-alliance rankings reuse the first two toggles with plain period labels
                // and hide the two alliance tabs.
                case RankingTarget.AllianceMember:
                    _titleText.text = ScriptLocalization.TermDefinition_RankingView.RankingWithinAlliance;
                    InitializeTab(UserWeeklyTab, RankingTarget.AllianceMember, PeriodType.Weekly);
                    InitializeTab(UserTotalTab, RankingTarget.AllianceMember, PeriodType.Total);
                    AllianceWeeklyTab.gameObject.SetActive(false);
                    AllianceTotalTab.gameObject.SetActive(false);
                    break;
            }
            _switchButton.Label = (data.SelectedRankingTarget == RankingTarget.AllianceMember)
                ? ScriptLocalization.TermDefinition_RankingView.All
                : ScriptLocalization.TermDefinition_RankingView.WithinAlliance;
            // The switch button is shown only when the player is in an alliance.
            _switchButton.gameObject.SetActive(data.HasAlliance);
            
            DataContextDisposables.Add(_switchButton.Click.Subscribe(_ =>
            {
                // The target is read at click time from the group model, not taken from the value
                // seen at initialization. User or Alliance asks for AllianceMember, and
                // AllianceMember asks for User.
                switch (data.SelectedRankingTarget)
                {
                    case RankingTarget.User:
                    case RankingTarget.Alliance:
                        _switchRankingTargetClicked.OnNext(RankingTarget.AllianceMember);
                        break;
                    case RankingTarget.AllianceMember:
                        _switchRankingTargetClicked.OnNext(RankingTarget.User);
                        break;
                }
            }));
        }

        private void InitializeTab(CommonToggle toggle, RankingTarget rankingType, PeriodType periodType)
        {
            switch (rankingType)
            {
                case RankingTarget.User:
                case RankingTarget.Alliance:
                    // For example, User with Total fills RankingFormat with the individual name
                    // and the bracketed overall name; Alliance with Weekly uses the alliance name
                    // and the bracketed weekly name.
                    var targetName = (rankingType == RankingTarget.User) ? ScriptLocalization.TermDefinition_RankingView.Indivisual : ScriptLocalization.TermDefinition_Common.Alliance;
                    var periodName = (periodType == PeriodType.Total) ? ScriptLocalization.TermDefinition_RankingView.OverallWithBrackets : ScriptLocalization.TermDefinition_RankingView.WeeklyWithBrackets;
                    var label = string.Format(ScriptLocalization.TermDefinition_RankingView.RankingFormat, targetName, periodName);
                    toggle.Label = label;
                    break;
                case RankingTarget.AllianceMember:
                    toggle.Label = periodType == PeriodType.Total
                        ? ScriptLocalization.TermDefinition_RankingView.Overall
                        : ScriptLocalization.TermDefinition_RankingView.Weekly;
                    break;
            }
            // Each toggle change calls ChangeTab with the target and period bound here; the
            // subscription is kept in DataContextDisposables with the switch button's.
            DataContextDisposables.Add(toggle.IsOnChanged.AsObservable().Subscribe(isOn => ChangeTab(rankingType, periodType, isOn)));
        }

        private void ChangeTab(RankingTarget rankingType, PeriodType periodType, bool isOn)
        {
            // Toggles turning off are ignored, so a tab switch starts one load, from the toggle
            // that turns on.
            if (isOn == false)
                return;
            // The scroll manager is called only after a successful load; the task is not awaited
            // here.
            ViewModel.LoadAsync(rankingType, periodType)
                .OnSuccess(() => _scrollManager.SetVerticalNormalizedPosition(null))
                .FireAndForget();
        }

        private CommonToggle GetTabFromType(RankingTarget rankingType, PeriodType periodType)
        {
            switch (rankingType)
            {
                case RankingTarget.Alliance:
                    return periodType == PeriodType.Total ? AllianceTotalTab : AllianceWeeklyTab;
                // Unknown targets fall to the user tabs. AllianceMember maps to the same two
                // toggles, matching the ones InitializeTab reuses for it.
                case RankingTarget.User:
                default:
                    return periodType == PeriodType.Total ? UserTotalTab : UserWeeklyTab;
                case RankingTarget.AllianceMember:
                    return periodType == PeriodType.Total ? UserTotalTab : UserWeeklyTab;
            }
        }

        public Task<int> AwaitShowDetail(CancellationToken ct)
        {
            // Completes with the first int result the list view reports, or as ct dictates.
            return _contentListView.ViewResultAsObservable<int>().ToFirstTask(ct);
        }

        public Task<RankingTarget> AwaitSwitchRankingTarget(CancellationToken ct)
        {
            return _switchRankingTargetClicked.ToFirstTask(ct);
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            // The cancel sound is set before waiting for the first click.
            _returnButton.Sound = SoundEffectNames.Cancel;
            return _returnButton.Click.ToFirstTask(ct);
        }

        public RankingViewModel ViewModel
        {
            get { return (RankingViewModel)DataContext; }
        }

        protected override void SetData(object source)
        {
            // Null sources are ignored. If the base type is a Unity object, a destroyed instance
            // also compares equal to null here.
            if (source == null || this == null) return;

            var data = source as RankingViewModel;
            // Any other source type throws, with that type in the message, before the base class
            // sees it.
            if (data == null) throw new InvalidCastException(string.Format("{0} can't cast Belsavio.Pages.Rankings.RankingViewModel", source.GetType()));

            base.SetData(source);
            SetData(data);
        }

        private void SetData(RankingViewModel data)
        {
            // Content is pushed before OnDataInitialized, so the list and empty message are set
            // before the tabs and buttons.
            ContentModels = data.ContentModels;
            OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var source = DataContext as RankingViewModel;
            if (source == null) return;
        }

        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var source = DataContext as RankingViewModel;
            if (source == null) return;

            // The name must match the "ContentModels" args that RankingViewModel raises; other
            // property names change nothing in this view.
            if (e.PropertyName == "ContentModels") ContentModels = source.ContentModels;
        }
    }
}
