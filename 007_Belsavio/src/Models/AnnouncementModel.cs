/*
 * Tracks which announcements and rotation banners the user has read, and keeps a count of unread
 * announcements. Two ReadManager instances hold the read ids, one for announcement outlines and
 * one for banners. Each is created lazily on first access, and any data under its old storage key
 * is migrated at that moment. Login and every later change of the repository's AnnouncementInfo
 * refresh both managers with the server's current id lists, which must happen before IsRead or Add
 * is used on them. The unread count is then recomputed and published through UnreadCountChanged,
 * API responses get IsRead flags, and opening a detail marks it read.
 */
using System;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.DataModels;
using WelneLio.Inventories;
using GeneratedCommon.Tasks;

namespace Belsavio.Models
{
    /// <summary>
    /// お知らせ管理
    /// </summary>
    public class AnnouncementModel : ChildModelBase
    {
        private ReadManager _outlineReadManager;
        private ReadManager _bannerReadManager;
        private Subject<int> _unreadCountChanged = new Subject<int>();
        private int _unreadCount;

        // 初回起動時の処理は初回アクセス時
        private ReadManager OutlineReadManager
        {
            get
            {
                // Built once on first access; Convert moves the old key into ReadAnnouncement
                // before the manager is constructed, so older read data is kept.
                if (_outlineReadManager == null)
                {
                    var storage = new WelneLio.Storage.LocalFolderKeyValueStorage(Parent.Storage.OpenFolder("Announcement"));
                    ReadManager.Convert(storage, "announcement", "ReadAnnouncement", Parent.Repository.Time);
                    _outlineReadManager = new ReadManager(storage, "ReadAnnouncement", Parent.Repository.Time);
                }

                return _outlineReadManager;
            }
        }


        private ReadManager BannerReadManager
        {
            get
            {
                if (_bannerReadManager == null)
                {
                    var storage = new WelneLio.Storage.LocalFolderKeyValueStorage(Parent.Storage.OpenFolder("Announcement"));
                    // Uses the same Announcement folder as the outline manager but its own keys,
                    // so the two id sets never mix.
                    ReadManager.Convert(storage, "rotationBanner", "ReadRotationBanner", Parent.Repository.Time);
                    _bannerReadManager = new ReadManager(storage, "ReadRotationBanner", Parent.Repository.Time);
                }

                return _bannerReadManager;
            }
        }


        protected override void OnLoggedIn(GetLoginDataResponse loginData)
        {
            OutlineReadManager.UpdateReadIds(loginData.SyncResult.AnnouncementInfo?.AnnouncementIds);
            BannerReadManager.UpdateReadIds(loginData.SyncResult.AnnouncementInfo?.RotationBannerIds);
            // Later changes arrive at OnAnnouncementInfoChanged; the subscription is kept in
            // Disposables alongside this model's other subscriptions.
            Disposables.Add(Parent.Repository.AnnouncementInfo.SubscribeItemChanged(OnAnnouncementInfoChanged));
        }


        private void OnAnnouncementInfoChanged(AnnouncementInfo info)
        {
            OutlineReadManager.UpdateReadIds(info?.AnnouncementIds);
            BannerReadManager.UpdateReadIds(info?.RotationBannerIds);
            // Runs after both managers are refreshed, so the count uses the read set just reloaded
            // from storage.
            UpdateUnreadCount(info);
        }


        /// <summary>
        /// 未読件数を取得
        /// </summary>
        /// <remarks>
        /// 値の参照と同時にアンダーフローを防いでいる。
        /// </remarks>
        public int UnreadCount
        {
            // A negative stored value reads as zero, and the setter notifies only on a real
            // change, so recomputing 3 and then 3 again emits nothing.
            get { return Math.Max(0, _unreadCount); }
            private set
            {
                if (_unreadCount == value) return;
                _unreadCount = value;
                _unreadCountChanged.OnNext(_unreadCount);
            }
        }


        /// <summary>
        /// お知らせ情報から未読件数を更新する。
        /// </summary>
        /// <remarks>
        /// 件数の増減による更新ではなく、
        /// 常にその時点の正しい状態の件数を設定して差分を取ることを状態更新の前提にしたいので
        /// UnreadCountの値の直接加減算はしない。
        /// </remarks>
        private void UpdateUnreadCount(AnnouncementInfo announcementInfo)
        {
            if (announcementInfo?.AnnouncementIds == null)
            {
                UnreadCount = 0;
                return;
            }

            // Counts listed ids missing from the outline read set; e.g. ids 1, 2 and 3 with only 2
            // read gives 2, and a null info or id list gives zero.
            UnreadCount = (announcementInfo.AnnouncementIds.Count(x => !OutlineReadManager.IsRead(x)));
        }


        public IObservable<int> UnreadCountChanged => _unreadCountChanged;


        /// <summary>
        /// 既読情報をリセットする。
        /// </summary>
        public void ClearReadIds()
        {
            OutlineReadManager.Clear();
            BannerReadManager.Clear();
        }


        public bool IsRead(int id) => OutlineReadManager.IsRead(id);


        /// <summary>
        /// 全てのお知らせが既読かどうか
        /// </summary>
        public bool IsReadAllAnnouncements => UnreadCount == 0;


        /// <summary>
        /// 指定ローテーションバナーを既読にします。
        /// </summary>
        /// <param name="banner"></param>
        public void ReadBanner(RotationBanner banner)
        {
            // Banners that open an announcement detail are not stored here; Resolve reads their
            // state from the outline set, which GetAnnouncementDetailAsync fills.
            if (banner.TransitionAction.Discriminator != TransitionActionType.AnnouncementDetail)
            {
                BannerReadManager.Add(banner.Id);
            }
        }


        private IAnnouncementApi Api => Parent.Api;


        public Task<GetAnnouncementOutlinesResponse> GetAnnouncementOutlinesAsync(CancellationToken ct) => Api.GetAnnouncementOutlinesAsync(ct).OnSuccess(result =>
        {
            Resolve(result.Outlines);
            Resolve(result.Banners);

            // Pinned outlines come first, then higher Order first (Order 5 before 3), then newer
            // DisplayDate first; a null list stays null.
            result.Outlines = result.Outlines
                ?.OrderBy(outline => outline, new WelneLio.DelegateComparer<AnnouncementOutline>((x, y) =>
                {
                    //1.最上位固定表示
                    if (x.IsTopOrder && !y.IsTopOrder) return -1;
                    if (!x.IsTopOrder && y.IsTopOrder) return 1;

                    //2.表示順
                    if (x.Order != y.Order) return y.Order.CompareTo(x.Order);

                    //3.表示日時
                    return y.DisplayDate.CompareTo(x.DisplayDate);
                }))
                .ToArray();

            return result;
        });


        public void Resolve(AnnouncementOutline[] outlines)
        {
            if (outlines == null) return;
            foreach (var outline in outlines) outline.IsRead = OutlineReadManager.IsRead(outline.Id);
        }

        public void Resolve(RotationBanner[] banners)
        {
            if (banners == null) return;
            foreach (var banner in banners)
            {
                // A banner that links to an announcement counts as read exactly when that
                // announcement is read, so opening the detail also marks the banner.
                if (banner.TransitionAction.Discriminator == TransitionActionType.AnnouncementDetail)
                {
                    var tad = (TransitionActionAnnouncementDetail)banner.TransitionAction;
                    banner.IsRead = OutlineReadManager.IsRead(tad.AnnouncementId);
                }
                else
                {
                    banner.IsRead = BannerReadManager.IsRead(banner.Id);
                }
            }
        }


        public Task<GetAnnouncementDetailResponse> GetAnnouncementDetailAsync(int id, CancellationToken ct) => Api.GetAnnouncementDetailAsync(id, ct).OnSuccess(result =>
        {
            // The flag is set before Add, so the first fetch of a detail reports it unread and
            // later fetches report it read.
            result.Outline.IsRead = OutlineReadManager.IsRead(id);

            if (!OutlineReadManager.IsRead(id))
            {
                OutlineReadManager.Add(id);
                // The count is recomputed only when a new id was added, using the repository's
                // current AnnouncementInfo.
                UpdateUnreadCount(Parent.Repository.AnnouncementInfo.Item);
            }
            return result;
        });


        public Task IncrementCollaborationCounterAsync(int masterId, CancellationToken ct) => Api.IncrementCollaborationCounterAsync(masterId, ct);


    }
}
