/*
 * Acts as a mock server tick that pushes changes into the shared SyncDifferenceBuffer each time
 * Update runs. Jobs handed in through AddJob and notifications built by the AddNotification
 * helpers wait in lists until the next Update flushes them, after which the lists are cleared.
 * Each Update also randomly raises badge counters, mirrors the alliance gift count, advances the
 * crystal castle and drops an expired world ability. On the fifth call it removes the user from
 * their alliance. Badge counts live in the repository and are read and written through properties
 * keyed by BadgeType.
 */
using System;
using Belsavio.DataModels;
using Belsavio.DataModels.Mock;
using System.Linq;
using System.Collections.Generic;
using Belsavio.Mock.Alliance;
using Belsavio.Mock.Field;
using GeneratedCommon.Reflection;


namespace Belsavio.Mock
{
    internal class PollingManager
    {
        SyncDifferenceBuffer _syncDifferenceBuffer;
        readonly AllianceManager _allianceManager;
        readonly AllianceGiftManager _allianceGiftManager;
        readonly MemorialTitleMock _memorialTitleMock;
        readonly FieldMock _fieldMock;
        readonly ChatManager _chatManager;

        /// <summary>
        /// Jobs queued by AddJob until the next Update sends them; each queued job is sent once.
        /// </summary>
        List<Job> _jobs = new List<Job>();

        Random _random = new Random();

        /// <summary>
        /// Counts Update calls; the alliance exit fires only when this reaches exactly 5.
        /// </summary>
        int _updateCount = 0;

        /// <summary>
        /// Badges are keyed by the integer value of their BadgeType, matching the set
        /// InitializeBadges yields.
        /// </summary>
        Badge GetBadge(BadgeType badgeType)
        => _syncDifferenceBuffer.Repository.Badges.GetItem((int)badgeType);

        /// <summary>
        /// Starting badge set, one badge per BadgeType used by the properties below. MailReport,
        /// NoticeReport, ProtectedReport and FieldBossHelpRequests start above zero; all the others
        /// start at zero.
        /// </summary>
        public static IEnumerable<Badge> InitializeBadges()
        {
            yield return new Badge(BadgeType.QuestCompleted, 0);
            yield return new Badge(BadgeType.HelpRequest, 0);
            yield return new Badge(BadgeType.Report, 0);
            yield return new Badge(BadgeType.MailReport, 3);
            yield return new Badge(BadgeType.NoticeReport, 4);
            yield return new Badge(BadgeType.ProtectedReport, 5);
            yield return new Badge(BadgeType.FieldBossHelpRequests, 1);
            yield return new Badge(BadgeType.AllianceGift, 0);
            yield return new Badge(BadgeType.SystemGift, 0);
            yield return new Badge(BadgeType.FriendshipPointStory, 0);
        }

        /// <summary>
        /// Each counter property reads the repository badge and writes through UpdateBadge, so ++
        /// on one both changes the stored count and records an update.
        /// </summary>
        internal int QuestCompleted
        {
            get => GetBadge(BadgeType.QuestCompleted).Count;
            set => UpdateBadge(BadgeType.QuestCompleted, value);
        }

        internal int HelpRequest
        {
            get => GetBadge(BadgeType.HelpRequest).Count;
            set => UpdateBadge(BadgeType.HelpRequest, value);
        }

        internal int Report
        {
            get => GetBadge(BadgeType.Report).Count;
            set => UpdateBadge(BadgeType.Report, value);
        }

        internal int MailReport
        {
            get => GetBadge(BadgeType.MailReport).Count;
            set => UpdateBadge(BadgeType.MailReport, value);
        }

        internal int NoticeReport
        {
            get => GetBadge(BadgeType.NoticeReport).Count;
            set => UpdateBadge(BadgeType.NoticeReport, value);
        }

        internal int ProtectedReport
        {
            get => GetBadge(BadgeType.ProtectedReport).Count;
            set => UpdateBadge(BadgeType.ProtectedReport, value);
        }

        internal int FieldBossHelp
        {
            get => GetBadge(BadgeType.FieldBossHelpRequests).Count;
            set => UpdateBadge(BadgeType.FieldBossHelpRequests, value);
        }

        internal int AllianceGift
        {
            get => GetBadge(BadgeType.AllianceGift).Count;
            set => UpdateBadge(BadgeType.AllianceGift, value);
        }

        internal int SystemGift
        {
            get => GetBadge(BadgeType.SystemGift).Count;
            set => UpdateBadge(BadgeType.SystemGift, value);
        }

        internal int FriendshipPointStory
        {
            get => GetBadge(BadgeType.FriendshipPointStory).Count;
            set => UpdateBadge(BadgeType.FriendshipPointStory, value);
        }

        /// <summary>
        /// Changes the repository's badge object in place, then records it in the buffer as an
        /// update rather than an addition.
        /// </summary>
        void UpdateBadge(BadgeType badgeType, int value)
        {
            var badge = GetBadge(badgeType);
            badge.Count = value;
            _syncDifferenceBuffer.Update(SyncRepositoryProperties.Badges, badge);
        }

        /// <summary>
        /// Next notification id; starts at 1, and only AddNotification advances it.
        /// </summary>
        int _notificationId = 1;

        /// <summary>
        /// Notifications waiting for the next flush in Update.
        /// </summary>
        List<Notification> _notifications = new List<Notification>();


        internal PollingManager(
            SyncDifferenceBuffer syncDifferenceBuffer,
            AllianceManager allianceManager,
            AllianceGiftManager allianceGiftManager,
            MemorialTitleMock memorialTitleMock,
            FieldMock fieldMock,
            ChatManager chatManager
        )
        {
            _syncDifferenceBuffer = syncDifferenceBuffer;
            _allianceManager = allianceManager;
            _allianceGiftManager = allianceGiftManager;
            _memorialTitleMock = memorialTitleMock;
            _fieldMock = fieldMock;
            _chatManager = chatManager;
            // The crystal castle test time is fixed at 20 seconds after construction, by the local
            // clock.
            CrystalCastleRobbedTime = DateTime.Now + TimeSpan.FromSeconds(20);
        }

        public void Update(DateTime currentServerTime, bool forceNotificate)
        {
            _updateCount++;
            if (_jobs.Any())
            {
                // Splits jobs into unfinished (true) and finished (false). Example: at 10:00 a job
                // finishing at 10:05 is updated, while one finishing exactly at 10:00 is removed,
                // since the test is strictly greater.
                var jobGroups = _jobs.GroupBy(job => job.FinishDate > currentServerTime);
                foreach (var grp in jobGroups)
                {
                    if (grp.Key)
                    {
                        _syncDifferenceBuffer.UpdateRange<Job>(SyncRepositoryProperties.Jobs, grp);
                    }
                    else
                    {
                        _syncDifferenceBuffer.RemoveRange(SyncRepositoryProperties.Jobs, grp);
                    }
                }
                // Clearing means each job is sent only once; a job that is still running must be
                // queued again to be resent.
                _jobs.Clear();
            }

            // Runs before the flush, so notifications added here go out in this same Update.
            RandomAddNotifications(forceNotificate);

            if (_notifications.Any())
            {
                _syncDifferenceBuffer.UpdateRange(SyncRepositoryProperties.Notifications, _notifications);
                _notifications.Clear();
            }

            RandomAddBadge();
            UpdateAllianceGift();
            // Any world news this adds lands in the queue after the flush above, so it is sent on
            // the following Update.
            UpdateFieldMockCrystalCastle(_fieldMock);
            UpdateWorldAbility();

            // _updateCount only rises, so this block can run on the fifth call alone; a user who
            // has no alliance at that moment never gets this exit.
            if (_updateCount == 5)
            {
                var user = _syncDifferenceBuffer.Repository.User.Item;
                if (user.HasAlliance)
                {
                    // LeaveAlliance needs the alliance id, so it must run before Alliance is
                    // cleared.
                    _allianceManager.LeaveAlliance(user.Alliance.Id, user);
                    user.Alliance = null;
                    user.AllianceMembership = null;
                    _syncDifferenceBuffer.Update(SyncRepositoryProperties.User, user);
                    // With the alliance gone, its help request badge and chat group are cleared
                    // too.
                    HelpRequest = 0;
                    _chatManager.RemoveAllianceChatGroup();
                }
            }
        }

        /// <summary>
        /// Set once the robbery has run, so it happens a single time.
        /// </summary>
        bool _crystalCastleRobbedFinishded;

        private void RobCrystalCastleTest()
        {
            if (!_crystalCastleRobbedFinishded && DateTime.Now > CrystalCastleRobbedTime)
            {
                _crystalCastleRobbedFinishded = true;
                var user = _syncDifferenceBuffer.Repository.User.Item;
                user.EffectiveTitleMasterId = null;
                // Sends a deep copy rather than the repository object itself, and ConfirmOnce is
                // called for the User property right after.
                _syncDifferenceBuffer.Update(SyncRepositoryProperties.User, user.DeepClone());
                _syncDifferenceBuffer.ConfirmOnce(SyncRepositoryProperties.User);
            }
        }

        DateTime CrystalCastleRobbedTime { get; }

        private void RandomAddNotifications(bool forceNotificate)
        {
            // About a 10% chance per call, or always when forced; AddNotificationInformation gives
            // the title its id prefix.
            if (forceNotificate || _random.Next(100) < 10)
                AddNotificationInformation("タイトル（テスト用テスト用テスト用テスト用テスト用）", $"木材:200,000 石材:555,555 鉱石:666,666 食料:777,777 魔石:888,888 経験値:999,999 シールドバリア(8時間)");
            // Next(100) is never below 0, so this block runs only when forceNotificate is set. It
            // needs at least one memorial title, since First() throws on an empty sequence.
            if (forceNotificate || _random.Next(100) < 0)
            {
                AddNotificationWorldNews("間もなく灼熱のイベントが開始されます。");
                AddNotificationMemorialTitle(_memorialTitleMock.UserMemorialTitles.First());
                AddNotificationImportantWorldNews("新覇王が誕生しました", "なんとかなんとかなんとか同盟が\nセントラルボスを討伐し、\nこのワールドの新覇王となりました。", 1);
                AddNotificationImportantWorldNews("トッテモツヨイモンスター撃破!!", "なんとかなんとかなんとか同盟が\nトッテモツヨイモンスターを討伐しました。", 2);
            }
            if (forceNotificate || _random.Next(100) < 10)
            {
                // The alert gets id 10000 from its constructor and is added directly, bypassing
                // both the queue and the running id counter.
                var notification = new NotificationAlert(10000, "攻撃されようとしてるテスト", "攻撃される攻撃される攻撃される攻撃される攻撃される攻撃される攻撃される攻撃される攻撃される攻撃される攻撃される攻撃される攻撃される", NotificationSoundType.Alert, 9);
                _syncDifferenceBuffer.Add<Notification>(SyncRepositoryProperties.Notifications, notification);
            }
        }

        private void RandomAddBadge()
        {
            // Next(100) is always below 100, so this block runs on every call; each counter below
            // then has its own 50% chance to rise by one.
            if (_random.Next(100) < 100)
            {
                if (_random.Next(100) < 50) this.HelpRequest++;
                if (_random.Next(100) < 50) this.Report++;
                if (_random.Next(100) < 50) this.MailReport++;
                if (_random.Next(100) < 50) this.NoticeReport++;
                if (_random.Next(100) < 50) this.ProtectedReport++;
                // Field boss help cycles 0, 1, 2, 3, 4, 0: a count above 3 wraps to zero, so 4
                // becomes 0.
                if (_random.Next(100) < 50) this.FieldBossHelp = this.FieldBossHelp > 3 ? 0 : this.FieldBossHelp + 1;
            }
        }

        private void UpdateAllianceGift()
        {
            // Copies the gift manager's count on every call, so the badge follows that count
            // instead of keeping its own.
            this.AllianceGift = _allianceGiftManager.GiftCount;
        }


        bool _showCrystalCastleFinished;

        private void UpdateFieldMockCrystalCastle(FieldMock fieldMock)
        {
            var c = fieldMock.CrystalCastle;
            c.Update();
            // The flag limits the finish news and the war event update to the first call after the
            // domination period ends.
            if (!_showCrystalCastleFinished && fieldMock.CrystalCastle.DominationPeriodFinished)
            {
                AddNotificationWorldNews("クリスタルキャッスル制圧戦は終了しました。");
                _showCrystalCastleFinished = true;
                // Replaces the war event with a wish-selecting phase ending two minutes from now,
                // then calls ConfirmOnce for war events.
                _syncDifferenceBuffer.Update<WarEvent>(
                    SyncRepositoryProperties.WarEvents,
                    new WarEventCrystalCastleWishSelecting(2, DateTime.Now, DateTime.Now + TimeSpan.FromMinutes(2), true, null, null, 0)
                );
                _syncDifferenceBuffer.ConfirmOnce(SyncRepositoryProperties.WarEvents);
            }
        }

        private void UpdateWorldAbility()
        {
            var worldAbility = _syncDifferenceBuffer.Repository.WorldAbility.Item;
            // A null ability is skipped; expiry is judged by the repository's server time, not by
            // the time passed to Update.
            if (worldAbility?.IsExpired(_syncDifferenceBuffer.Repository.Time.CurrentServerTime) == true)
            {
                _syncDifferenceBuffer.Remove(SyncRepositoryProperties.WorldAbility, worldAbility);
                _syncDifferenceBuffer.ConfirmOnce(SyncRepositoryProperties.WorldAbility);
            }
        }

        private void AddNotificationInformation(string title, string description)
        {
            // The title is prefixed with the id AddNotification is about to assign, for example
            // (7) for id 7.
            var notification = new NotificationInformation
            {
                Title = $"({_notificationId}){title}",
                Description = description,
                ImageId = 1
            };
            AddNotification(notification);
        }

        private void AddNotificationAlert(string title, string description)
        {
            var notification = new NotificationAlert
            {
                Title = $"({_notificationId}){title}",
                Description = description,
                ImageId = 10
            };
            AddNotification(notification);
        }

        private void AddNotificationMemorialTitle(MemorialTitleDetail memorialTitle)
        {
            var content = new NotificationMemorialTitle
            {
                Title = memorialTitle.Name + "の称号を獲得",
                Description = memorialTitle.Description,
                MemorialTitle = memorialTitle.Outline
            };
            AddNotification(content);
        }



        private void AddNotificationWorldNews(string description)
        {
            // World news has an empty title; only the description carries the text.
            var content = new NotificationWorldNews
            {
                Title = "",
                Description = description,
            };
            AddNotification(content);
        }

        private void AddNotificationImportantWorldNews(string title, string description, int imageId)
        {
            var content = new NotificationImportantWorldNews
            {
                Title = title,
                Description = description,
                ImageId = imageId
            };
            AddNotification(content);
        }

        private void AddNotification(Notification notification)
        {
            // Ids are unique and rising within this manager; the notification then waits in the
            // queue until Update flushes it.
            notification.Id = _notificationId;
            _notificationId++;
            _notifications.Add(notification);
        }

        internal void AddJob(Job job)
        {
            // The job is not sent now; on the next call, Update decides whether it is updated or
            // removed.
            _jobs.Add(job);
        }
    }
}
