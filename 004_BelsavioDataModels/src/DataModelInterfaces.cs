/*
 * These are the contracts between client data models and the server API. The API interfaces share
 * one calling shape: an optional request object, a CancellationToken and an IProgress<float>,
 * returning a Task of a typed response, or of System.Null for calls that yield no response type.
 * IApi inherits every API interface, so one implementation answers all calls, and it adds
 * Requested and Responded streams. The repository interfaces expose inventories that raise
 * item-change notifications, plus IObservable<System.Null> streams that signal a change without
 * carrying data.
 */
using System;
using UniRx;
using System.Threading;
using Belsavio.DataModels;
using WelneLio.Inventories;
namespace Belsavio.DataModels {


/// <summary>
/// An ability learner combines the master repository, the available ability trees, a
/// change-notifying inventory of learnings and the ability repositories that hold the learned
/// abilities.
/// </summary>
public interface IAbilityLearner {
  global::Belsavio.DataModels.MasterRepository MasterRepository { get; }
  global::System.Collections.Generic.IEnumerable<Belsavio.DataModels.AbilityTreeMaster> Trees { get; }
  global::WelneLio.Inventories.INotifyItemChangedInventory<Belsavio.DataModels.AbilityLearning> Learnings { get; }
  global::System.Collections.Generic.IEnumerable<Belsavio.DataModels.IAbilityRepository> Abilities { get; }
  /// <summary>
  /// Each emission carries System.Null rather than data, so a subscriber has to read Trees,
  /// Learnings or Abilities to find out what changed.
  /// </summary>
  global::System.IObservable<System.Null> AbilityChanged  { get; }
}

/// <summary>
/// This interface pairs an IndexedDictionary of abilities with the same MasterRepository type that
/// IAbilityLearner exposes, so both can resolve master data from one repository.
/// </summary>
public interface IAbilityRepository {
  global::Belsavio.DataModels.IndexedDictionary Abilities { get; }
  global::Belsavio.DataModels.MasterRepository MasterRepository { get; }
}

/// <summary>
/// Every method here follows the shared shape: a request argument, then cancellation, then
/// progress.
/// </summary>
public interface IAdminToolsApi {
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetForceLoginUserResponse> GetForceLoginUserAsync(global::Belsavio.DataModels.GetForceLoginUserRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.ForceLoginResponse> ForceLoginAsync(global::Belsavio.DataModels.ForceLoginRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  /// <summary>
  /// This returns Task&lt;System.Null&gt;, so awaiting it only confirms completion and yields no
  /// response object.
  /// </summary>
  global::System.Threading.Tasks.Task<System.Null> LogUnexpectedExceptionAsync(global::Belsavio.DataModels.LogUnexpectedExceptionRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.ForceBuySkuItemResponse> ForceBuySkuItemAsync(global::Belsavio.DataModels.ForceBuySkuItemRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
}

/// <summary>
/// Methods without a request argument take only cancellation and progress, so nothing in their
/// signature narrows what the call targets.
/// </summary>
public interface IAllianceApi {
  /// <summary>
  /// The rally-attack calls come as a set: promote and join change state, while the sent and
  /// received detail queries read it back separately.
  /// </summary>
  global::System.Threading.Tasks.Task<Belsavio.DataModels.PromoteRallyAttackResponse> PromoteRallyAttackAsync(global::Belsavio.DataModels.PromoteRallyAttackRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.JoinRallyAttackResponse> JoinRallyAttackAsync(global::Belsavio.DataModels.JoinRallyAttackRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetSentRallyAttackDetailResponse> GetSentRallyAttackDetailAsync(global::Belsavio.DataModels.GetSentRallyAttackDetailRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetReceivedRallyAttackDetailResponse> GetReceivedRallyAttackDetailAsync(global::Belsavio.DataModels.GetReceivedRallyAttackDetailRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.CreateAllianceResponse> CreateAllianceAsync(global::Belsavio.DataModels.CreateAllianceRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.LeaveAllianceResponse> LeaveAllianceAsync(global::Belsavio.DataModels.LeaveAllianceRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.RequestJoinAllianceResponse> RequestJoinAllianceAsync(global::Belsavio.DataModels.RequestJoinAllianceRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  /// <summary>
  /// Cancelling a join request returns System.Null. Unlike RequestJoinAllianceAsync, it yields no
  /// typed response.
  /// </summary>
  global::System.Threading.Tasks.Task<System.Null> CancelAllianceJoinRequestAsync(global::Belsavio.DataModels.CancelAllianceJoinRequestRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetAllianceJoinRequestResponse> GetAllianceJoinRequestAsync(CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.ReceiveAllianceHelpResponse> ReceiveAllianceHelpAsync(CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetAllianceHelpRequestsResponse> GetAllianceHelpRequestsAsync(CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetFieldBossHelpRequestsResponse> GetFieldBossHelpRequestsAsync(CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetRecommendedAllianceResponse> GetRecommendedAllianceAsync(CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.SearchAllianceResponse> SearchAllianceAsync(global::Belsavio.DataModels.SearchAllianceRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetAllianceDetailResponse> GetAllianceDetailAsync(global::Belsavio.DataModels.GetAllianceDetailRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetAllianceAchievementsForAlliancePageResponse> GetAllianceAchievementsForAlliancePageAsync(CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetAllianceAchievementsForAllianceProfilePageResponse> GetAllianceAchievementsForAllianceProfilePageAsync(global::Belsavio.DataModels.GetAllianceAchievementsForAllianceProfilePageRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetApplicantsResponse> GetApplicantsAsync(CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetAllianceGiftsResponse> GetAllianceGiftsAsync(CancellationToken ct, global::System.IProgress<float> progress);
  /// <summary>
  /// OpenAllianceGiftsAsync takes a request that specifies which gifts to open, while
  /// OpenAllAllianceGiftsAsync below takes none, and each has its own response type.
  /// </summary>
  global::System.Threading.Tasks.Task<Belsavio.DataModels.OpenAllianceGiftsResponse> OpenAllianceGiftsAsync(global::Belsavio.DataModels.OpenAllianceGiftsRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.OpenAllAllianceGiftsResponse> OpenAllAllianceGiftsAsync(CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetAllianceMemorialTitlesResponse> GetAllianceMemorialTitlesAsync(global::Belsavio.DataModels.GetAllianceMemorialTitlesRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.AdministerAllianceResponse> AdministerAllianceAsync(global::Belsavio.DataModels.AdministerAllianceRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetAvailableAllianceIconsResponse> GetAvailableAllianceIconsAsync(CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetReinforcementInfoResponse> GetReinforcementInfoAsync(global::Belsavio.DataModels.GetReinforcementInfoRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetCrystalCastleReinforcementInfoResponse> GetCrystalCastleReinforcementInfoAsync(CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetAllianceMembersResponse> GetAllianceMembersAsync(global::Belsavio.DataModels.GetAllianceMembersRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetWishesResponse> GetWishesAsync(CancellationToken ct, global::System.IProgress<float> progress);
  /// <summary>
  /// DecideWishAsync and GiveEffectiveTitleAsync return System.Null. A caller that needs updated
  /// state must follow up with GetWishesAsync or GetEffectiveTitleHoldersAsync.
  /// </summary>
  global::System.Threading.Tasks.Task<System.Null> DecideWishAsync(global::Belsavio.DataModels.DecideWishRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<System.Null> GiveEffectiveTitleAsync(global::Belsavio.DataModels.GiveEffectiveTitleRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetEffectiveTitleHoldersResponse> GetEffectiveTitleHoldersAsync(global::Belsavio.DataModels.GetEffectiveTitleHoldersRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  /// <summary>
  /// The board-item calls (add, update, remove, notify) all return System.Null. Only
  /// GetAllianceBoardItemsAsync returns the resulting list.
  /// </summary>
  global::System.Threading.Tasks.Task<System.Null> AddAllianceBoardItemAsync(global::Belsavio.DataModels.AddAllianceBoardItemRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<System.Null> UpdateAllianceBoardItemAsync(global::Belsavio.DataModels.UpdateAllianceBoardItemRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<System.Null> RemoveAllianceBoardItemAsync(global::Belsavio.DataModels.RemoveAllianceBoardItemRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetAllianceBoardItemsResponse> GetAllianceBoardItemsAsync(CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<System.Null> NotifyAllianceBoardItemAsync(global::Belsavio.DataModels.NotifyAllianceBoardItemRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetAllianceMissionsResponse> GetAllianceMissionsAsync(CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetAllianceMissionHistoriesResponse> GetAllianceMissionHistoriesAsync(CancellationToken ct, global::System.IProgress<float> progress);
  /// <summary>
  /// Reading a mission result takes a request, whereas the two listing calls above take none.
  /// </summary>
  global::System.Threading.Tasks.Task<Belsavio.DataModels.ReadAllianceMissionResultResponse> ReadAllianceMissionResultAsync(global::Belsavio.DataModels.ReadAllianceMissionResultRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
}

/// <summary>
/// An implementer exposes only the tag string. Nothing here states how a missing alliance is
/// represented.
/// </summary>
public interface IAllianceTagHolder {
  string AllianceTag { get; }
}

/// <summary>
/// IncrementCollaborationCounterAsync returns System.Null, unlike the two queries before it.
/// </summary>
public interface IAnnouncementApi {
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetAnnouncementOutlinesResponse> GetAnnouncementOutlinesAsync(CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetAnnouncementDetailResponse> GetAnnouncementDetailAsync(global::Belsavio.DataModels.GetAnnouncementDetailRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<System.Null> IncrementCollaborationCounterAsync(global::Belsavio.DataModels.IncrementCollaborationCounterRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
}

/// <summary>
/// Because IApi inherits all of these interfaces, an implementing class must supply every method of
/// every base. Code that needs only one area can depend on the narrower interface and still receive
/// an IApi instance.
/// </summary>
public interface IApi : ILoginApi, IPortableAccountApi, ISocialAccountApi, IAdminToolsApi, IStartupApi, ColosseumApi, IAllianceApi, IAnnouncementApi, IApiVip, IBlacklistApi, IBookmarkApi, IChatApi, ICityApi, ICollaborationApi, ITorvatraPaymentApi, IFieldApi, IHeroApi, IInvitationApi, IItemApi, IJobApi, ILoginBonusApi, IMasterApi, IOptionApi, IPaymentApi, IPointShopApi, IProfileApi, IQuestApi, IRankingApi, IRankingEventApi, IReportApi, IResearchApi, ISerialCodeApi, IShopApi, ISoldierApi, IUpdateApi, IWarEventApi, IWorldApi {
  /// <summary>
  /// Requested and Responded are observable streams of MessageEventArgs. Subscribers can watch
  /// traffic across every inherited call without wrapping each method.
  /// </summary>
  global::System.IObservable<GeneratedCommon.Api.MessageEventArgs> Requested { get; }
  global::System.IObservable<GeneratedCommon.Api.MessageEventArgs> Responded { get; }
}

public interface IApiVip {
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetRewardDeliveredRanksResponse> GetRewardDeliveredRanksAsync(CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.ReceiveRankRewardsResponse> ReceiveRankRewardsAsync(global::Belsavio.DataModels.ReceiveRankRewardsRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
}

/// <summary>
/// A battle job combines the expiry date from IExpiration, the members of IJobSoldier and identity
/// from IIdentifiable. It adds its own start and finish dates, a remaining time and a hero lookup.
/// </summary>
public interface IBattleJob : IExpiration , IJobSoldier, global::WelneLio.Inventories.IIdentifiable {
  Belsavio.DataModels.IUser User { get; }
  global::System.DateTimeOffset StartDate { get; }
  global::System.DateTimeOffset FinishDate { get; }
  global::System.TimeSpan RemainderTime { get; }
  /// <summary>
  /// GetValiant is a method, not a property, so each call may do work. It returns ValiantInfo.
  /// </summary>
  Belsavio.DataModels.ValiantInfo GetValiant();
}

public interface IBlacklistApi {
  global::System.Threading.Tasks.Task<Belsavio.DataModels.AddBlacklistResponse> AddBlacklistAsync(global::Belsavio.DataModels.AddBlacklistRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.RemoveBlacklistResponse> RemoveBlacklistAsync(global::Belsavio.DataModels.RemoveBlacklistRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
}

public interface IBookmarkApi {
  global::System.Threading.Tasks.Task<Belsavio.DataModels.AddBookmarkResponse> AddBookmarkAsync(global::Belsavio.DataModels.AddBookmarkRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.RemoveBookmarkResponse> RemoveBookmarkAsync(global::Belsavio.DataModels.RemoveBookmarkRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.UpdateBookmarkResponse> UpdateBookmarkAsync(global::Belsavio.DataModels.UpdateBookmarkRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
}

/// <summary>
/// A boost reports its remaining time both as a TimeSpan and as a float progress value, together
/// with the parameter it affects and the JobBoost it belongs to.
/// </summary>
public interface IBoost {
  global::System.TimeSpan RemainderTime { get; }
  float RemainderProgress { get; }
  Belsavio.DataModels.ParameterCode BoostParameter { get; }
  Belsavio.DataModels.JobBoost Job { get; }
}

/// <summary>
/// A purchase response exposes the SKU master it refers to and an error message string, so callers
/// read the error from the response object itself.
/// </summary>
public interface IBuySkuItemResponse {
  Belsavio.DataModels.SkuItemMaster SkuItemMaster { get; }
  string ErrorMessage { get; }
}

/// <summary>
/// Translating a chat message is a separate call from sending one, with its own request and
/// response.
/// </summary>
public interface IChatApi {
  global::System.Threading.Tasks.Task<Belsavio.DataModels.SendChatMessageResponse> SendChatMessageAsync(global::Belsavio.DataModels.SendChatMessageRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetChatEngineTicketResponse> GetChatEngineTicketAsync(global::Belsavio.DataModels.GetChatEngineTicketRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.TranslateChatMessageResponse> TranslateChatMessageAsync(global::Belsavio.DataModels.TranslateChatMessageRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
}

/// <summary>
/// Each building operation (create, upgrade, delete, move) has its own typed request and response.
/// </summary>
public interface ICityApi {
  global::System.Threading.Tasks.Task<Belsavio.DataModels.CreateBuildingResponse> CreateBuildingAsync(global::Belsavio.DataModels.CreateBuildingRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.UpgradeBuildingResponse> UpgradeBuildingAsync(global::Belsavio.DataModels.UpgradeBuildingRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.DeleteBuildingResponse> DeleteBuildingAsync(global::Belsavio.DataModels.DeleteBuildingRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.MoveBuildingResponse> MoveBuildingAsync(global::Belsavio.DataModels.MoveBuildingRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.ReadCityWalkerResponse> ReadCityWalkerAsync(global::Belsavio.DataModels.ReadCityWalkerRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.ReadCityBonusSneakerResponse> ReadCityBonusSneakerAsync(global::Belsavio.DataModels.ReadCityBonusSneakerRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
}

public interface ICollaborationApi {
  global::System.Threading.Tasks.Task<Belsavio.DataModels.ValidateCollaborationCodeResponse> ValidateCollaborationCodeAsync(global::Belsavio.DataModels.ValidateCollaborationCodeRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.ActivateCollaborationCodeResponse> ActivateCollaborationCodeAsync(global::Belsavio.DataModels.ActivateCollaborationCodeRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
}

/// <summary>
/// ConsumableMasters holds the definitions, while Consumables is the change-notifying inventory of
/// owned items. GetConsumables filters that inventory by a ConsumableExtractType, and GetConsumable
/// looks up an item by its master id.
/// </summary>
public interface IConsumableRepository {
  global::System.Collections.Generic.IEnumerable<Belsavio.DataModels.ConsumableMaster> ConsumableMasters { get; }
  global::WelneLio.Inventories.INotifyItemChangedInventory<Belsavio.DataModels.Consumable> Consumables { get; }
  global::System.Collections.Generic.IEnumerable<Belsavio.DataModels.Consumable> GetConsumables(Belsavio.DataModels.ConsumableExtractType extractType);
  /// <summary>
  /// The lookup key is the master id, so it identifies the consumable's definition rather than a
  /// particular inventory entry.
  /// </summary>
  Belsavio.DataModels.Consumable GetConsumable(int masterId);
}

/// <summary>
/// Resources come from a method keyed by ParameterCode, which returns a RecoverableValueSet. Points
/// is a change-notifying inventory of indexed values, and VipPoint is a single change-notifying
/// long.
/// </summary>
public interface ICurrentRepository {
  Belsavio.DataModels.RecoverableValueSet GetResources(global::Belsavio.DataModels.ParameterCode code);
  /// <summary>
  /// ResourceChanged emits System.Null, so after a notification callers call GetResources again to
  /// get current values.
  /// </summary>
  global::System.IObservable<System.Null> ResourceChanged  { get; }
  global::WelneLio.Inventories.INotifyItemChangedInventory<Belsavio.DataModels.ParameterIndexedValue> Points { get; }
  global::WelneLio.Inventories.INotifyItemChangedItem<long> VipPoint { get; }
}

/// <summary>
/// The single method fetches a fulfillment result by request and returns a typed response.
/// </summary>
public interface ITorvatraPaymentApi {
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetFulfillResultResponse> GetFulfillResultAsync(global::Belsavio.DataModels.GetFulfillResultRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
}

/// <summary>
/// The repository exposes only the enhancer inventory, and that inventory raises item-change
/// notifications.
/// </summary>
public interface IEnhancerRepository {
  global::WelneLio.Inventories.INotifyItemChangedInventory<Belsavio.DataModels.Enhancer> Enhancers { get; }
}

/// <summary>
/// Using DateTimeOffset keeps the offset with the expiry instant. Comparisons between two
/// DateTimeOffset values use the UTC instant, whatever offset each one carries.
/// </summary>
public interface IExpiration {
  global::System.DateTimeOffset ExpiredDate { get; }
}

/// <summary>
/// Field boss marches use their own request and response types, separate from MarchAsync.
/// </summary>
public interface IFieldApi {
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetFieldDetailsResponse> GetFieldDetailsAsync(global::Belsavio.DataModels.GetFieldDetailsRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.MarchResponse> MarchAsync(global::Belsavio.DataModels.MarchRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.MarchFieldBossResponse> MarchFieldBossAsync(global::Belsavio.DataModels.MarchFieldBossRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.ScoutResponse> ScoutAsync(global::Belsavio.DataModels.ScoutRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetFieldBossAdditionalInfoResponse> GetFieldBossAdditionalInfoAsync(global::Belsavio.DataModels.GetFieldBossAdditionalInfoRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetFieldBossAttackRankingsResponse> GetFieldBossAttackRankingsAsync(global::Belsavio.DataModels.GetFieldBossAttackRankingsRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  /// <summary>
  /// Requesting field boss help returns System.Null and yields no response object.
  /// </summary>
  global::System.Threading.Tasks.Task<System.Null> RequestFieldBossHelpAsync(global::Belsavio.DataModels.RequestFieldBossHelpRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  /// <summary>
  /// GetFieldServerUrlAsync takes a request and returns the server URL in its response.
  /// </summary>
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetFieldServerUrlResponse> GetFieldServerUrlAsync(global::Belsavio.DataModels.GetFieldServerUrlRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
}

public interface IFieldDetailActualPositioner {
  Belsavio.DataModels.PositionIndex ActualPosition { get; }
}

/// <summary>
/// IsVictory is a nullable bool, so callers must handle null separately from false.
/// </summary>
public interface IFieldJob {
  bool IsBarriered { get; }
  bool? IsVictory { get; }
  Belsavio.DataModels.JobCollection JobCollection { get; }
}

/// <summary>
/// Declaring JobCollection with new hides IFieldJob.JobCollection. Calls made through an
/// IFieldResource reference bind to this member, while calls through an IFieldJob reference bind to
/// the base one. A class may implement the two explicitly and return different values.
/// </summary>
public interface IFieldResource : IFieldJob {
  Belsavio.DataModels.ParameterIndexedValue Resource { get; }
  new Belsavio.DataModels.JobCollection JobCollection { get; }
  /// <summary>
  /// RemainderTime is declared here independently of the identically named members in IBattleJob
  /// and IBoost. A class implementing more than one of these interfaces satisfies all of them with
  /// one TimeSpan property.
  /// </summary>
  global::System.TimeSpan RemainderTime { get; }
}

/// <summary>
/// A scoutable target exposes its position, its scout cost and its rally-attack cost. Validate
/// returns a FieldDetailScoutProperTargetValidation value, whose members are None, SelfOrAllied,
/// Protected, Dominated and TooFarAwayFromCrystalCastle.
/// </summary>
public interface IFieldScoutable {
  Belsavio.DataModels.PositionIndex Position { get; }
  Belsavio.DataModels.ParameterIndexedValue ScoutCost { get; }
  Belsavio.DataModels.ParameterIndexedValue RallyAttackCost { get; }
  Belsavio.DataModels.FieldDetailScoutProperTargetValidation Validate();
}

public interface IGradeHolder {
  int Grade { get; }
}

/// <summary>
/// This interface joins IStackable and IIdentifiable, and it declares Grade with both a getter and
/// a setter, so implementers must allow the grade to be assigned.
/// </summary>
public interface IGradeStackable : IStackable , global::WelneLio.Inventories.IIdentifiable {
  new int Grade { get; set; }
}

/// <summary>
/// The constraint T : IStackable&lt;T&gt; is self-referential, so T must be a type X declared as
/// implementing IStackable&lt;X&gt;. RequiredItems and CombinedItem then hold values of that same
/// stackable type.
/// </summary>
public interface IGradeStackable<T> : IGradeStackable, IStackable<T>
	
  where T : global::Belsavio.DataModels.IStackable< T >
 {
  global::System.Collections.Generic.IEnumerable<T> RequiredItems { get; }
  T CombinedItem { get; }
}

/// <summary>
/// GetRequirements returns a plain IEnumerable&lt;Requirement&gt;, so callers should not assume it
/// is a materialized collection.
/// </summary>
public interface IHasRequirement {

  global::System.Collections.Generic.IEnumerable<Belsavio.DataModels.Requirement> GetRequirements();

}

/// <summary>
/// Hero operations cover skills, equipment and equipment suites, enhancers, friendship stories,
/// valiant level-up summaries and hero changes. Each operation has its own typed response.
/// </summary>
public interface IHeroApi {
  global::System.Threading.Tasks.Task<Belsavio.DataModels.UpgradeSkillResponse> UpgradeSkillAsync(global::Belsavio.DataModels.UpgradeSkillRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.AddEquipmentResponse> AddEquipmentAsync(global::Belsavio.DataModels.AddEquipmentRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.RemoveEquipmentFromResponse> RemoveEquipmentFromAsync(global::Belsavio.DataModels.RemoveEquipmentFromRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.ChangeEquipmentSuiteResponse> ChangeEquipmentSuiteAsync(global::Belsavio.DataModels.ChangeEquipmentSuiteRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.RemoveEquipmentResponse> RemoveEquipmentAsync(global::Belsavio.DataModels.RemoveEquipmentRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.AddEnhancerResponse> AddEnhancerAsync(global::Belsavio.DataModels.AddEnhancerRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetFriendshipPointStoryOutlinesResponse> GetFriendshipPointStoryOutlinesAsync(global::Belsavio.DataModels.GetFriendshipPointStoryOutlinesRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetFriendshipPointStoryDramaResponse> GetFriendshipPointStoryDramaAsync(global::Belsavio.DataModels.GetFriendshipPointStoryDramaRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.ReadFriendshipPointStoryResponse> ReadFriendshipPointStoryAsync(global::Belsavio.DataModels.ReadFriendshipPointStoryRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetFriendshipPointStorySummaryResponse> GetFriendshipPointStorySummaryAsync(global::Belsavio.DataModels.GetFriendshipPointStorySummaryRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetFriendshipPointStoryUnreadIdsResponse> GetFriendshipPointStoryUnreadIdsAsync(CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.ReadValiantLevelUpSummaryResponse> ReadValiantLevelUpSummaryAsync(CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.ChangeHeroResponse> ChangeHeroAsync(global::Belsavio.DataModels.ChangeHeroRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetUnlockedValiantTemplateIdsResponse> GetUnlockedValiantTemplateIdsAsync(CancellationToken ct, global::System.IProgress<float> progress);
}

/// <summary>
/// Both the index and the value are long, so implementers store them without narrowing to int.
/// </summary>
public interface IIndexedValue {
  long Index { get; }
  long LongValue { get; }
}

/// <summary>
/// Activating a code takes a request, while GetInvitationInfoAsync takes only cancellation and
/// progress.
/// </summary>
public interface IInvitationApi {
  global::System.Threading.Tasks.Task<Belsavio.DataModels.ActivateInvitationCodeResponse> ActivateInvitationCodeAsync(global::Belsavio.DataModels.ActivateInvitationCodeRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetInvitationInfoResponse> GetInvitationInfoAsync(CancellationToken ct, global::System.IProgress<float> progress);
}

/// <summary>
/// Crafting in this interface is split into steps. Create, upgrade and redraw calls are separate
/// from the AcquireSmithyInfo calls, and each step has its own response type.
/// </summary>
public interface IItemApi {
  global::System.Threading.Tasks.Task<Belsavio.DataModels.UseConsumableResponse> UseConsumableAsync(global::Belsavio.DataModels.UseConsumableRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.CombineEnhancerResponse> CombineEnhancerAsync(global::Belsavio.DataModels.CombineEnhancerRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.CombineMaterialResponse> CombineMaterialAsync(global::Belsavio.DataModels.CombineMaterialRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.CreateEquipmentResponse> CreateEquipmentAsync(global::Belsavio.DataModels.CreateEquipmentRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.UpgradeEquipmentResponse> UpgradeEquipmentAsync(global::Belsavio.DataModels.UpgradeEquipmentRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetSmithyInfoResponse> GetSmithyInfoAsync(CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.AcquireSmithyInfoCraftedResponse> AcquireSmithyInfoCraftedAsync(global::Belsavio.DataModels.AcquireSmithyInfoCraftedRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetSmithyInfosCraftHistoryResponse> GetSmithyInfosCraftHistoryAsync(CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetInstanceAbilityCandidatesResponse> GetInstanceAbilityCandidatesAsync(global::Belsavio.DataModels.GetInstanceAbilityCandidatesRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.RedrawInstanceAbilityResponse> RedrawInstanceAbilityAsync(global::Belsavio.DataModels.RedrawInstanceAbilityRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.AcquireSmithyInfoInstanceAbilityRedrawResponse> AcquireSmithyInfoInstanceAbilityRedrawAsync(global::Belsavio.DataModels.AcquireSmithyInfoInstanceAbilityRedrawRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.OpenTreasureBoxResponse> OpenTreasureBoxAsync(global::Belsavio.DataModels.OpenTreasureBoxRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.SellEquipmentResponse> SellEquipmentAsync(global::Belsavio.DataModels.SellEquipmentRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.GetSystemGiftsResponse> GetSystemGiftsAsync(CancellationToken ct, global::System.IProgress<float> progress);
  global::System.Threading.Tasks.Task<Belsavio.DataModels.OpenSystemGiftsResponse> OpenSystemGiftsAsync(global::Belsavio.DataModels.OpenSystemGiftsRequest arg, CancellationToken ct, global::System.IProgress<float> progress);
}

/// <summary>
/// An item master reports its ItemMasterType, its ConsumableGroupType and an ItemInfo, so callers
/// can branch on the type without knowing the concrete master class.
/// </summary>
public interface IItemMaster {
  Belsavio.DataModels.ItemMasterType ItemType { get; }
  Belsavio.DataModels.ConsumableGroupType GroupType { get; }
  Belsavio.DataModels.ItemInfo Info { get; }
}

/// <summary>
/// T has no constraint, so any item type can be paired with a long quantity and an IsEnough flag.
/// The interface itself does not state how IsEnough relates to Quantity.
/// </summary>
public interface IItemSufficiency<T> {
  bool IsEnough { get; }
  long Quantity { get; }
  T Item { get; }
}


} // namespace Belsavio.DataModels
