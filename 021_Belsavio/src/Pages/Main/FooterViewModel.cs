/*
 * Holds the bindable state of the main footer: badge counts, the alliance boost flag, the valiant
 * skill badge, the unread announcement count, the current page group key and the key of the page
 * the travel button leads to. The constructor picks the first travel key from the navigator's
 * current page. OnFirstAttaching then seeds each badge value from the game models and subscribes
 * to their change streams, keeping each subscription in Disposables. Badge changes arrive through
 * OnBadgeChanged and are routed to the matching property. Navigate starts at most one page
 * navigation at a time through a coroutine.
 */
using System;
using System.Collections;
using System.ComponentModel;
using WelneLio.ComponentModel;
using Belsavio.Models;
using TaskNavigation.GroupNavigation;
using Belsavio.DataModels;
using Belsavio.Pages.City;
using Belsavio.Pages.Field;
using TaskNavigation.Navigation;
using WelneLio;
using SystemAsync;
using WelneLio.Inventories;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;


namespace Belsavio.Pages.Main
{
    public class FooterViewModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// Kind of page that was reached. City and Field set the travel button's target, and Other
        /// leaves it pointing at whichever of those two was seen last.
        /// </summary>
        private enum NavigateType : int
        {
            City,
            Field,
            Other,
        }

        /// <summary>
        /// Report and mail counts travel together, so a single property change updates both badge
        /// figures.
        /// </summary>
        public struct ReportBadgeInfo
        {
            public int ReportBadgeCount;
            public int MailBadgeCount;
            public ReportBadgeInfo(int reportBadgeCount, int mailBadgeCount)
            {
                ReportBadgeCount = reportBadgeCount;
                MailBadgeCount = mailBadgeCount;
            }
        }

        /// <summary>
        /// Pairs the alliance gift count with the boost flag, since a change to either rebuilds the
        /// whole value in OnAllianceBadgeChanged.
        /// </summary>
        public struct AllianceBadgeInfo
        {
            public int SystemGiftCount;
            public bool IsActiveAllianceBoost;
            public AllianceBadgeInfo(int systemGiftCount, bool isActiveAllianceBoost)
            {
                SystemGiftCount = systemGiftCount;
                IsActiveAllianceBoost = isActiveAllianceBoost;
            }
        }

        /// <summary>
        /// Backing store for every bindable footer value except PageKeyToNavigate; each property
        /// below passes a ref to one of its fields into SetProperty.
        /// </summary>
        public struct NotifyRecord
        {
            public int HelpRequest;
            public AllianceBadgeInfo AllianceBadge;
            public int SystemGiftCount;
            public bool IsActiveValiantBadge;
            public ReportBadgeInfo ReportBadge;
            public int OthersBadgeCount;
            public string NavigatedGroupModelKey;
            public bool HasTreasureBox;
        }
        private NotifyRecord _value;

        /// <summary>
        /// Event args are built once per property and reused for every change notification instead
        /// of being allocated on each set.
        /// </summary>
        private static readonly PropertyChangedEventArgs HelpRequestProperty = new PropertyChangedEventArgs(nameof(HelpRequest));
        private static readonly PropertyChangedEventArgs AllianceBadgeProperty = new PropertyChangedEventArgs(nameof(AllianceBadge));
        private static readonly PropertyChangedEventArgs SystemGiftCountProperty = new PropertyChangedEventArgs(nameof(SystemGiftCount));
        private static readonly PropertyChangedEventArgs IsActiveValiantBadgeProperty = new PropertyChangedEventArgs(nameof(IsActiveValiantBadge));
        private static readonly PropertyChangedEventArgs ReportBadgeProperty = new PropertyChangedEventArgs(nameof(ReportBadge));
        private static readonly PropertyChangedEventArgs OthersBadgeCountProperty = new PropertyChangedEventArgs(nameof(OthersBadgeCount));
        private static readonly PropertyChangedEventArgs NavigatedGroupModelKeyProperty = new PropertyChangedEventArgs(nameof(NavigatedGroupModelKey));
        private static readonly PropertyChangedEventArgs HasTreasureBoxProperty = new PropertyChangedEventArgs(nameof(HasTreasureBox));
        
        public int HelpRequest
        {
            get { return _value.HelpRequest; }
            set { SetProperty(ref _value.HelpRequest, value, HelpRequestProperty); }
        }

        public AllianceBadgeInfo AllianceBadge
        {
            get { return _value.AllianceBadge; }
            set { SetProperty(ref _value.AllianceBadge, value, AllianceBadgeProperty); }
        }

        public int SystemGiftCount
        {
            get { return _value.SystemGiftCount; }
            set { SetProperty(ref _value.SystemGiftCount, value, SystemGiftCountProperty); }
        }

        public bool IsActiveValiantBadge
        {
            get { return _value.IsActiveValiantBadge; }
            set { SetProperty(ref _value.IsActiveValiantBadge, value, IsActiveValiantBadgeProperty); }
        }

        public ReportBadgeInfo ReportBadge
        {
            get { return _value.ReportBadge; }
            set { SetProperty(ref _value.ReportBadge, value, ReportBadgeProperty); }
        }

        public int OthersBadgeCount
        {
            get { return _value.OthersBadgeCount; }
            set { SetProperty(ref _value.OthersBadgeCount, value, OthersBadgeCountProperty); }
        }

        public string NavigatedGroupModelKey
        {
            get { return _value.NavigatedGroupModelKey; }
            set { SetProperty(ref _value.NavigatedGroupModelKey, value, NavigatedGroupModelKeyProperty); }
        }

        public bool HasTreasureBox
        {
            get { return _value.HasTreasureBox; }
            set { SetProperty(ref _value.HasTreasureBox, value, HasTreasureBoxProperty); }
        }

        private BadgeModel BadgeModel
        {
            get { return _game.Badge; }
        }
        private AnnouncementModel AnnouncementModel
        {
            get { return _game.Announcement; }
        }
        private JobRepository JobRepository
        {
            get { return _game.Jobs.Repository; }
        }

        private PageGroupNavigator _navigator;
        private GameModel _game;

        public Chat.ChatViewModel Chat { get; private set; }

        /// <summary>
        /// The navigator's CurrentPage is read at once to set the initial PageKeyToNavigate, before
        /// any subscription exists, so the navigator must be non-null here.
        /// </summary>
        public FooterViewModel(GameModel game, PageGroupNavigator navigator)
        {
            _game = game;
            _navigator = navigator;
          
            var page = _navigator.CurrentPage;
            if (page is CityPage)
                OnNavigated(NavigateType.City);
            else if (page is FieldPage)
                OnNavigated(NavigateType.Field);
            else
                OnNavigated(NavigateType.Other);

            Chat = new Chat.ChatViewModel(_game.Chat);
        }


        /// <summary>
        /// Unlike the NotifyRecord-backed properties, this setter raises PropertyChanged on every
        /// assignment, even when the key is unchanged.
        /// </summary>
        private string _pageKeyToNavigate;
        private static readonly PropertyChangedEventArgs PageKeyToNavigateProperty = new PropertyChangedEventArgs(nameof(PageKeyToNavigate));
        public string PageKeyToNavigate
        {
            get { return _pageKeyToNavigate; }
            set
            {
                _pageKeyToNavigate = value;
                this.OnPropertyChanged(PageKeyToNavigateProperty);
            }
        }

        /// <summary>
        /// Remembers whether the last City or Field page seen was the field; it starts false, so an
        /// Other page at construction yields "City".
        /// </summary>
        private bool _isField;
        /// <summary>
        /// Points the travel button at the group not currently shown. City gives false == false, so
        /// the key is "Field"; Field gives true != false, so the key is "City". For Other, reverse
        /// is true and _isField keeps its last value: after Field, true == true gives "Field", and
        /// after City, false != true gives "City". The button therefore leads back to the last city
        /// or field page.
        /// </summary>
        private void OnNavigated(NavigateType type)
        {
            bool reverse = false;
            if (type == NavigateType.City)
            {
                _isField = false;
            }
            else if (type == NavigateType.Field)
            {
                _isField = true;
            }
            else
            {
                reverse = true;
            }
            
            PageKeyToNavigate = (_isField == reverse) ? "Field" : "City";
        }

        private Task _navigationTask;
        public void Navigate(string key)
        {
            // Only one navigation runs at a time; taps made while _navigationTask is running are
            // dropped.
            if (_navigationTask == null || _navigationTask.IsCompleted)
            {
                // The coroutine's task is not awaited here; the check above is the only guard
                // against overlapping navigations.
                TaskHelper.StartCoroutine(NavigateIterator(key)).FireAndForget();
            }
        }

        /// <summary>
        /// Stores the navigator's task so Navigate can see a navigation in progress, waits on it as
        /// a coroutine step, then clears the field so the next call is accepted.
        /// </summary>
        private IEnumerator NavigateIterator(string key)
        {
            _navigationTask = _navigator.NavigateAsync(key);
            yield return _navigationTask;
            _navigationTask = null;
        }

        /// <summary>
        /// Seeds each value from the models' current state before subscribing, so the footer is
        /// correct even if no change event fires.
        /// </summary>
        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();

            foreach (var b in BadgeModel.Badges)
            {
                OnBadgeChanged(b);
            }
            Disposables.Add(BadgeModel.BadgeChanged.Subscribe(r => OnBadgeChanged(r)));

            // The hero item may be null; the badge is computed only when an item is present, but
            // the subscription is made either way.
            var valiant = _game.Valiant.Repository.Hero;
            if (valiant.Item != null)
            {
                OnValiantChanged(valiant.Item);
            }
            Disposables.Add(valiant.Changed.Subscribe(x => OnValiantChanged(x.Item)));

            OthersBadgeCount = AnnouncementModel.UnreadCount;
            Disposables.Add(AnnouncementModel.UnreadCountChanged.Subscribe(x => OthersBadgeCount = x));

            // Each new page navigator decides the travel target by its type, in the same way the
            // constructor checks the page type.
            Disposables.Add(_navigator.PageNavigatorCreated.Subscribe(nextPageNavigator =>
            {
                if (nextPageNavigator is CityNavigator)
                    OnNavigated(NavigateType.City);
                else if (nextPageNavigator is FieldNavigator)
                    OnNavigated(NavigateType.Field);
                else
                    OnNavigated(NavigateType.Other);
            }));

            Disposables.Add(_navigator.PageNavigatedFrom.Subscribe(n =>
            {
                NavigatedGroupModelKey = _navigator.CurrentGroupKey;
            }));

            Disposables.Add(BadgeModel.HasTreasureBoxChanged.Subscribe(x => this.HasTreasureBox = x));

            // A boost change alone rebuilds the alliance badge, because AllianceBadgeInfo also
            // carries HasAllianceBoost.
            Disposables.Add(JobRepository.BoostChanged.Subscribe(() => OnAllianceBadgeChanged()));
        }

        /// <summary>
        /// Routes one changed badge to its footer property; types not listed in the switch are
        /// ignored. Report counts are requeried from the model, while help request and system gift
        /// take the count straight from the changed badge.
        /// </summary>
        private void OnBadgeChanged(Badge b)
        {
            switch (b.Type)
            {
                // Either type rebuilds both counts: report badges go to the report count, and
                // mail-report badges go to the mail count.
                case BadgeType.MailReport:
                case BadgeType.Report:
                    int r = BadgeModel.GetBadgesCount(BadgeType.Report);
                    int m = BadgeModel.GetBadgesCount(BadgeType.MailReport);
                    ReportBadge = new ReportBadgeInfo(r, m);
                    break;
                case BadgeType.HelpRequest:
                    HelpRequest = b.Count;
                    break;
                case BadgeType.AllianceGift:
                    OnAllianceBadgeChanged();
                    break;
                case BadgeType.SystemGift:
                    SystemGiftCount = b.Count;
                    break;
            }
        }

        private void OnAllianceBadgeChanged()
        {
            // This counts AllianceGift badges, not SystemGift ones, even though the value is
            // passed into the SystemGiftCount field.
            int sysGiftCount = BadgeModel.GetBadgesCount(BadgeType.AllianceGift);
            AllianceBadge = new AllianceBadgeInfo(sysGiftCount, JobRepository.HasAllianceBoost);
        }

        /// <summary>
        /// A missing hero never shows the badge; otherwise the badge is on when the hero can use a
        /// skill point. The cast requires the item to be a ValiantHero.
        /// </summary>
        private void OnValiantChanged(DataModels.Valiant valiant)
        {
            IsActiveValiantBadge = ((ValiantHero)valiant).IsMissing ? false : valiant.CanUseSkillPoint();
        }
    }
}
