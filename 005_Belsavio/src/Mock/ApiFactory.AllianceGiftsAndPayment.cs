/*
 * Mock handlers for alliance, wish, title-holder, alliance board, blacklist, system gift, login
 * bonus and payment API calls, all answered in process without a server. Most handlers get a sync
 * difference buffer from GetSyncDifferenceBuffer, read or change repository items such as the
 * user, badges or blacklist, and return what the buffer confirms inside the response. State that
 * lasts between calls lives in the alliance, gift, blacklist and payment managers and in fields
 * such as _allianceBoardItems, _selectedWishIds and _giftNum. The Initialize methods register
 * handlers on Api. Most responses arrive after a random 300–800 ms Delay, GetSystemGifts returns
 * at once, and BuySkuItemMock waits a fixed 1.5 seconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UniRx;

using GeneratedCommon;
using GeneratedCommon.Api;
using GeneratedCommon.Reflection;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.Inventories;
using GeneratedCommon.Rts;

using Belsavio.DataModels;
using Belsavio.DataModels.Mock;
using Belsavio.Field.DataModels;

using Belsavio.Mock.Alliance;
using Belsavio.Mock.Blacklist;
using Belsavio.Mock.Field;
using Belsavio.Mock.Item;

namespace Belsavio.Mock
{
    public partial class ApiFactory : IApiFactory
    {
        #region Alliance
        Task<GetRecommendedAllianceResponse> GetRecommendedAlliance(Null dummy)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            var user = syncDiff.Repository.User.Item;
            var reqs = _allianceManager.List.Where(a => a.Detail.IsRecommended == true).Select(a => a.Detail.Outline).ToArray();
            // A coin flip simulates paging: an odd random value gives a null token, meaning no
            // further page, and an even one gives token 1.
            int? nextToken;
            if (_random.Next() % 2 != 0)
                nextToken = null;
            else
                nextToken = 1;
            return WithDelay(new GetRecommendedAllianceResponse(reqs, nextToken, syncDiff.Confirm()));
        }

        Task<SearchAllianceResponse> SearchAllianceMock(SearchAllianceRequest request)
        {
            // The match is an ordinal, case-sensitive substring test on name or tag, so an empty
            // word matches every alliance.
            var list = _allianceManager.List.Where(a => a.Outline.Name.Contains(request.Word) || a.Outline.Tag.Contains(request.Word)).Select(a => a.Detail.Outline).ToArray();
            return WithDelay(new SearchAllianceResponse(list));
        }

        Task<GetApplicantsResponse> GetApplicants(Null dummy)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            var user = syncDiff.Repository.User.Item;
            // First throws when no alliance lists the current user as a member, so this handler
            // assumes the user has already joined one, for example through GetAllianceDetail.
            var alliance = _allianceManager.List.First(a => a.Members.Any(m => m.User.Id == user.Id));
            return WithDelay(new GetApplicantsResponse(alliance.Applicants.ToArray()));
        }

        Task<GetAllianceDetailResponse> GetAllianceDetail(GetAllianceDetailRequest req)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            var user = syncDiff.Repository.User.Item;
            // A null Id means the caller's own alliance, read from user.Alliance.
            var id = req.Id != null ? req.Id.Value : user.Alliance.Id;
            var alliance = _allianceManager.List.FirstOrDefault(a => a.Detail.Id == id);

            // An unknown id falls back to the first alliance in the list, so the handler returns
            // some detail even when the id matches nothing.
            if (alliance == null)
                alliance = _allianceManager.List.First();

            // Only for a request about the caller's own alliance (no Id), if the chosen alliance
            // does not list the user, the user is joined to it with 50 passed to Join. Later
            // member lookups such as GetApplicants then find the user.
            if (req.Id == null && alliance != null && !alliance.Members.Any(m => m.User.Id == user.Id))
            {
                alliance.Join(user, 50);
            }

            // True when the user appears among the alliance's applicants.
            bool? hasApplication = alliance.Applicants.Any(a => a.User.Id == user.Id);

            var response = new GetAllianceDetailResponse(alliance.Detail, hasApplication);
            return WithDelay(response);
        }

        Task<GetAllianceAchievementsForAlliancePageResponse> GetAllianceAchievementsForAlliancePage(Null arg)
        {
            var response = new GetAllianceAchievementsForAlliancePageResponse();
            // The same random value in 0–9999 supplies both the display string and the numeric
            // field, and a second random number fills the next argument.
            var value = _random.Next(10000);
            response.PowerAchievement = new AchievementRanking("パワー", value.ToString(), value, _random.Next(10000), 0);
            response.LastAggregatedDateTime = DateTime.Now;
            return WithDelay(response);
        }

        Task<GetAllianceAchievementsForAllianceProfilePageResponse> GetAllianceAchievementsForAllianceProfilePage(GetAllianceAchievementsForAllianceProfilePageRequest arg)
        {
            // Builds the four profile rankings the same way as the alliance page does, each from a
            // fresh random value, all stamped with the current time.
            var response = new GetAllianceAchievementsForAllianceProfilePageResponse();
            var value = _random.Next(10000);
            response.PowerAchievement = new AchievementRanking("パワー", value.ToString(), value, _random.Next(10000), 0);
            value = _random.Next(10000);
            response.FieldBossKillsAchievement = new AchievementRanking("フィールドボス討伐", value.ToString(), value, _random.Next(10000), 0);
            value = _random.Next(10000);
            response.SoldierKillsAchievementByAttack = new AchievementRanking("攻撃時討伐兵士", value.ToString(), value, _random.Next(10000), 0);
            value = _random.Next(10000);
            response.SoldierKillsAchievementByDefense = new AchievementRanking("防御時討伐兵士", value.ToString(), value, _random.Next(10000), 0);
            response.LastAggregatedDateTime = DateTime.Now;
            return WithDelay(response);
        }

        Task<GetAllianceGiftsResponse> GetAllianceGifts(Null dummy)
        {
            // The response is built from DeepClone of the gift collection, while OpenAllianceGifts
            // returns the manager's collection object directly.
            var item = _allianceGiftManager.AllianceGiftCollection.DeepClone();
            var difference = GetSyncDifferenceBuffer();
            // The AllianceGift badge is set to the number of gifts in the returned collection, so
            // the badge and the list agree in this response.
            difference.Update(
                SyncRepositoryProperties.Badges,
                new Badge(BadgeType.AllianceGift, item.Items.Count()));

            // Only the first badge of the once-confirmed difference goes into the response.
            var response = new GetAllianceGiftsResponse(item, difference.ConfirmOnce().Badges.FirstOrDefault());
            return WithDelay(response);
        }

        Task<OpenAllianceGiftsResponse> OpenAllianceGifts(OpenAllianceGiftsRequest req)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            // Gifts are acquired before GiftCount is read below, so the badge shows how many
            // remain after this opening. Receive puts the rewards into the difference.
            var reward = _allianceGiftManager.AcquireGiftRewards(req.Ids);
            syncDiff.Receive(reward);

            // First throws if the repository has no AllianceGift badge.
            var badge = syncDiff.Repository.Badges.Items.First(x => x.Type == BadgeType.AllianceGift);
            badge.Count = _allianceGiftManager.GiftCount;
            syncDiff.Update(SyncRepositoryProperties.Badges, badge);

            var gift = _allianceGiftManager.AllianceGiftCollection;
            var response = new OpenAllianceGiftsResponse(gift, syncDiff.Confirm());
            return WithDelay(response);
        }

        Task<AdministerAllianceResponse> AdministerAlliance(AdministerAllianceRequest req)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            var user = syncDiff.Repository.User.Item;
            var alliance = _allianceManager.GetAlliance(user);

            var isAllianceDeleted = false;
            // Actions run in request order. An action the user may not perform throws
            // InvalidOperationException, and the actions before it in the list have already been
            // applied by then.
            foreach (var a in req.Authority)
            {
                if (!a.CanAdminister(user))
                    throw new InvalidOperationException();

                _allianceManager.AdministerAlliance(user, a);
                if (a.Discriminator == AllianceAdministrationType.Dissolve)
                    isAllianceDeleted = true;
            }

            // After a dissolve the user is cleared of alliance and membership, the user update is
            // synced, pending help requests are reset to 0, and the alliance chat group is
            // removed. The response then carries a null detail.
            if (isAllianceDeleted)
            {
                user.Alliance = null;
                user.AllianceMembership = null;
                syncDiff.Update(SyncRepositoryProperties.User, user);

                PollingManager.HelpRequest = 0;
                ChatManager.RemoveAllianceChatGroup();
                return WithDelay(new AdministerAllianceResponse((AllianceDetail)null, syncDiff.Confirm()));
            }
            // Without a dissolve the response carries the alliance detail and no sync difference.
            return WithDelay(new AdministerAllianceResponse(alliance.Detail, null));
        }

        Task<GetAllianceMemorialTitlesResponse> GetAllianceMemorialTitles(GetAllianceMemorialTitlesRequest req)
        {
            // The request is ignored, and the titles come from the static mock list.
            var response = new GetAllianceMemorialTitlesResponse(MemorialTitleMock.AllianceMemorialTitles.ToArray());
            return WithDelay(response);
        }

        /// <summary>
        /// load all members of alliance
        /// </summary>
        Task<GetAllianceMembersResponse> GetAllianceMembers(GetAllianceMembersRequest req)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            var user = syncDiff.Repository.User.Item;
            var alliance = _allianceManager.GetAlliance(user);
            var members = alliance.Members;
            // The authority check uses _myUser, while the alliance comes from the repository's
            // user.
            if (AllianceAuthorityTypeExtensions.HasFlag(_myUser.AllianceAuthorityType, AllianceAuthorityType.SeeLastLoginDateTime))
            {
                var mm_wenn_das_so_ist = members.ToList();
                mm_wenn_das_so_ist.ForEach((x) =>
                {
                    // Each member gets a random last login time. An even random value places it
                    // within the past day (up to 86,400 seconds ago), otherwise within the past
                    // 730 days.
                    x.LastLoginDate = _random.Next() % 2 == 0 ? DateTime.Now.Subtract(TimeSpan.FromSeconds(_random.Next((int)TimeSpan.FromDays(1).TotalSeconds))) : DateTime.Now.Subtract(TimeSpan.FromSeconds(_random.Next((int)TimeSpan.FromDays(730).TotalSeconds)));
                });
            }

            var response = new GetAllianceMembersResponse(alliance.Members);
            return WithDelay(response);
        }
        #endregion

        #region DecideWish

        /// <summary>
        /// 希望ワールドアビリティ選択
        /// </summary>
        Task<GetWishesResponse> GetWishes(Null dummy)
        {
            return WithDelay(new GetWishesResponse(GetWishesInternal().ToArray()));
        }

        /// <summary>
        /// Fixed list of five master ids, yielded in the same order on every call.
        /// </summary>
        IEnumerable<int> GetWishesInternal()
        {
            yield return 5000;
            yield return 5100;
            yield return 5200;
            yield return 5010;
            yield return 5300;
        }

        Task<Null> DesideWish(DecideWishRequest req)
        {
            // Replaces any earlier selection.
            _selectedWishIds = req.WorldAbilityMasterId;
            return WithDelay((Null)null);
        }
        #endregion

        #region EffectiveTitleHolder
        /// <summary>
        /// EffectiveTitleHolder
        /// </summary>
        Task<GetEffectiveTitleHoldersResponse> GetEffectiveTitleHolders(GetEffectiveTitleHoldersRequest arg)
        {
            var response = new GetEffectiveTitleHoldersResponse();
            // One outline per even id from 1 to the number of effective titles. For example, 5
            // titles give ids 2 and 4, so two outlines, each with names and alliance ids derived
            // from its id and a random number as the second argument.
            response.Outlines = Enumerable.Range(1, _masters.EffectiveTitles.Count())
                .Where(id => id % 2 == 0)
                .Select(id => new UserOutlineForWorldSearch(
                    new UserOutline(0, null, id, 0, string.Format("プレイヤー名{0}", id), new AllianceSummary(id, "アライアンス名", null, 0), null, id),
                    _random.Next()))
                .ToArray();

            return WithDelay(response);
        }
        #endregion

        #region AllianceBoard

        /// <summary>
        /// 連合ボード項目新規作成
        /// </summary>
        Task<Null> AddAllianceBoardItem(AddAllianceBoardItemRequest arg)
        {
            // Marking an item important first clears the flag on every existing item, so only the
            // latest important item keeps it. UpdateAllianceBoardItem does the same.
            if (arg.IsImportant)
                UnsetImportant();

            // The new id is the current item count. With three items, the new item gets id 3.
            var id = _allianceBoardItems == null ? 0 : _allianceBoardItems.Count();
            var item = new AllianceBoardItem(id, arg.Subject, arg.Body, _myUser.ToOutline(), DateTime.Now, arg.IsImportant);
            _allianceBoardItems.Add(item);

            return WithDelay((Null)null);
        }

        /// <summary>
        /// 連合ボード項目更新
        /// </summary>
        Task<Null> UpdateAllianceBoardItem(UpdateAllianceBoardItemRequest arg)
        {
            if (arg.IsImportant)
                UnsetImportant();

            // Counts the items before the first one whose Id matches. If none matches, the index
            // equals the count and points past the end.
            var index = _allianceBoardItems.TakeWhile(x => x.Id != arg.Id).Count();
            var item = _allianceBoardItems[index];
            // A null or empty subject or body keeps the old value, while IsImportant is always
            // overwritten with the request's flag.
            item.Subject = string.IsNullOrEmpty(arg.Subject) ? item.Subject : arg.Subject;
            item.Body = string.IsNullOrEmpty(arg.Body) ? item.Body : arg.Body;
            item.LastUpdatedDate = DateTime.Now;
            item.IsImportant = arg.IsImportant;

            return WithDelay((Null)null);
        }

        void UnsetImportant()
        {
            foreach (var item in _allianceBoardItems)
                item.IsImportant = false;
        }

        /// <summary>
        /// 連合ボード項目削除
        /// </summary>
        Task<Null> RemoveAllianceBoardItem(RemoveAllianceBoardItemRequest arg)
        {
            // An unknown id is ignored, and the call still succeeds after the delay.
            var item = _allianceBoardItems.FirstOrDefault(x => x.Id == arg.Id);
            if (item != null)
                _allianceBoardItems.Remove(item);
            return WithDelay((Null)null);
        }

        /// <summary>
        /// 連合ボード項目一覧取得
        /// </summary>
        Task<GetAllianceBoardItemsResponse> GetAllianceBoardItems(Null arg)
        {
            var response = new GetAllianceBoardItemsResponse();

            // An empty board is seeded with 1 to 10 generated items, ids 0 through n-1, so
            // removing every item causes a new set to be generated on the next read.
            if (!_allianceBoardItems.Any())
            {
                foreach (var i in Enumerable.Range(0, _random.Next(10) + 1))
                {
                    var item = CreateAllianceBoardItem(i);
                    _allianceBoardItems.Add(item);
                }
            }

            response.Items = _allianceBoardItems.ToArray();

            return WithDelay(response);
        }

        AllianceBoardItem CreateAllianceBoardItem(int id)
        {
            var subject = string.Format("記事{0}", id);
            var body = string.Join("", Enumerable.Range(1, 20).Select(k => string.Format("テスト投稿{0}", id)).ToArray());
            // The author is the leader of an alliance chosen through Choose with _random.
            var author = _allianceManager.List.Choose(_random).Detail.Leader.User;
            // Each item is dated id days ago, so item 0 is the newest.
            var lastUpdatedDate = DateTime.Now.Subtract(TimeSpan.FromDays(id));

            return new AllianceBoardItem(id, subject, body, author, lastUpdatedDate, false);
        }

        void InitializeBlacklistMock()
        {


            Api.RegisterAddBlacklistMock(AddBlacklist);
            Api.RegisterRemoveBlacklistMock(RemoveBlacklist);
        }

        Task<AddBlacklistResponse> AddBlacklist(AddBlacklistRequest req)
        {
            // The manager records the id and returns the user's outline, which is then added to
            // the synced blacklist. The response lists only the BlacklistUsers property, confirmed
            // once.
            var userOutline = _blacklistManager.AddBlacklist(req.UserId);
            var difference = GetSyncDifferenceBuffer();
            difference.Add(SyncRepositoryProperties.BlacklistUsers, userOutline);

            var list = difference.ConfirmOnce(SyncRepositoryProperties.BlacklistUsers).BlacklistUsers;
            return WithDelay(new AddBlacklistResponse(list));
        }

        Task<RemoveBlacklistResponse> RemoveBlacklist(RemoveBlacklistRequest req)
        {
            // Mirror of AddBlacklist: the outline the manager removes is taken out of the synced
            // blacklist, and the confirmed list is returned.
            var userOutline = _blacklistManager.RemoveBlacklistUser(req.UserId);
            var difference = GetSyncDifferenceBuffer();
            difference.Remove(SyncRepositoryProperties.BlacklistUsers, userOutline);

            var list = difference.ConfirmOnce(SyncRepositoryProperties.BlacklistUsers).BlacklistUsers;
            return WithDelay(new RemoveBlacklistResponse(list));
        }
        #endregion

        #region SystemGift

        void InitializeSystemGiftMock()
        {
            Api.RegisterGetSystemGiftsMock(GetSystemGifts);
            Api.RegisterOpenSystemGiftsMock(OpenSystemGifts);
        }

        Task<GetSystemGiftsResponse> GetSystemGifts(Null arg)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            // Caches the manager's current gift count in _giftNum, and the response is returned
            // without any delay.
            _giftNum = _systemGiftManager.GiftCount;
            var response = new GetSystemGiftsResponse(_systemGiftManager.SystemGifts.ToArray());

            return Task.FromResult(response);
        }
        
        Task<OpenSystemGiftsResponse> OpenSystemGifts(OpenSystemGiftsRequest arg)
        {
            // Opening happens before GiftCount is read, so the SystemGift badge and _giftNum hold
            // the count left after this opening.
            var reward = _systemGiftManager.OpenSystemGifts(arg.GiftIds);
            var syncDiff = GetSyncDifferenceBuffer();

            var badge = syncDiff.Repository.Badges.Items.First(x => x.Type == BadgeType.SystemGift);
            _giftNum = _systemGiftManager.GiftCount;
            badge.Count = _giftNum;
            syncDiff.Update(SyncRepositoryProperties.Badges, badge);

            // The rewards go both into the difference and into the response itself.
            syncDiff.Receive(reward);
            var res = new OpenSystemGiftsResponse(reward, syncDiff.Confirm());
            return Delay().Then(_ => res);
        }

        #endregion

        #region LoginBonus
        void InitializeLoginBonusMock()
        {
            Api.RegisterReadLoginBonusMock(ReadLoginBonus);
        }

        Task<ReadLoginBonusResponse> ReadLoginBonus(ReadLoginBonusRequest arg)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            // Looks up the acquired bonus by the requested id and removes it from the repository,
            // so the response lists the bonuses still unread.
            var acquired = syncDiff.Repository.AcquiredLoginBonuses.GetItem(arg.Id);
            syncDiff.Remove(SyncRepositoryProperties.AcquiredLoginBonuses, acquired);

            return Delay().Then(_ => new ReadLoginBonusResponse(syncDiff.Confirm().AcquiredLoginBonuses, null));
        }
        #endregion LoginBonus

        #region repository
        public IEnumerable<string> Jsons { get; private set; }
        public DataModels.Api Api { get; private set; }
        IApi IApiFactory.Api { get { return Api; } }

        public DummyApiClient Client { get; private set; }
        ApiClientBase IApiFactory.Client { get { return Client; } }
        // The mock answers in process; it has no HTTP client.
        HttpClientBase IApiFactory.HttpClient => null;

        public IFieldRealtimeApi CreateFieldApi(string serverUrl, int sessionToken, SerializationMode serialization)
        {
            // The URL, session token and serialization mode are ignored. The dummy works on _field
            // and the buffer's repository.
            return new DummyFieldRealtimeApi(_field, _syncDifferenceBuffer.Repository);
        }
        #endregion repository

        #region utility
        /// <summary>
        /// This overload builds its value before waiting, while the Func overload below calls the
        /// creator after the delay, so it sees any state changed during the wait.
        /// </summary>
        async Task<T> WithDelay<T>(T item)
        {
            await Delay();
            return item;
        }
        async Task<T> WithDelay<T>(Func<T> itemCreator)
        {
            await Delay();
            return itemCreator();
        }

        Task Delay()
        {
            // Random.Next's upper bound is exclusive, so waits range from 300 to 799 ms.
            return Task.Delay(_random.Next(300, 800));
        }

        void OnJobFinished(Job job)
        {
            // Passes finished jobs on to QuestManager.
            QuestManager.JobFinishd(job);
        }
        #endregion utility

        #region Payment
        void InitializePaymentMock()
        {
            Api.RegisterBuySkuItemMock(BuySkuItemMock);
            // The lineup handler ignores the request and always passes null.
            Api.RegisterGetSkuLineupMock(_ => GetSkuLineupMock(null));
            Api.RegisterGetChargeCoinDetailMock(GetChargeCoinDetailMock);
            Api.RegisterSetBirthDateMock(SetBirthDateMock);
            Api.RegisterForceBuySkuItemMock(ForceBuySkuItemMock);
        }

        async Task<BuySkuItemResponse> BuySkuItemMock(BuySkuItemRequest arg)
        {
            // A fixed 1.5 s wait, 1500 ms, instead of the random Delay.
            await Task.Delay((int)TimeSpan.FromSeconds(1.5f).TotalMilliseconds);

            var repo = GetSyncDifferenceBuffer();

            // Coin and payment status change only when the purchase holds a receipt; otherwise
            // the confirm sends back no purchase change.
            if (arg.Purchase != null && arg.Purchase.ExistReceipt)
            {
                _paymentManager.Buy(arg.Purchase.GameSkuId);
                repo.Update(SyncRepositoryProperties.PaymentInfo, _paymentManager.ToPaymentInfo());
            }

            return new BuySkuItemResponse(null, null, repo.Confirm());
        }
        #endregion Payment
    }
}
