#pragma warning disable 1591
#pragma warning disable 108
using System;
using System.Threading.Tasks;
using System.Threading;
using GeneratedCommon;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public static class IOptionApiExtensions
    {
        /// <summary>
        /// With no arguments the request carries three nulls, and the task's result is of type
        /// Null, not a response record.
        /// </summary>
        public static Task<Null> SetPushNotificationSettingAsync(this IOptionApi api, PushNotificationSetting[] settings = null, SleepModeOption sleepModeOption = null, ThresholdToSendPushNotificationOption thresholdToSendPushNotificationOption = null, CancellationToken ct = default(CancellationToken)) => api.SetPushNotificationSettingAsync(new SetPushNotificationSettingRequest(settings, sleepModeOption, thresholdToSendPushNotificationOption), ct);
        /// <summary>
        /// Omitting enabled still builds a request, and that request carries false.
        /// </summary>
        public static Task<SetDailyBarrierEnabledResponse> SetDailyBarrierEnabledAsync(this IOptionApi api, bool enabled = false, CancellationToken ct = default(CancellationToken)) => api.SetDailyBarrierEnabledAsync(new SetDailyBarrierEnabledRequest(enabled), ct);
        /// <summary>
        /// startTime defaults to null and is passed through unchecked, so a null start time reaches
        /// the request constructor.
        /// </summary>
        public static Task<UpdateDailyBarrierStartTimeResponse> UpdateDailyBarrierStartTimeAsync(this IOptionApi api, TimeOfDay startTime = null, CancellationToken ct = default(CancellationToken)) => api.UpdateDailyBarrierStartTimeAsync(new UpdateDailyBarrierStartTimeRequest(startTime), ct);
        public static Task<Null> SetPlayerConfigAsync(this IOptionApi api, PlayerConfig config = null, CancellationToken ct = default(CancellationToken)) => api.SetPlayerConfigAsync(new SetPlayerConfigRequest(config), ct);
    }

    public static class IPaymentApiExtensions
    {
        public static Task<BuySkuItemResponse> BuySkuItemAsync(this IPaymentApi api, Purchase purchase = null, CancellationToken ct = default(CancellationToken)) => api.BuySkuItemAsync(new BuySkuItemRequest(purchase), ct);
        public static Task<GetSkuLineupResponse> GetSkuLineupAsync(this IPaymentApi api, GetSkuLineupOption option = null, CancellationToken ct = default(CancellationToken)) => api.GetSkuLineupAsync(new GetSkuLineupRequest(option), ct);
        /// <summary>
        /// Both ids are plain ints in the same order as the request constructor, so swapping them
        /// compiles and sends the wrong pair; named arguments avoid that. An omitted id goes as 0.
        /// </summary>
        public static Task<ExchangeSkuItemResponse> ExchangeSkuItemAsync(this IPaymentApi api, int consumableMasterId = default(int), int skuItemExchangeCandidateId = default(int), CancellationToken ct = default(CancellationToken)) => api.ExchangeSkuItemAsync(new ExchangeSkuItemRequest(consumableMasterId, skuItemExchangeCandidateId), ct);
        /// <summary>
        /// No date check happens here: the three integers reach the request as given, year then
        /// month then day, so SetBirthDateAsync(2000, 2, 30) builds a request with 2000, 2 and 30,
        /// and an omitted part is 0.
        /// </summary>
        public static Task<SetBirthDateResponse> SetBirthDateAsync(this IPaymentApi api, int year = default(int), int month = default(int), int day = default(int), CancellationToken ct = default(CancellationToken)) => api.SetBirthDateAsync(new SetBirthDateRequest(year, month, day), ct);
    }

    public static class IPlayerMissionApiExtensions
    {
        /// <summary>
        /// The ids array reference goes to the request constructor as is; with no argument the
        /// request holds null rather than an empty array.
        /// </summary>
        public static Task<CollectPlayerMissionRewardsResponse> CollectPlayerMissionRewardsAsync(this IPlayerMissionApi api, PlayerMissionIdentity[] ids = null, CancellationToken ct = default(CancellationToken)) => api.CollectPlayerMissionRewardsAsync(new CollectPlayerMissionRewardsRequest(ids), ct);
    }

    public static class IPointShopApiExtensions
    {
        /// <summary>
        /// quantity defaults to 0, so a call naming only the item id builds a request with quantity
        /// 0.
        /// </summary>
        public static Task<BuyPointShopItemsResponse> BuyPointShopItemsAsync(this IPointShopApi api, int pointShopItemMasterId = default(int), int quantity = default(int), CancellationToken ct = default(CancellationToken)) => api.BuyPointShopItemsAsync(new BuyPointShopItemsRequest(pointShopItemMasterId, quantity), ct);
    }

    public static class IPortableAccountApiExtensions
    {
        /// <summary>
        /// Ten login fields are forwarded in the order the request constructor takes them;
        /// clientPlatform defaults to Invalid and torvatraViewerId to null.
        /// </summary>
        public static Task<LoginPortableAccountResponse> LoginPortableAccountAsync(this IPortableAccountApi api, PortableAccount account = null, int? torvatraViewerId = null, string torvatraOnetimeToken = null, string deviceName = null, ClientPlatformType clientPlatform = default(ClientPlatformType), string osVersion = null, string deviceToken = null, string trackingId = null, string languageCode = null, MasterVersion masterVersion = null, CancellationToken ct = default(CancellationToken)) => api.LoginPortableAccountAsync(new LoginPortableAccountRequest(account, torvatraViewerId, torvatraOnetimeToken, deviceName, clientPlatform, osVersion, deviceToken, trackingId, languageCode, masterVersion), ct);
        /// <summary>
        /// The register, authenticate and two change calls each wrap one value; a missing account,
        /// id or password is sent as null.
        /// </summary>
        public static Task<RegisterPortableAccountResponse> RegisterPortableAccountAsync(this IPortableAccountApi api, PortableAccount account = null, CancellationToken ct = default(CancellationToken)) => api.RegisterPortableAccountAsync(new RegisterPortableAccountRequest(account), ct);
        public static Task<AuthenticatePortableAccountResponse> AuthenticatePortableAccountAsync(this IPortableAccountApi api, PortableAccount account = null, CancellationToken ct = default(CancellationToken)) => api.AuthenticatePortableAccountAsync(new AuthenticatePortableAccountRequest(account), ct);
        public static Task<ChangePortableAccountIdResponse> ChangePortableAccountIdAsync(this IPortableAccountApi api, string id = null, CancellationToken ct = default(CancellationToken)) => api.ChangePortableAccountIdAsync(new ChangePortableAccountIdRequest(id), ct);
        public static Task<ChangePortableAccountPasswordResponse> ChangePortableAccountPasswordAsync(this IPortableAccountApi api, string password = null, CancellationToken ct = default(CancellationToken)) => api.ChangePortableAccountPasswordAsync(new ChangePortableAccountPasswordRequest(password), ct);
    }

    public static class IProfileApiExtensions
    {
        public static Task<UpdateProfileCommentResponse> UpdateProfileCommentAsync(this IProfileApi api, string comment = null, CancellationToken ct = default(CancellationToken)) => api.UpdateProfileCommentAsync(new UpdateProfileCommentRequest(comment), ct);
        /// <summary>
        /// worldId is nullable while userId is a plain int, so an omitted world stays null but an
        /// omitted user becomes 0; userName defaults to null.
        /// </summary>
        public static Task<GetUserForProfileResponse> GetUserForProfileAsync(this IProfileApi api, int? worldId = null, int userId = default(int), string userName = null, CancellationToken ct = default(CancellationToken)) => api.GetUserForProfileAsync(new GetUserForProfileRequest(worldId, userId, userName), ct);
        public static Task<GetUserMemorialTitlesResponse> GetUserMemorialTitlesAsync(this IProfileApi api, int? worldId = null, int? userId = null, CancellationToken ct = default(CancellationToken)) => api.GetUserMemorialTitlesAsync(new GetUserMemorialTitlesRequest(worldId, userId), ct);
        /// <summary>
        /// Null and 0 are different inputs here: leaving memorialTitleId out sends null, not 0.
        /// </summary>
        public static Task<UpdateUserMemorialTitleResponse> UpdateUserMemorialTitleAsync(this IProfileApi api, int? memorialTitleId = null, CancellationToken ct = default(CancellationToken)) => api.UpdateUserMemorialTitleAsync(new UpdateUserMemorialTitleRequest(memorialTitleId), ct);
        public static Task<UpdateUserIconResponse> UpdateUserIconAsync(this IProfileApi api, int id = default(int), CancellationToken ct = default(CancellationToken)) => api.UpdateUserIconAsync(new UpdateUserIconRequest(id), ct);
        /// <summary>
        /// The world lookup needs a worldId (0 when omitted) plus a username, while the universe
        /// lookup below takes only the username.
        /// </summary>
        public static Task<GetUserOutlineFromWorldResponse> GetUserOutlineFromWorldAsync(this IProfileApi api, int worldId = default(int), string username = null, CancellationToken ct = default(CancellationToken)) => api.GetUserOutlineFromWorldAsync(new GetUserOutlineFromWorldRequest(worldId, username), ct);
        public static Task<GetUserOutlineFromUniverseResponse> GetUserOutlineFromUniverseAsync(this IProfileApi api, string username = null, CancellationToken ct = default(CancellationToken)) => api.GetUserOutlineFromUniverseAsync(new GetUserOutlineFromUniverseRequest(username), ct);
        /// <summary>
        /// worldId and userId are both ints in that order; passing them swapped compiles without
        /// warning.
        /// </summary>
        public static Task<GetCapturedValiantsResponse> GetCapturedValiantsAsync(this IProfileApi api, int worldId = default(int), int userId = default(int), CancellationToken ct = default(CancellationToken)) => api.GetCapturedValiantsAsync(new GetCapturedValiantsRequest(worldId, userId), ct);
    }

    public static class IQuestApiExtensions
    {
        /// <summary>
        /// An omitted filter is sent as the enum's zero value, whatever member that is.
        /// </summary>
        public static Task<GetQuestsResponse> GetQuestsAsync(this IQuestApi api, QuestFilterType questFilterType = default(QuestFilterType), CancellationToken ct = default(CancellationToken)) => api.GetQuestsAsync(new GetQuestsRequest(questFilterType), ct);
        /// <summary>
        /// id comes first and the filter second, matching the request constructor.
        /// </summary>
        public static Task<CollectQuestRewardResponse> CollectQuestRewardAsync(this IQuestApi api, int id = default(int), QuestFilterType questFilterType = default(QuestFilterType), CancellationToken ct = default(CancellationToken)) => api.CollectQuestRewardAsync(new CollectQuestRewardRequest(id, questFilterType), ct);
        public static Task<ReadFirstSituationResponse> ReadFirstSituationAsync(this IQuestApi api, int id = default(int), CancellationToken ct = default(CancellationToken)) => api.ReadFirstSituationAsync(new ReadFirstSituationRequest(id), ct);
        public static Task<NextMainQuestResponse> NextMainQuestAsync(this IQuestApi api, int questId = default(int), CancellationToken ct = default(CancellationToken)) => api.NextMainQuestAsync(new NextMainQuestRequest(questId), ct);
    }

    public static class IRankingApiExtensions
    {
        /// <summary>
        /// Both filters are nullable enums, so omitting one sends null rather than the enum's zero
        /// value.
        /// </summary>
        public static Task<GetRankingOutlinesResponse> GetRankingOutlinesAsync(this IRankingApi api, RankingTarget? rankingType = null, PeriodType? periodType = null, CancellationToken ct = default(CancellationToken)) => api.GetRankingOutlinesAsync(new GetRankingOutlinesRequest(rankingType, periodType), ct);
        public static Task<GetRankingDetailResponse> GetRankingDetailAsync(this IRankingApi api, int id = default(int), CancellationToken ct = default(CancellationToken)) => api.GetRankingDetailAsync(new GetRankingDetailRequest(id), ct);
        /// <summary>
        /// worldId may be null while the user id, like the alliance id below, falls back to 0.
        /// </summary>
        public static Task<GetUserAchievementsResponse> GetUserAchievementsAsync(this IRankingApi api, int? worldId = null, int userId = default(int), CancellationToken ct = default(CancellationToken)) => api.GetUserAchievementsAsync(new GetUserAchievementsRequest(worldId, userId), ct);
        public static Task<GetAllianceAchievementsResponse> GetAllianceAchievementsAsync(this IRankingApi api, int? worldId = null, int allianceId = default(int), CancellationToken ct = default(CancellationToken)) => api.GetAllianceAchievementsAsync(new GetAllianceAchievementsRequest(worldId, allianceId), ct);
    }

    public static class IRankingEventApiExtensions
    {
        public static Task<GetRankingEventDetailResponse> GetRankingEventDetailAsync(this IRankingEventApi api, int id = default(int), CancellationToken ct = default(CancellationToken)) => api.GetRankingEventDetailAsync(new GetRankingEventDetailRequest(id), ct);
        /// <summary>
        /// milestoneIndex may be null, which is distinct from index 0; readRanking defaults to
        /// false.
        /// </summary>
        public static Task<ReadRankingEventProgressResponse> ReadRankingEventProgressAsync(this IRankingEventApi api, int id = default(int), int? milestoneIndex = null, bool readRanking = default(bool), CancellationToken ct = default(CancellationToken)) => api.ReadRankingEventProgressAsync(new ReadRankingEventProgressRequest(id, milestoneIndex, readRanking), ct);
        /// <summary>
        /// Three int ids go to the request in slot, event, league order; because they share a type,
        /// a mix-up in positional arguments is not caught by the compiler.
        /// </summary>
        public static Task<GetRankingEventPlanResponse> GetRankingEventPlanAsync(this IRankingEventApi api, int slotId = default(int), int eventId = default(int), int leagueId = default(int), CancellationToken ct = default(CancellationToken)) => api.GetRankingEventPlanAsync(new GetRankingEventPlanRequest(slotId, eventId, leagueId), ct);
    }
}
