/*
 * Gives typed async access to a game server's API routes by forwarding each call to one shared
 * ApiCore. Each public ...Async method fixes a method-name string, a relative URL and a secure
 * flag, then hands its request object and token to one of two private helpers. The two helpers
 * both call ApiCore.Post and differ only in the exclusive flag they pass. The Api keeps no state
 * of its own beyond the core reference. The core also owns the client, the Requesting and
 * Responded streams and disposal. Routes without a request body send System.Null's default value
 * as the argument.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Api;

namespace Belsavio.DataModels
{
    public partial class Api:
        global::Belsavio.DataModels.IApi,
        global::Belsavio.DataModels.ILoginApi,
        global::Belsavio.DataModels.IPortableAccountApi,
        global::Belsavio.DataModels.ISocialAccountApi,
        global::Belsavio.DataModels.IAdminToolsApi,
        global::Belsavio.DataModels.IStartupApi,
        global::GeneratedCommon.Api.IMessageChannel,
        global::Belsavio.DataModels.ColosseumApi,
        global::Belsavio.DataModels.IAllianceApi,
        global::Belsavio.DataModels.IAnnouncementApi,
        global::Belsavio.DataModels.IApiVip,
        global::Belsavio.DataModels.IBlacklistApi,
        global::Belsavio.DataModels.IBookmarkApi,
        global::Belsavio.DataModels.IChatApi,
        global::Belsavio.DataModels.ICityApi,
        global::Belsavio.DataModels.ICollaborationApi,
        global::Belsavio.DataModels.IColosseumRankingEventApi,
        global::Belsavio.DataModels.ITorvatraPaymentApi,
        global::Belsavio.DataModels.IExpeditionApi,
        global::Belsavio.DataModels.IFieldApi,
        global::Belsavio.DataModels.IGalleryApi,
        global::Belsavio.DataModels.IHeroApi,
        global::Belsavio.DataModels.IInvitationApi,
        global::Belsavio.DataModels.IItemApi,
        global::Belsavio.DataModels.IJobApi,
        global::Belsavio.DataModels.ILoginBonusApi,
        global::Belsavio.DataModels.IMasterApi,
        global::Belsavio.DataModels.IOptionApi,
        global::Belsavio.DataModels.IPaymentApi,
        global::Belsavio.DataModels.IPlayerMissionApi,
        global::Belsavio.DataModels.IPointShopApi,
        global::Belsavio.DataModels.IProfileApi,
        global::Belsavio.DataModels.IQuestApi,
        global::Belsavio.DataModels.IRankingApi,
        global::Belsavio.DataModels.IRankingEventApi,
        global::Belsavio.DataModels.IReportApi,
        global::Belsavio.DataModels.IResearchApi,
        global::Belsavio.DataModels.ISerialCodeApi,
        global::Belsavio.DataModels.IShopApi,
        global::Belsavio.DataModels.ISoldierApi,
        global::Belsavio.DataModels.ITimeAttackEventApi,
        global::Belsavio.DataModels.ITroopsApi,
        global::Belsavio.DataModels.IUpdateApi,
        global::Belsavio.DataModels.IWarEventApi,
        global::Belsavio.DataModels.IWorldApi,
        global::System.IDisposable
    {
        // The Api's only field. It is created once in the constructor and never reassigned, and no
        // reference to it leaves this class. Every endpoint call, both observable properties and
        // Dispose therefore reach the same core instance.
        readonly ApiCore _core;
        // Passes all three arguments straight to ApiCore without checking them, and the Api never
        // reads them again. A null semaphoreSlim and a false usesAsyncEvent are what callers get
        // by omitting them. Each Api builds its own core, so two Api objects over one client share
        // only the objects passed in here.
        public Api(
            ApiClientBase client,
            SemaphoreSlim semaphoreSlim = null,
            bool usesAsyncEvent = false
        ) {
            // The core is built eagerly rather than on first use. Any exception its constructor
            // throws therefore surfaces from new Api(...) itself, before any endpoint can be
            // called.
            _core = new ApiCore(client, semaphoreSlim, usesAsyncEvent);
        }
        
        // Read from the core on every access instead of being cached in the Api, so this property
        // always reports whatever the core currently exposes.
        public ApiClientBase Client => _core.Client;
        // Hands back the core's own observable each time it is read. The Api adds no filtering,
        // buffering or mapping to these ApiClientMessage values.
        public IObservable<ApiClientMessage> Requesting => _core.Requesting;
        
        // Counterpart of Requesting and also passed through unchanged. Together the two streams
        // let a caller watch traffic without wrapping any of the ...Async methods.
        public IObservable<ApiClientMessage> Responded => _core.Responded;
        
        // The Api holds nothing to release except the core, so disposal is pure delegation.
        // Calling it twice calls the core's Dispose twice, and how repeat calls behave is up to
        // ApiCore.
        public void Dispose()
        {
            // The endpoint methods are not guarded afterwards; they keep forwarding to this same
            // core, so what a call made after disposal does is decided inside ApiCore.
            _core.Dispose();
        }

        // Shared path for routes that pass false as ApiCore.Post's fifth argument, the exclusive
        // flag. It is used only by the AdminTools, TorvatraPayment, Master and Startup methods.
        // TReq and TRes fix the request type sent and the response type the returned task yields.
        private Task<TRes> Post<TReq, TRes>(string methodName, string relativeUrl, TReq arg, bool isSecure, CancellationToken ct)
            => _core.Post<TReq, TRes>(methodName, relativeUrl, arg, isSecure, false, ct);

        // Identical to Post except for true in the fifth position; every route outside the four
        // groups named above goes through it. Moving a method from one helper to the other changes
        // only that flag, so the choice has to match what the core should do for that route.
        private Task<TRes> PostExclusive<TReq, TRes>(string methodName, string relativeUrl, TReq arg, bool isSecure, CancellationToken ct)
            => _core.Post<TReq, TRes>(methodName, relativeUrl, arg, isSecure, true, ct);

        // One of only two /Colosseum calls with isSecure set to true. Trace: the caller's arg and
        // ct pass through unchanged, and ApiCore.Post receives ("SynchronizeColosseumTeleport",
        // "/Colosseum/synchronizeColosseumTeleport", arg, true, true, ct), with the exclusive flag
        // fourth after arg.
        public Task<global::Belsavio.DataModels.SynchronizeColosseumTeleportResponse> SynchronizeColosseumTeleportAsync(global::Belsavio.DataModels.SynchronizeColosseumTeleportRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.SynchronizeColosseumTeleportRequest, global::Belsavio.DataModels.SynchronizeColosseumTeleportResponse>("SynchronizeColosseumTeleport", "/Colosseum/synchronizeColosseumTeleport", arg, true, ct);
        
        // Shaped exactly like the synchronize call above, also exclusive and secure. The two
        // differ only in their request and response models, the name string and the URL.
        public Task<global::Belsavio.DataModels.CancelColosseumTeleportResponse> CancelColosseumTeleportAsync(global::Belsavio.DataModels.CancelColosseumTeleportRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.CancelColosseumTeleportRequest, global::Belsavio.DataModels.CancelColosseumTeleportResponse>("CancelColosseumTeleport", "/Colosseum/cancelColosseumTeleport", arg, true, ct);
        
        // Takes no request object, so TReq is System.Null and default is sent. Unlike the two
        // teleport calls above, isSecure is false. The caller may pass only a token, and omitting
        // it gives CancellationToken.None, which never cancels.
        public Task<global::Belsavio.DataModels.ReturnFromColosseumResponse> ReturnFromColosseumAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.ReturnFromColosseumResponse>("ReturnFromColosseum", "/Colosseum/returnFromColosseum", default, false, ct);
        
        // The AdminTools methods use the plain Post helper, so each passes false as the exclusive
        // flag. The this. prefix is only qualification; there is one private Post here, so the
        // same helper runs either way.
        public Task<global::Belsavio.DataModels.GetForceLoginUserResponse> GetForceLoginUserAsync(global::Belsavio.DataModels.GetForceLoginUserRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetForceLoginUserRequest, global::Belsavio.DataModels.GetForceLoginUserResponse>("GetForceLoginUser", "/AdminTools/getForceLoginUser", arg, false, ct);
        
        // The only AdminTools call that passes isSecure as true. Otherwise it is built exactly
        // like GetForceLoginUserAsync above, with the request forwarded unchanged.
        public Task<global::Belsavio.DataModels.ForceLoginResponse> ForceLoginAsync(global::Belsavio.DataModels.ForceLoginRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.ForceLoginRequest, global::Belsavio.DataModels.ForceLoginResponse>("ForceLogin", "/AdminTools/forceLogin", arg, true, ct);
        
        // The response type is System.Null, the same type used elsewhere as the request type of
        // argument-less routes. The awaited task therefore yields no typed model and is mainly
        // awaited for completion.
        public Task<global::System.Null> LogUnexpectedExceptionAsync(global::Belsavio.DataModels.LogUnexpectedExceptionRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.LogUnexpectedExceptionRequest, global::System.Null>("LogUnexpectedException", "/AdminTools/logUnexpectedException", arg, false, ct);
        
        // Uses plain Post with isSecure false, like every AdminTools call except ForceLogin.
        // Compare BuySkuItemAsync under /Payment, which goes through PostExclusive instead.
        public Task<global::Belsavio.DataModels.ForceBuySkuItemResponse> ForceBuySkuItemAsync(global::Belsavio.DataModels.ForceBuySkuItemRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.ForceBuySkuItemRequest, global::Belsavio.DataModels.ForceBuySkuItemResponse>("ForceBuySkuItem", "/AdminTools/forceBuySkuItem", arg, false, ct);
        
        // Each /Alliance route from here through GetReceivedRallyAttackDetailAsync goes through
        // PostExclusive with isSecure false. Only the models, the name string and the URL change
        // between them. Trace: arg becomes ApiCore.Post("CreateAlliance",
        // "/Alliance/createAlliance", arg, false, true, ct).
        public Task<global::Belsavio.DataModels.CreateAllianceResponse> CreateAllianceAsync(global::Belsavio.DataModels.CreateAllianceRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.CreateAllianceRequest, global::Belsavio.DataModels.CreateAllianceResponse>("CreateAlliance", "/Alliance/createAlliance", arg, false, ct);
        
        // Adds nothing to arg before forwarding it, so whatever the request object holds is
        // exactly what the core receives.
        public Task<global::Belsavio.DataModels.LeaveAllianceResponse> LeaveAllianceAsync(global::Belsavio.DataModels.LeaveAllianceRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.LeaveAllianceRequest, global::Belsavio.DataModels.LeaveAllianceResponse>("LeaveAlliance", "/Alliance/leaveAlliance", arg, false, ct);
        
        // Related routes to cancel and read join requests follow as separate methods. This class
        // keeps no state linking them, so it enforces no order between the three.
        public Task<global::Belsavio.DataModels.RequestJoinAllianceResponse> RequestJoinAllianceAsync(global::Belsavio.DataModels.RequestJoinAllianceRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.RequestJoinAllianceRequest, global::Belsavio.DataModels.RequestJoinAllianceResponse>("RequestJoinAlliance", "/Alliance/requestJoinAlliance", arg, false, ct);
        
        // Returns Task<System.Null>, so the result carries no typed response model, unlike the
        // join request call above.
        public Task<global::System.Null> CancelAllianceJoinRequestAsync(global::Belsavio.DataModels.CancelAllianceJoinRequestRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.CancelAllianceJoinRequestRequest, global::System.Null>("CancelAllianceJoinRequest", "/Alliance/cancelAllianceJoinRequest", arg, false, ct);
        
        // No request body: System.Null's default is sent and the caller supplies only the token.
        public Task<global::Belsavio.DataModels.GetAllianceJoinRequestResponse> GetAllianceJoinRequestAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.GetAllianceJoinRequestResponse>("GetAllianceJoinRequest", "/Alliance/getAllianceJoinRequest", default, false, ct);
        
        // Argument-less like the previous call, so two back-to-back calls send identical payloads.
        // Any difference between their results comes from the other side of the core.
        public Task<global::Belsavio.DataModels.ReceiveAllianceHelpResponse> ReceiveAllianceHelpAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.ReceiveAllianceHelpResponse>("ReceiveAllianceHelp", "/Alliance/receiveAllianceHelp", default, false, ct);
        
        // Same no-argument pattern. Only the response model type separates this result from the
        // ReceiveAllianceHelp result above.
        public Task<global::Belsavio.DataModels.GetAllianceHelpRequestsResponse> GetAllianceHelpRequestsAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.GetAllianceHelpRequestsResponse>("GetAllianceHelpRequests", "/Alliance/getAllianceHelpRequests", default, false, ct);
        
        // Posts under /Alliance, while RequestFieldBossHelpAsync posts under /Field. Each method's
        // URL string is what reaches the core, so editing one route's prefix does not affect the
        // other.
        public Task<global::Belsavio.DataModels.GetFieldBossHelpRequestsResponse> GetFieldBossHelpRequestsAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.GetFieldBossHelpRequestsResponse>("GetFieldBossHelpRequests", "/Alliance/getFieldBossHelpRequests", default, false, ct);
        
        // Takes no argument; the method only names the route and contributes nothing else to the
        // request.
        public Task<global::Belsavio.DataModels.GetRecommendedAllianceResponse> GetRecommendedAllianceAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.GetRecommendedAllianceResponse>("GetRecommendedAlliance", "/Alliance/getRecommendedAlliance", default, false, ct);
        
        // Search input travels entirely in arg. Nothing on this side pages, trims or caches the
        // results.
        public Task<global::Belsavio.DataModels.SearchAllianceResponse> SearchAllianceAsync(global::Belsavio.DataModels.SearchAllianceRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.SearchAllianceRequest, global::Belsavio.DataModels.SearchAllianceResponse>("SearchAlliance", "/Alliance/searchAlliance", arg, false, ct);
        
        // Nothing here checks arg, so a null request object is forwarded to the core as is.
        public Task<global::Belsavio.DataModels.GetAllianceDetailResponse> GetAllianceDetailAsync(global::Belsavio.DataModels.GetAllianceDetailRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetAllianceDetailRequest, global::Belsavio.DataModels.GetAllianceDetailResponse>("GetAllianceDetail", "/Alliance/getAllianceDetail", arg, false, ct);
        
        // Of the two achievement routes that follow, this one takes no request and the
        // profile-page variant below takes one. Both still pass isSecure false.
        public Task<global::Belsavio.DataModels.GetAllianceAchievementsForAlliancePageResponse> GetAllianceAchievementsForAlliancePageAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.GetAllianceAchievementsForAlliancePageResponse>("GetAllianceAchievementsForAlliancePage", "/Alliance/getAllianceAchievementsForAlliancePage", default, false, ct);
        
        // Request-bearing sibling of the previous method. Its long name string matches the URL's
        // last segment apart from the first letter's case, the pattern the other methods here
        // follow.
        public Task<global::Belsavio.DataModels.GetAllianceAchievementsForAllianceProfilePageResponse> GetAllianceAchievementsForAllianceProfilePageAsync(global::Belsavio.DataModels.GetAllianceAchievementsForAllianceProfilePageRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetAllianceAchievementsForAllianceProfilePageRequest, global::Belsavio.DataModels.GetAllianceAchievementsForAllianceProfilePageResponse>("GetAllianceAchievementsForAllianceProfilePage", "/Alliance/getAllianceAchievementsForAllianceProfilePage", arg, false, ct);
        
        // No request model. Two calls in a row send the same payload through the exclusive path.
        public Task<global::Belsavio.DataModels.GetApplicantsResponse> GetApplicantsAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.GetApplicantsResponse>("GetApplicants", "/Alliance/getApplicants", default, false, ct);
        
        // Listing call alongside OpenAllianceGiftsAsync and OpenAllAllianceGiftsAsync below. All
        // three are independent exclusive posts with no shared state on this side.
        public Task<global::Belsavio.DataModels.GetAllianceGiftsResponse> GetAllianceGiftsAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.GetAllianceGiftsResponse>("GetAllianceGifts", "/Alliance/getAllianceGifts", default, false, ct);
        
        // Takes a request object, unlike OpenAllAllianceGifts below, which sends none. Both routes
        // sit under /Alliance.
        public Task<global::Belsavio.DataModels.OpenAllianceGiftsResponse> OpenAllianceGiftsAsync(global::Belsavio.DataModels.OpenAllianceGiftsRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.OpenAllianceGiftsRequest, global::Belsavio.DataModels.OpenAllianceGiftsResponse>("OpenAllianceGifts", "/Alliance/openAllianceGifts", arg, false, ct);
        
        // Sends System.Null's default rather than a list, so this route cannot be narrowed from
        // the caller's side.
        public Task<global::Belsavio.DataModels.OpenAllAllianceGiftsResponse> OpenAllAllianceGiftsAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.OpenAllAllianceGiftsResponse>("OpenAllAllianceGifts", "/Alliance/openAllAllianceGifts", default, false, ct);
        
        // Request-bearing. It is a separate route from GetUserMemorialTitlesAsync, which is built
        // the same way but posts to /Profile.
        public Task<global::Belsavio.DataModels.GetAllianceMemorialTitlesResponse> GetAllianceMemorialTitlesAsync(global::Belsavio.DataModels.GetAllianceMemorialTitlesRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetAllianceMemorialTitlesRequest, global::Belsavio.DataModels.GetAllianceMemorialTitlesResponse>("GetAllianceMemorialTitles", "/Alliance/getAllianceMemorialTitles", arg, false, ct);
        
        // Goes through the same exclusive, non-secure path as the read routes in this group.
        // Nothing in this class treats writes differently from reads.
        public Task<global::Belsavio.DataModels.AdministerAllianceResponse> AdministerAllianceAsync(global::Belsavio.DataModels.AdministerAllianceRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.AdministerAllianceRequest, global::Belsavio.DataModels.AdministerAllianceResponse>("AdministerAlliance", "/Alliance/administerAlliance", arg, false, ct);
        
        // Argument-less lookup, built the same way as GetAvailableUserIconsAsync under /Profile.
        public Task<global::Belsavio.DataModels.GetAvailableAllianceIconsResponse> GetAvailableAllianceIconsAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.GetAvailableAllianceIconsResponse>("GetAvailableAllianceIcons", "/Alliance/getAvailableAllianceIcons", default, false, ct);
        
        // Takes a request model, while the crystal-castle variant below takes none.
        public Task<global::Belsavio.DataModels.GetReinforcementInfoResponse> GetReinforcementInfoAsync(global::Belsavio.DataModels.GetReinforcementInfoRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetReinforcementInfoRequest, global::Belsavio.DataModels.GetReinforcementInfoResponse>("GetReinforcementInfo", "/Alliance/getReinforcementInfo", arg, false, ct);
        
        // Argument-less. The related GoBackCrystalCastleReinforcementAsync posts to /Soldier, so
        // the two belong to different groups.
        public Task<global::Belsavio.DataModels.GetCrystalCastleReinforcementInfoResponse> GetCrystalCastleReinforcementInfoAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.GetCrystalCastleReinforcementInfoResponse>("GetCrystalCastleReinforcementInfo", "/Alliance/getCrystalCastleReinforcementInfo", default, false, ct);
        
        // The request model is forwarded untouched; any limits or filters it carries are applied
        // beyond the core, not here.
        public Task<global::Belsavio.DataModels.GetAllianceMembersResponse> GetAllianceMembersAsync(global::Belsavio.DataModels.GetAllianceMembersRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetAllianceMembersRequest, global::Belsavio.DataModels.GetAllianceMembersResponse>("GetAllianceMembers", "/Alliance/getAllianceMembers", arg, false, ct);
        
        // Read with no argument. DecideWishAsync below is the separate route that sends a request.
        public Task<global::Belsavio.DataModels.GetWishesResponse> GetWishesAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.GetWishesResponse>("GetWishes", "/Alliance/getWishes", default, false, ct);
        
        // Returns Task<System.Null>, like the title and board-item writes that follow.
        public Task<global::System.Null> DecideWishAsync(global::Belsavio.DataModels.DecideWishRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.DecideWishRequest, global::System.Null>("DecideWish", "/Alliance/decideWish", arg, false, ct);
        
        // Write with no typed response. GetEffectiveTitleHoldersAsync below is the matching route
        // that returns a model.
        public Task<global::System.Null> GiveEffectiveTitleAsync(global::Belsavio.DataModels.GiveEffectiveTitleRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GiveEffectiveTitleRequest, global::System.Null>("GiveEffectiveTitle", "/Alliance/giveEffectiveTitle", arg, false, ct);
        
        // Request-bearing read, exclusive and non-secure like the write above it.
        public Task<global::Belsavio.DataModels.GetEffectiveTitleHoldersResponse> GetEffectiveTitleHoldersAsync(global::Belsavio.DataModels.GetEffectiveTitleHoldersRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetEffectiveTitleHoldersRequest, global::Belsavio.DataModels.GetEffectiveTitleHoldersResponse>("GetEffectiveTitleHolders", "/Alliance/getEffectiveTitleHolders", arg, false, ct);
        
        // First of four board-item routes (add, update, remove, notify), each typed to return
        // System.Null. The list itself comes from GetAllianceBoardItemsAsync, which is a separate
        // post.
        public Task<global::System.Null> AddAllianceBoardItemAsync(global::Belsavio.DataModels.AddAllianceBoardItemRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.AddAllianceBoardItemRequest, global::System.Null>("AddAllianceBoardItem", "/Alliance/addAllianceBoardItem", arg, false, ct);
        
        // Sends the whole request model. It is not merged with anything fetched earlier, because
        // this class caches nothing.
        public Task<global::System.Null> UpdateAllianceBoardItemAsync(global::Belsavio.DataModels.UpdateAllianceBoardItemRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.UpdateAllianceBoardItemRequest, global::System.Null>("UpdateAllianceBoardItem", "/Alliance/updateAllianceBoardItem", arg, false, ct);
        
        // A duplicate call sends the same request again, since nothing here remembers what was
        // removed.
        public Task<global::System.Null> RemoveAllianceBoardItemAsync(global::Belsavio.DataModels.RemoveAllianceBoardItemRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.RemoveAllianceBoardItemRequest, global::System.Null>("RemoveAllianceBoardItem", "/Alliance/removeAllianceBoardItem", arg, false, ct);
        
        // The only board-item read, and it takes no argument.
        public Task<global::Belsavio.DataModels.GetAllianceBoardItemsResponse> GetAllianceBoardItemsAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.GetAllianceBoardItemsResponse>("GetAllianceBoardItems", "/Alliance/getAllianceBoardItems", default, false, ct);
        
        // Fourth System.Null-typed board route. On this side it is independent of the read above.
        public Task<global::System.Null> NotifyAllianceBoardItemAsync(global::Belsavio.DataModels.NotifyAllianceBoardItemRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.NotifyAllianceBoardItemRequest, global::System.Null>("NotifyAllianceBoardItem", "/Alliance/notifyAllianceBoardItem", arg, false, ct);
        
        // Mission list with no argument. The histories route below is a separate post.
        public Task<global::Belsavio.DataModels.GetAllianceMissionsResponse> GetAllianceMissionsAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.GetAllianceMissionsResponse>("GetAllianceMissions", "/Alliance/getAllianceMissions", default, false, ct);
        
        // Argument-less, sending System.Null's default like the other routes with no request.
        public Task<global::Belsavio.DataModels.GetAllianceMissionHistoriesResponse> GetAllianceMissionHistoriesAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.GetAllianceMissionHistoriesResponse>("GetAllianceMissionHistories", "/Alliance/getAllianceMissionHistories", default, false, ct);
        
        // Takes a request and returns a typed response rather than System.Null.
        public Task<global::Belsavio.DataModels.ReadAllianceMissionResultResponse> ReadAllianceMissionResultAsync(global::Belsavio.DataModels.ReadAllianceMissionResultRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.ReadAllianceMissionResultRequest, global::Belsavio.DataModels.ReadAllianceMissionResultResponse>("ReadAllianceMissionResult", "/Alliance/readAllianceMissionResult", arg, false, ct);
        
        // The rally-attack routes begin here: promote and join send request models, and so do the
        // two detail reads after them.
        public Task<global::Belsavio.DataModels.PromoteRallyAttackResponse> PromoteRallyAttackAsync(global::Belsavio.DataModels.PromoteRallyAttackRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.PromoteRallyAttackRequest, global::Belsavio.DataModels.PromoteRallyAttackResponse>("PromoteRallyAttack", "/Alliance/promoteRallyAttack", arg, false, ct);
        
        // Forwards the request model as is. This class does not look up or check the rally first.
        public Task<global::Belsavio.DataModels.JoinRallyAttackResponse> JoinRallyAttackAsync(global::Belsavio.DataModels.JoinRallyAttackRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.JoinRallyAttackRequest, global::Belsavio.DataModels.JoinRallyAttackResponse>("JoinRallyAttack", "/Alliance/joinRallyAttack", arg, false, ct);
        
        // Sent-side detail. The received-side method below differs only in its types, name string
        // and URL.
        public Task<global::Belsavio.DataModels.GetSentRallyAttackDetailResponse> GetSentRallyAttackDetailAsync(global::Belsavio.DataModels.GetSentRallyAttackDetailRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetSentRallyAttackDetailRequest, global::Belsavio.DataModels.GetSentRallyAttackDetailResponse>("GetSentRallyAttackDetail", "/Alliance/getSentRallyAttackDetail", arg, false, ct);
        
        // Last /Alliance route, exclusive and non-secure like the rest of the group.
        public Task<global::Belsavio.DataModels.GetReceivedRallyAttackDetailResponse> GetReceivedRallyAttackDetailAsync(global::Belsavio.DataModels.GetReceivedRallyAttackDetailRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetReceivedRallyAttackDetailRequest, global::Belsavio.DataModels.GetReceivedRallyAttackDetailResponse>("GetReceivedRallyAttackDetail", "/Alliance/getReceivedRallyAttackDetail", arg, false, ct);
        
        // Announcement routes also use PostExclusive with isSecure false. The outlines read needs
        // no request, and the detail read below takes one.
        public Task<global::Belsavio.DataModels.GetAnnouncementOutlinesResponse> GetAnnouncementOutlinesAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.GetAnnouncementOutlinesResponse>("GetAnnouncementOutlines", "/Announcement/getAnnouncementOutlines", default, false, ct);
        
        // Request-bearing detail read, forwarded unchanged.
        public Task<global::Belsavio.DataModels.GetAnnouncementDetailResponse> GetAnnouncementDetailAsync(global::Belsavio.DataModels.GetAnnouncementDetailRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetAnnouncementDetailRequest, global::Belsavio.DataModels.GetAnnouncementDetailResponse>("GetAnnouncementDetail", "/Announcement/getAnnouncementDetail", arg, false, ct);
        
        // Posts under /Announcement, while the collaboration-code routes use /Collaboration. The
        // URL string alone decides where the request goes.
        public Task<global::System.Null> IncrementCollaborationCounterAsync(global::Belsavio.DataModels.IncrementCollaborationCounterRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.IncrementCollaborationCounterRequest, global::System.Null>("IncrementCollaborationCounter", "/Announcement/incrementCollaborationCounter", arg, false, ct);
        
        // This route and the next post under /Vip. This one takes no request model.
        public Task<global::Belsavio.DataModels.GetRewardDeliveredRanksResponse> GetRewardDeliveredRanksAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.GetRewardDeliveredRanksResponse>("GetRewardDeliveredRanks", "/Vip/getRewardDeliveredRanks", default, false, ct);
        
        // Request-bearing counterpart of the /Vip read above, built the same way apart from the
        // argument.
        public Task<global::Belsavio.DataModels.ReceiveRankRewardsResponse> ReceiveRankRewardsAsync(global::Belsavio.DataModels.ReceiveRankRewardsRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.ReceiveRankRewardsRequest, global::Belsavio.DataModels.ReceiveRankRewardsResponse>("ReceiveRankRewards", "/Vip/receiveRankRewards", arg, false, ct);
        
        // Add and remove are separate exclusive posts with their own models. Adding the same entry
        // twice sends two identical requests, because nothing here tracks the list.
        public Task<global::Belsavio.DataModels.AddBlacklistResponse> AddBlacklistAsync(global::Belsavio.DataModels.AddBlacklistRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.AddBlacklistRequest, global::Belsavio.DataModels.AddBlacklistResponse>("AddBlacklist", "/Blacklist/addBlacklist", arg, false, ct);
        
        // Remove counterpart of AddBlacklistAsync, built identically apart from its names and
        // types.
        public Task<global::Belsavio.DataModels.RemoveBlacklistResponse> RemoveBlacklistAsync(global::Belsavio.DataModels.RemoveBlacklistRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.RemoveBlacklistRequest, global::Belsavio.DataModels.RemoveBlacklistResponse>("RemoveBlacklist", "/Blacklist/removeBlacklist", arg, false, ct);
        
        // Add, remove and update under /Bookmark follow the same exclusive, non-secure pattern.
        public Task<global::Belsavio.DataModels.AddBookmarkResponse> AddBookmarkAsync(global::Belsavio.DataModels.AddBookmarkRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.AddBookmarkRequest, global::Belsavio.DataModels.AddBookmarkResponse>("AddBookmark", "/Bookmark/addBookmark", arg, false, ct);
        
        // No local bookmark list is kept, so removal depends entirely on what the request carries.
        public Task<global::Belsavio.DataModels.RemoveBookmarkResponse> RemoveBookmarkAsync(global::Belsavio.DataModels.RemoveBookmarkRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.RemoveBookmarkRequest, global::Belsavio.DataModels.RemoveBookmarkResponse>("RemoveBookmark", "/Bookmark/removeBookmark", arg, false, ct);
        
        // Third of the bookmark routes, returning its own typed response.
        public Task<global::Belsavio.DataModels.UpdateBookmarkResponse> UpdateBookmarkAsync(global::Belsavio.DataModels.UpdateBookmarkRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.UpdateBookmarkRequest, global::Belsavio.DataModels.UpdateBookmarkResponse>("UpdateBookmark", "/Bookmark/updateBookmark", arg, false, ct);
        
        // Exclusive, like every route outside the AdminTools, TorvatraPayment, Master and Startup
        // groups.
        public Task<global::Belsavio.DataModels.SendChatMessageResponse> SendChatMessageAsync(global::Belsavio.DataModels.SendChatMessageRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.SendChatMessageRequest, global::Belsavio.DataModels.SendChatMessageResponse>("SendChatMessage", "/Chat/sendChatMessage", arg, false, ct);
        
        // Takes no argument, and isSecure is false here, unlike the account login routes further
        // down.
        public Task<global::Belsavio.DataModels.RequestTokenResponse> RequestTokenAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.RequestTokenResponse>("RequestToken", "/Chat/requestToken", default, false, ct);
        
        // Request model forwarded unchanged. The translated result arrives only through the typed
        // response.
        public Task<global::Belsavio.DataModels.TranslateChatMessageResponse> TranslateChatMessageAsync(global::Belsavio.DataModels.TranslateChatMessageRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.TranslateChatMessageRequest, global::Belsavio.DataModels.TranslateChatMessageResponse>("TranslateChatMessage", "/Chat/translateChatMessage", arg, false, ct);
        
        // The /City routes (create, upgrade, delete and move buildings, then two read routes) each
        // send a request model through PostExclusive. Trace: arg becomes
        // ApiCore.Post("CreateBuilding", "/City/createBuilding", arg, false, true, ct).
        public Task<global::Belsavio.DataModels.CreateBuildingResponse> CreateBuildingAsync(global::Belsavio.DataModels.CreateBuildingRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.CreateBuildingRequest, global::Belsavio.DataModels.CreateBuildingResponse>("CreateBuilding", "/City/createBuilding", arg, false, ct);
        
        // Same forwarding as create. Only the names and types differ.
        public Task<global::Belsavio.DataModels.UpgradeBuildingResponse> UpgradeBuildingAsync(global::Belsavio.DataModels.UpgradeBuildingRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.UpgradeBuildingRequest, global::Belsavio.DataModels.UpgradeBuildingResponse>("UpgradeBuilding", "/City/upgradeBuilding", arg, false, ct);
        
        // Returns a typed response rather than System.Null, like every /City route here.
        public Task<global::Belsavio.DataModels.DeleteBuildingResponse> DeleteBuildingAsync(global::Belsavio.DataModels.DeleteBuildingRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.DeleteBuildingRequest, global::Belsavio.DataModels.DeleteBuildingResponse>("DeleteBuilding", "/City/deleteBuilding", arg, false, ct);
        
        // This method adds nothing to the request; the core receives the model exactly as the
        // caller built it.
        public Task<global::Belsavio.DataModels.MoveBuildingResponse> MoveBuildingAsync(global::Belsavio.DataModels.MoveBuildingRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.MoveBuildingRequest, global::Belsavio.DataModels.MoveBuildingResponse>("MoveBuilding", "/City/moveBuilding", arg, false, ct);
        
        // Request-bearing /City route, exclusive and non-secure.
        public Task<global::Belsavio.DataModels.ReadCityWalkerResponse> ReadCityWalkerAsync(global::Belsavio.DataModels.ReadCityWalkerRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.ReadCityWalkerRequest, global::Belsavio.DataModels.ReadCityWalkerResponse>("ReadCityWalker", "/City/readCityWalker", arg, false, ct);
        
        // Shaped like ReadCityWalkerAsync, with its own request and response types.
        public Task<global::Belsavio.DataModels.ReadCityBonusSneakerResponse> ReadCityBonusSneakerAsync(global::Belsavio.DataModels.ReadCityBonusSneakerRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.ReadCityBonusSneakerRequest, global::Belsavio.DataModels.ReadCityBonusSneakerResponse>("ReadCityBonusSneaker", "/City/readCityBonusSneaker", arg, false, ct);
        
        // Validate and activate are separate posts. This class does not stop a caller from
        // activating without validating first.
        public Task<global::Belsavio.DataModels.ValidateCollaborationCodeResponse> ValidateCollaborationCodeAsync(global::Belsavio.DataModels.ValidateCollaborationCodeRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.ValidateCollaborationCodeRequest, global::Belsavio.DataModels.ValidateCollaborationCodeResponse>("ValidateCollaborationCode", "/Collaboration/validateCollaborationCode", arg, false, ct);
        
        // Shaped like the validate call, differing only in models, name string and URL.
        public Task<global::Belsavio.DataModels.ActivateCollaborationCodeResponse> ActivateCollaborationCodeAsync(global::Belsavio.DataModels.ActivateCollaborationCodeRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.ActivateCollaborationCodeRequest, global::Belsavio.DataModels.ActivateCollaborationCodeResponse>("ActivateCollaborationCode", "/Collaboration/activateCollaborationCode", arg, false, ct);
        
        // Both ColosseumRankingEvent routes take request models and use the exclusive path.
        public Task<global::Belsavio.DataModels.GetColosseumRankingEventOutlineResponse> GetColosseumRankingEventOutlineAsync(global::Belsavio.DataModels.GetColosseumRankingEventOutlineRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetColosseumRankingEventOutlineRequest, global::Belsavio.DataModels.GetColosseumRankingEventOutlineResponse>("GetColosseumRankingEventOutline", "/ColosseumRankingEvent/getColosseumRankingEventOutline", arg, false, ct);
        
        // Progress read, forwarded like the outline call above.
        public Task<global::Belsavio.DataModels.GetColosseumRankingEventProgressResponse> GetColosseumRankingEventProgressAsync(global::Belsavio.DataModels.GetColosseumRankingEventProgressRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetColosseumRankingEventProgressRequest, global::Belsavio.DataModels.GetColosseumRankingEventProgressResponse>("GetColosseumRankingEventProgress", "/ColosseumRankingEvent/getColosseumRankingEventProgress", arg, false, ct);
        
        // The only /TorvatraPayment route. It is one of just five methods outside /Master and
        // /Startup that use plain Post, so it passes false as the exclusive flag, unlike the
        // /Payment routes below.
        public Task<global::Belsavio.DataModels.GetFulfillResultResponse> GetFulfillResultAsync(global::Belsavio.DataModels.GetFulfillResultRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetFulfillResultRequest, global::Belsavio.DataModels.GetFulfillResultResponse>("GetFulfillResult", "/TorvatraPayment/getFulfillResult", arg, false, ct);
        
        // Expedition routes all go through PostExclusive with isSecure false. Depart and two of
        // the reads below send request models.
        public Task<global::Belsavio.DataModels.DepartResponse> DepartAsync(global::Belsavio.DataModels.DepartRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.DepartRequest, global::Belsavio.DataModels.DepartResponse>("Depart", "/Expedition/depart", arg, false, ct);
        
        // The one expedition call with no request; it sends System.Null's default.
        public Task<global::Belsavio.DataModels.GetExpeditionStatusResponse> GetExpeditionStatusAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.GetExpeditionStatusResponse>("GetExpeditionStatus", "/Expedition/getExpeditionStatus", default, false, ct);
        
        // Takes a request model and forwards it unchanged.
        public Task<global::Belsavio.DataModels.GetCollectionsResponse> GetCollectionsAsync(global::Belsavio.DataModels.GetCollectionsRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetCollectionsRequest, global::Belsavio.DataModels.GetCollectionsResponse>("GetCollections", "/Expedition/getCollections", arg, false, ct);
        
        // Request-bearing; receives a typed response rather than System.Null.
        public Task<global::Belsavio.DataModels.ReceiveExpeditionRewardsResponse> ReceiveExpeditionRewardsAsync(global::Belsavio.DataModels.ReceiveExpeditionRewardsRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.ReceiveExpeditionRewardsRequest, global::Belsavio.DataModels.ReceiveExpeditionRewardsResponse>("ReceiveExpeditionRewards", "/Expedition/receiveExpeditionRewards", arg, false, ct);
        
        // The /Field routes (details, march, boss march, scout, boss info and rankings, help,
        // server URL, trace and NPC rankings) all take request models and use PostExclusive.
        public Task<global::Belsavio.DataModels.GetFieldDetailsResponse> GetFieldDetailsAsync(global::Belsavio.DataModels.GetFieldDetailsRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetFieldDetailsRequest, global::Belsavio.DataModels.GetFieldDetailsResponse>("GetFieldDetails", "/Field/getFieldDetails", arg, false, ct);
        
        // The request is forwarded as built. Nothing here checks troops or targets before posting.
        public Task<global::Belsavio.DataModels.MarchResponse> MarchAsync(global::Belsavio.DataModels.MarchRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.MarchRequest, global::Belsavio.DataModels.MarchResponse>("March", "/Field/march", arg, false, ct);
        
        // Separate route from MarchAsync, so switching between them changes the URL, the name
        // string and both model types together.
        public Task<global::Belsavio.DataModels.MarchFieldBossResponse> MarchFieldBossAsync(global::Belsavio.DataModels.MarchFieldBossRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.MarchFieldBossRequest, global::Belsavio.DataModels.MarchFieldBossResponse>("MarchFieldBoss", "/Field/marchFieldBoss", arg, false, ct);
        
        // Exclusive and non-secure like the other /Field calls.
        public Task<global::Belsavio.DataModels.ScoutResponse> ScoutAsync(global::Belsavio.DataModels.ScoutRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.ScoutRequest, global::Belsavio.DataModels.ScoutResponse>("Scout", "/Field/scout", arg, false, ct);
        
        // Request-bearing boss lookup, returning its own response type.
        public Task<global::Belsavio.DataModels.GetFieldBossAdditionalInfoResponse> GetFieldBossAdditionalInfoAsync(global::Belsavio.DataModels.GetFieldBossAdditionalInfoRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetFieldBossAdditionalInfoRequest, global::Belsavio.DataModels.GetFieldBossAdditionalInfoResponse>("GetFieldBossAdditionalInfo", "/Field/getFieldBossAdditionalInfo", arg, false, ct);
        
        // Rankings read through the exclusive path; no paging is applied on this side.
        public Task<global::Belsavio.DataModels.GetFieldBossAttackRankingsResponse> GetFieldBossAttackRankingsAsync(global::Belsavio.DataModels.GetFieldBossAttackRankingsRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetFieldBossAttackRankingsRequest, global::Belsavio.DataModels.GetFieldBossAttackRankingsResponse>("GetFieldBossAttackRankings", "/Field/getFieldBossAttackRankings", arg, false, ct);
        
        // Returns Task<System.Null>, the only /Field route here without a typed response.
        public Task<global::System.Null> RequestFieldBossHelpAsync(global::Belsavio.DataModels.RequestFieldBossHelpRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.RequestFieldBossHelpRequest, global::System.Null>("RequestFieldBossHelp", "/Field/requestFieldBossHelp", arg, false, ct);
        
        // Isolated from GetServerUrlAsync under /Startup: this one is exclusive with isSecure
        // false, while that one uses plain Post with isSecure true.
        public Task<global::Belsavio.DataModels.GetFieldServerUrlResponse> GetFieldServerUrlAsync(global::Belsavio.DataModels.GetFieldServerUrlRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetFieldServerUrlRequest, global::Belsavio.DataModels.GetFieldServerUrlResponse>("GetFieldServerUrl", "/Field/getFieldServerUrl", arg, false, ct);
        
        // Request-bearing read, forwarded unchanged.
        public Task<global::Belsavio.DataModels.GetWarTraceInfoResponse> GetWarTraceInfoAsync(global::Belsavio.DataModels.GetWarTraceInfoRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetWarTraceInfoRequest, global::Belsavio.DataModels.GetWarTraceInfoResponse>("GetWarTraceInfo", "/Field/getWarTraceInfo", arg, false, ct);
        
        // Last /Field route, exclusive and non-secure like its group.
        public Task<global::Belsavio.DataModels.GetAttackNpcEmpireRankingsResponse> GetAttackNpcEmpireRankingsAsync(global::Belsavio.DataModels.GetAttackNpcEmpireRankingsRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetAttackNpcEmpireRankingsRequest, global::Belsavio.DataModels.GetAttackNpcEmpireRankingsResponse>("GetAttackNpcEmpireRankings", "/Field/getAttackNpcEmpireRankings", arg, false, ct);
        
        // Both /Gallery routes take request models and use the exclusive path.
        public Task<global::Belsavio.DataModels.GetEachGradeGalleryItemsCountsResponse> GetEachGradeGalleryItemsCountsAsync(global::Belsavio.DataModels.GetEachGradeGalleryItemsCountsRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetEachGradeGalleryItemsCountsRequest, global::Belsavio.DataModels.GetEachGradeGalleryItemsCountsResponse>("GetEachGradeGalleryItemsCounts", "/Gallery/getEachGradeGalleryItemsCounts", arg, false, ct);
        
        // The request is forwarded unchanged, with no local filtering of the items.
        public Task<global::Belsavio.DataModels.GetGalleryItemsResponse> GetGalleryItemsAsync(global::Belsavio.DataModels.GetGalleryItemsRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetGalleryItemsRequest, global::Belsavio.DataModels.GetGalleryItemsResponse>("GetGalleryItems", "/Gallery/getGalleryItems", arg, false, ct);
        
        // The /Hero routes, from here through GetNpcEmpireValiantEquipmentsAsync, use
        // PostExclusive with isSecure false. Trace: arg becomes ApiCore.Post("UpgradeSkill",
        // "/Hero/upgradeSkill", arg, false, true, ct).
        public Task<global::Belsavio.DataModels.UpgradeSkillResponse> UpgradeSkillAsync(global::Belsavio.DataModels.UpgradeSkillRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.UpgradeSkillRequest, global::Belsavio.DataModels.UpgradeSkillResponse>("UpgradeSkill", "/Hero/upgradeSkill", arg, false, ct);
        
        // Adding, removing and moving equipment are each separate posts that carry their own
        // request model.
        public Task<global::Belsavio.DataModels.AddEquipmentResponse> AddEquipmentAsync(global::Belsavio.DataModels.AddEquipmentRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.AddEquipmentRequest, global::Belsavio.DataModels.AddEquipmentResponse>("AddEquipment", "/Hero/addEquipment", arg, false, ct);
        
        // Distinct from RemoveEquipmentAsync below: different models, name string and URL, so the
        // two cannot be swapped by changing only the argument.
        public Task<global::Belsavio.DataModels.RemoveEquipmentFromResponse> RemoveEquipmentFromAsync(global::Belsavio.DataModels.RemoveEquipmentFromRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.RemoveEquipmentFromRequest, global::Belsavio.DataModels.RemoveEquipmentFromResponse>("RemoveEquipmentFrom", "/Hero/removeEquipmentFrom", arg, false, ct);
        
        // Request-bearing suite change, returning a typed response.
        public Task<global::Belsavio.DataModels.ChangeEquipmentSuiteResponse> ChangeEquipmentSuiteAsync(global::Belsavio.DataModels.ChangeEquipmentSuiteRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.ChangeEquipmentSuiteRequest, global::Belsavio.DataModels.ChangeEquipmentSuiteResponse>("ChangeEquipmentSuite", "/Hero/changeEquipmentSuite", arg, false, ct);
        
        // Forwarded unchanged; this class keeps no equipment state to update afterward.
        public Task<global::Belsavio.DataModels.RemoveEquipmentResponse> RemoveEquipmentAsync(global::Belsavio.DataModels.RemoveEquipmentRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.RemoveEquipmentRequest, global::Belsavio.DataModels.RemoveEquipmentResponse>("RemoveEquipment", "/Hero/removeEquipment", arg, false, ct);
        
        // Exclusive, non-secure post with its own request model.
        public Task<global::Belsavio.DataModels.AddEnhancerResponse> AddEnhancerAsync(global::Belsavio.DataModels.AddEnhancerRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.AddEnhancerRequest, global::Belsavio.DataModels.AddEnhancerResponse>("AddEnhancer", "/Hero/addEnhancer", arg, false, ct);
        
        // The friendship-point story routes follow: outlines, drama, read, summary and two
        // unread-id lookups.
        public Task<global::Belsavio.DataModels.GetFriendshipPointStoryOutlinesResponse> GetFriendshipPointStoryOutlinesAsync(global::Belsavio.DataModels.GetFriendshipPointStoryOutlinesRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetFriendshipPointStoryOutlinesRequest, global::Belsavio.DataModels.GetFriendshipPointStoryOutlinesResponse>("GetFriendshipPointStoryOutlines", "/Hero/getFriendshipPointStoryOutlines", arg, false, ct);
        
        // Request-bearing, returning its own response model.
        public Task<global::Belsavio.DataModels.GetFriendshipPointStoryDramaResponse> GetFriendshipPointStoryDramaAsync(global::Belsavio.DataModels.GetFriendshipPointStoryDramaRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetFriendshipPointStoryDramaRequest, global::Belsavio.DataModels.GetFriendshipPointStoryDramaResponse>("GetFriendshipPointStoryDrama", "/Hero/getFriendshipPointStoryDrama", arg, false, ct);
        
        // Posts the read marker in its request. Nothing is cached here, so a repeat call sends it
        // again.
        public Task<global::Belsavio.DataModels.ReadFriendshipPointStoryResponse> ReadFriendshipPointStoryAsync(global::Belsavio.DataModels.ReadFriendshipPointStoryRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.ReadFriendshipPointStoryRequest, global::Belsavio.DataModels.ReadFriendshipPointStoryResponse>("ReadFriendshipPointStory", "/Hero/readFriendshipPointStory", arg, false, ct);
        
        // Summary read with a request model.
        public Task<global::Belsavio.DataModels.GetFriendshipPointStorySummaryResponse> GetFriendshipPointStorySummaryAsync(global::Belsavio.DataModels.GetFriendshipPointStorySummaryRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetFriendshipPointStorySummaryRequest, global::Belsavio.DataModels.GetFriendshipPointStorySummaryResponse>("GetFriendshipPointStorySummary", "/Hero/getFriendshipPointStorySummary", arg, false, ct);
        
        // The only story route that takes no request; it sends System.Null's default.
        public Task<global::Belsavio.DataModels.GetFriendshipPointStoryUnreadIdsResponse> GetFriendshipPointStoryUnreadIdsAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.GetFriendshipPointStoryUnreadIdsResponse>("GetFriendshipPointStoryUnreadIds", "/Hero/getFriendshipPointStoryUnreadIds", default, false, ct);
        
        // Request-bearing variant of the unread lookup above, with its own types and URL.
        public Task<global::Belsavio.DataModels.GetFriendshipPointStoryUnreadSkinTemplateIdsResponse> GetFriendshipPointStoryUnreadSkinTemplateIdsAsync(global::Belsavio.DataModels.GetFriendshipPointStoryUnreadSkinTemplateIdsRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetFriendshipPointStoryUnreadSkinTemplateIdsRequest, global::Belsavio.DataModels.GetFriendshipPointStoryUnreadSkinTemplateIdsResponse>("GetFriendshipPointStoryUnreadSkinTemplateIds", "/Hero/getFriendshipPointStoryUnreadSkinTemplateIds", arg, false, ct);
        
        // Argument-less /Hero call, sending System.Null's default.
        public Task<global::Belsavio.DataModels.ReadValiantLevelUpSummaryResponse> ReadValiantLevelUpSummaryAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.ReadValiantLevelUpSummaryResponse>("ReadValiantLevelUpSummary", "/Hero/readValiantLevelUpSummary", default, false, ct);
        
        // Request-bearing; forwards the caller's model without changes.
        public Task<global::Belsavio.DataModels.ChangeHeroResponse> ChangeHeroAsync(global::Belsavio.DataModels.ChangeHeroRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.ChangeHeroRequest, global::Belsavio.DataModels.ChangeHeroResponse>("ChangeHero", "/Hero/changeHero", arg, false, ct);
        
        // Exclusive, non-secure post like the other hero changes.
        public Task<global::Belsavio.DataModels.ChangeSkinResponse> ChangeSkinAsync(global::Belsavio.DataModels.ChangeSkinRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.ChangeSkinRequest, global::Belsavio.DataModels.ChangeSkinResponse>("ChangeSkin", "/Hero/changeSkin", arg, false, ct);
        
        // Separate from ChangeEquipmentSuiteAsync above, with its own request and response models.
        public Task<global::Belsavio.DataModels.ChangeEquipmentSuiteSymbolResponse> ChangeEquipmentSuiteSymbolAsync(global::Belsavio.DataModels.ChangeEquipmentSuiteSymbolRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.ChangeEquipmentSuiteSymbolRequest, global::Belsavio.DataModels.ChangeEquipmentSuiteSymbolResponse>("ChangeEquipmentSuiteSymbol", "/Hero/changeEquipmentSuiteSymbol", arg, false, ct);
        
        // Request-bearing swap route, forwarded unchanged.
        public Task<global::Belsavio.DataModels.SwapEquipmentSuiteResponse> SwapEquipmentSuiteAsync(global::Belsavio.DataModels.SwapEquipmentSuiteRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.SwapEquipmentSuiteRequest, global::Belsavio.DataModels.SwapEquipmentSuiteResponse>("SwapEquipmentSuite", "/Hero/swapEquipmentSuite", arg, false, ct);
        
        // Last /Hero route, taking a request model.
        public Task<global::Belsavio.DataModels.GetNpcEmpireValiantEquipmentsResponse> GetNpcEmpireValiantEquipmentsAsync(global::Belsavio.DataModels.GetNpcEmpireValiantEquipmentsRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetNpcEmpireValiantEquipmentsRequest, global::Belsavio.DataModels.GetNpcEmpireValiantEquipmentsResponse>("GetNpcEmpireValiantEquipments", "/Hero/getNpcEmpireValiantEquipments", arg, false, ct);
        
        // Activation takes a request. GetInvitationInfoAsync below takes none.
        public Task<global::Belsavio.DataModels.ActivateInvitationCodeResponse> ActivateInvitationCodeAsync(global::Belsavio.DataModels.ActivateInvitationCodeRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.ActivateInvitationCodeRequest, global::Belsavio.DataModels.ActivateInvitationCodeResponse>("ActivateInvitationCode", "/Invitation/activateInvitationCode", arg, false, ct);
        
        // Argument-less read through the exclusive path.
        public Task<global::Belsavio.DataModels.GetInvitationInfoResponse> GetInvitationInfoAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.GetInvitationInfoResponse>("GetInvitationInfo", "/Invitation/getInvitationInfo", default, false, ct);
        
        // The /Item routes, from here through OpenSystemGiftsAsync, use PostExclusive with
        // isSecure false. Most of them take request models.
        public Task<global::Belsavio.DataModels.UseConsumableResponse> UseConsumableAsync(global::Belsavio.DataModels.UseConsumableRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.UseConsumableRequest, global::Belsavio.DataModels.UseConsumableResponse>("UseConsumable", "/Item/useConsumable", arg, false, ct);
        
        // Request-bearing combine route. The separate CombineMaterialAsync below uses its own
        // types.
        public Task<global::Belsavio.DataModels.CombineEnhancerResponse> CombineEnhancerAsync(global::Belsavio.DataModels.CombineEnhancerRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.CombineEnhancerRequest, global::Belsavio.DataModels.CombineEnhancerResponse>("CombineEnhancer", "/Item/combineEnhancer", arg, false, ct);
        
        // Forwarded unchanged, returning a typed response.
        public Task<global::Belsavio.DataModels.CombineMaterialResponse> CombineMaterialAsync(global::Belsavio.DataModels.CombineMaterialRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.CombineMaterialRequest, global::Belsavio.DataModels.CombineMaterialResponse>("CombineMaterial", "/Item/combineMaterial", arg, false, ct);
        
        // Request-bearing create route under /Item, distinct from the /Hero equipment calls.
        public Task<global::Belsavio.DataModels.CreateEquipmentResponse> CreateEquipmentAsync(global::Belsavio.DataModels.CreateEquipmentRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.CreateEquipmentRequest, global::Belsavio.DataModels.CreateEquipmentResponse>("CreateEquipment", "/Item/createEquipment", arg, false, ct);
        
        // Exclusive, non-secure upgrade post.
        public Task<global::Belsavio.DataModels.UpgradeEquipmentResponse> UpgradeEquipmentAsync(global::Belsavio.DataModels.UpgradeEquipmentRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.UpgradeEquipmentRequest, global::Belsavio.DataModels.UpgradeEquipmentResponse>("UpgradeEquipment", "/Item/upgradeEquipment", arg, false, ct);
        
        // Takes no argument; System.Null's default is sent.
        public Task<global::Belsavio.DataModels.GetSmithyInfoResponse> GetSmithyInfoAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.GetSmithyInfoResponse>("GetSmithyInfo", "/Item/getSmithyInfo", default, false, ct);
        
        // Request-bearing; the response model carries the result.
        public Task<global::Belsavio.DataModels.AcquireSmithyInfoCraftedResponse> AcquireSmithyInfoCraftedAsync(global::Belsavio.DataModels.AcquireSmithyInfoCraftedRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.AcquireSmithyInfoCraftedRequest, global::Belsavio.DataModels.AcquireSmithyInfoCraftedResponse>("AcquireSmithyInfoCrafted", "/Item/acquireSmithyInfoCrafted", arg, false, ct);
        
        // Argument-less history read.
        public Task<global::Belsavio.DataModels.GetSmithyInfosCraftHistoryResponse> GetSmithyInfosCraftHistoryAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.GetSmithyInfosCraftHistoryResponse>("GetSmithyInfosCraftHistory", "/Item/getSmithyInfosCraftHistory", default, false, ct);
        
        // Takes a request model. The redraw routes that follow are separate posts.
        public Task<global::Belsavio.DataModels.GetInstanceAbilityCandidatesResponse> GetInstanceAbilityCandidatesAsync(global::Belsavio.DataModels.GetInstanceAbilityCandidatesRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetInstanceAbilityCandidatesRequest, global::Belsavio.DataModels.GetInstanceAbilityCandidatesResponse>("GetInstanceAbilityCandidates", "/Item/getInstanceAbilityCandidates", arg, false, ct);
        
        // Request-bearing redraw, forwarded as built.
        public Task<global::Belsavio.DataModels.RedrawInstanceAbilityResponse> RedrawInstanceAbilityAsync(global::Belsavio.DataModels.RedrawInstanceAbilityRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.RedrawInstanceAbilityRequest, global::Belsavio.DataModels.RedrawInstanceAbilityResponse>("RedrawInstanceAbility", "/Item/redrawInstanceAbility", arg, false, ct);
        
        // Separate from AcquireSmithyInfoCraftedAsync above, with its own request and response
        // types.
        public Task<global::Belsavio.DataModels.AcquireSmithyInfoInstanceAbilityRedrawResponse> AcquireSmithyInfoInstanceAbilityRedrawAsync(global::Belsavio.DataModels.AcquireSmithyInfoInstanceAbilityRedrawRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.AcquireSmithyInfoInstanceAbilityRedrawRequest, global::Belsavio.DataModels.AcquireSmithyInfoInstanceAbilityRedrawResponse>("AcquireSmithyInfoInstanceAbilityRedraw", "/Item/acquireSmithyInfoInstanceAbilityRedraw", arg, false, ct);
        
        // No request body: it sends System.Null's default and only the token can vary between
        // calls.
        public Task<global::Belsavio.DataModels.AdditionalRedrawInstanceAbilityResponse> AdditionalRedrawInstanceAbilityAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.AdditionalRedrawInstanceAbilityResponse>("AdditionalRedrawInstanceAbility", "/Item/additionalRedrawInstanceAbility", default, false, ct);
        
        // Request-bearing open route, exclusive like the rest of /Item.
        public Task<global::Belsavio.DataModels.OpenTreasureBoxResponse> OpenTreasureBoxAsync(global::Belsavio.DataModels.OpenTreasureBoxRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.OpenTreasureBoxRequest, global::Belsavio.DataModels.OpenTreasureBoxResponse>("OpenTreasureBox", "/Item/openTreasureBox", arg, false, ct);
        
        // The request is forwarded unchanged; nothing here checks what is sold.
        public Task<global::Belsavio.DataModels.SellEquipmentResponse> SellEquipmentAsync(global::Belsavio.DataModels.SellEquipmentRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.SellEquipmentRequest, global::Belsavio.DataModels.SellEquipmentResponse>("SellEquipment", "/Item/sellEquipment", arg, false, ct);
        
        // Argument-less list read. OpenSystemGiftsAsync below sends a request.
        public Task<global::Belsavio.DataModels.GetSystemGiftsResponse> GetSystemGiftsAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.GetSystemGiftsResponse>("GetSystemGifts", "/Item/getSystemGifts", default, false, ct);
        
        // Request-bearing open call, the last /Item route.
        public Task<global::Belsavio.DataModels.OpenSystemGiftsResponse> OpenSystemGiftsAsync(global::Belsavio.DataModels.OpenSystemGiftsRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.OpenSystemGiftsRequest, global::Belsavio.DataModels.OpenSystemGiftsResponse>("OpenSystemGifts", "/Item/openSystemGifts", arg, false, ct);
        
        // The /Job routes go through PostExclusive with isSecure false. This one posts under /Job
        // even though the alliance-help reads post under /Alliance.
        public Task<global::Belsavio.DataModels.RequestAllianceHelpResponse> RequestAllianceHelpAsync(global::Belsavio.DataModels.RequestAllianceHelpRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.RequestAllianceHelpRequest, global::Belsavio.DataModels.RequestAllianceHelpResponse>("RequestAllianceHelp", "/Job/requestAllianceHelp", arg, false, ct);
        
        // Request-bearing cancel; no job state is kept on this side.
        public Task<global::Belsavio.DataModels.CancelJobResponse> CancelJobAsync(global::Belsavio.DataModels.CancelJobRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.CancelJobRequest, global::Belsavio.DataModels.CancelJobResponse>("CancelJob", "/Job/cancelJob", arg, false, ct);
        
        // Forwards the request model and returns a typed response.
        public Task<global::Belsavio.DataModels.CompleteJobInstantlyResponse> CompleteJobInstantlyAsync(global::Belsavio.DataModels.CompleteJobInstantlyRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.CompleteJobInstantlyRequest, global::Belsavio.DataModels.CompleteJobInstantlyResponse>("CompleteJobInstantly", "/Job/completeJobInstantly", arg, false, ct);
        
        // Request-bearing read.
        public Task<global::Belsavio.DataModels.GetJobCompletionInfoResponse> GetJobCompletionInfoAsync(global::Belsavio.DataModels.GetJobCompletionInfoRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetJobCompletionInfoRequest, global::Belsavio.DataModels.GetJobCompletionInfoResponse>("GetJobCompletionInfo", "/Job/getJobCompletionInfo", arg, false, ct);
        
        // Argument-less, sending System.Null's default.
        public Task<global::Belsavio.DataModels.SynchronizeJobCompletionResponse> SynchronizeJobCompletionAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.SynchronizeJobCompletionResponse>("SynchronizeJobCompletion", "/Job/synchronizeJobCompletion", default, false, ct);
        
        // The only /LoginBonus route: exclusive, non-secure and request-bearing.
        public Task<global::Belsavio.DataModels.ReadLoginBonusResponse> ReadLoginBonusAsync(global::Belsavio.DataModels.ReadLoginBonusRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.ReadLoginBonusRequest, global::Belsavio.DataModels.ReadLoginBonusResponse>("ReadLoginBonus", "/LoginBonus/readLoginBonus", arg, false, ct);
        
        // /Master routes, from here through GetValiantTemplateGradeAbilityMastersAsync, all use
        // plain Post with isSecure false and each takes a request model, so none passes the
        // exclusive flag. Trace: GetBuildingMastersAsync(req) reaches
        // ApiCore.Post("GetBuildingMasters", "/Master/getBuildingMasters", req, false, false, ct).
        public Task<global::Belsavio.DataModels.GetUniversalAllianceMastersResponse> GetUniversalAllianceMastersAsync(global::Belsavio.DataModels.GetUniversalAllianceMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetUniversalAllianceMastersRequest, global::Belsavio.DataModels.GetUniversalAllianceMastersResponse>("GetUniversalAllianceMasters", "/Master/getUniversalAllianceMasters", arg, false, ct);
        
        // Non-exclusive like its neighbours. An exclusive call elsewhere does not change the flag
        // this method passes.
        public Task<global::Belsavio.DataModels.GetAllianceMastersResponse> GetAllianceMastersAsync(global::Belsavio.DataModels.GetAllianceMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetAllianceMastersRequest, global::Belsavio.DataModels.GetAllianceMastersResponse>("GetAllianceMasters", "/Master/getAllianceMasters", arg, false, ct);
        
        // Request-bearing master read, forwarded unchanged.
        public Task<global::Belsavio.DataModels.GetCrystalCastleMastersResponse> GetCrystalCastleMastersAsync(global::Belsavio.DataModels.GetCrystalCastleMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetCrystalCastleMastersRequest, global::Belsavio.DataModels.GetCrystalCastleMastersResponse>("GetCrystalCastleMasters", "/Master/getCrystalCastleMasters", arg, false, ct);
        
        // Plain Post with its own request and response models.
        public Task<global::Belsavio.DataModels.GetSkuItemExchangeMastersResponse> GetSkuItemExchangeMastersAsync(global::Belsavio.DataModels.GetSkuItemExchangeMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetSkuItemExchangeMastersRequest, global::Belsavio.DataModels.GetSkuItemExchangeMastersResponse>("GetSkuItemExchangeMasters", "/Master/getSkuItemExchangeMasters", arg, false, ct);
        
        // Forwarded through Post with isSecure false, like all /Master calls.
        public Task<global::Belsavio.DataModels.GetSmallMastersResponse> GetSmallMastersAsync(global::Belsavio.DataModels.GetSmallMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetSmallMastersRequest, global::Belsavio.DataModels.GetSmallMastersResponse>("GetSmallMasters", "/Master/getSmallMasters", arg, false, ct);
        
        // Request-bearing. It is separate from the /Vip routes above, which use the exclusive
        // path.
        public Task<global::Belsavio.DataModels.GetVipRankMastersResponse> GetVipRankMastersAsync(global::Belsavio.DataModels.GetVipRankMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetVipRankMastersRequest, global::Belsavio.DataModels.GetVipRankMastersResponse>("GetVipRankMasters", "/Master/getVipRankMasters", arg, false, ct);
        
        // Plain Post master read.
        public Task<global::Belsavio.DataModels.GetWorldAgeMastersResponse> GetWorldAgeMastersAsync(global::Belsavio.DataModels.GetWorldAgeMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetWorldAgeMastersRequest, global::Belsavio.DataModels.GetWorldAgeMastersResponse>("GetWorldAgeMasters", "/Master/getWorldAgeMasters", arg, false, ct);
        
        // The trace shown at GetUniversalAllianceMastersAsync applies here with this method's name
        // string and URL.
        public Task<global::Belsavio.DataModels.GetBuildingMastersResponse> GetBuildingMastersAsync(global::Belsavio.DataModels.GetBuildingMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetBuildingMastersRequest, global::Belsavio.DataModels.GetBuildingMastersResponse>("GetBuildingMasters", "/Master/getBuildingMasters", arg, false, ct);
        
        // Request-bearing, non-exclusive.
        public Task<global::Belsavio.DataModels.GetCityPlaceMastersResponse> GetCityPlaceMastersAsync(global::Belsavio.DataModels.GetCityPlaceMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetCityPlaceMastersRequest, global::Belsavio.DataModels.GetCityPlaceMastersResponse>("GetCityPlaceMasters", "/Master/getCityPlaceMasters", arg, false, ct);
        
        // Plain Post with isSecure false.
        public Task<global::Belsavio.DataModels.GetConsumableMastersResponse> GetConsumableMastersAsync(global::Belsavio.DataModels.GetConsumableMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetConsumableMastersRequest, global::Belsavio.DataModels.GetConsumableMastersResponse>("GetConsumableMasters", "/Master/getConsumableMasters", arg, false, ct);
        
        // Request model forwarded without changes.
        public Task<global::Belsavio.DataModels.GetEquipmentMastersResponse> GetEquipmentMastersAsync(global::Belsavio.DataModels.GetEquipmentMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetEquipmentMastersRequest, global::Belsavio.DataModels.GetEquipmentMastersResponse>("GetEquipmentMasters", "/Master/getEquipmentMasters", arg, false, ct);
        
        // A separate route from ReadLoginBonusAsync, which is exclusive; this one is not.
        public Task<global::Belsavio.DataModels.GetLoginBonusMastersResponse> GetLoginBonusMastersAsync(global::Belsavio.DataModels.GetLoginBonusMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetLoginBonusMastersRequest, global::Belsavio.DataModels.GetLoginBonusMastersResponse>("GetLoginBonusMasters", "/Master/getLoginBonusMasters", arg, false, ct);
        
        // Plain Post master read.
        public Task<global::Belsavio.DataModels.GetEnhancerMastersResponse> GetEnhancerMastersAsync(global::Belsavio.DataModels.GetEnhancerMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetEnhancerMastersRequest, global::Belsavio.DataModels.GetEnhancerMastersResponse>("GetEnhancerMasters", "/Master/getEnhancerMasters", arg, false, ct);
        
        // Request-bearing, non-exclusive.
        public Task<global::Belsavio.DataModels.GetMaterialMastersResponse> GetMaterialMastersAsync(global::Belsavio.DataModels.GetMaterialMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetMaterialMastersRequest, global::Belsavio.DataModels.GetMaterialMastersResponse>("GetMaterialMasters", "/Master/getMaterialMasters", arg, false, ct);
        
        // Forwarded through Post with isSecure false.
        public Task<global::Belsavio.DataModels.GetSoldierMastersResponse> GetSoldierMastersAsync(global::Belsavio.DataModels.GetSoldierMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetSoldierMastersRequest, global::Belsavio.DataModels.GetSoldierMastersResponse>("GetSoldierMasters", "/Master/getSoldierMasters", arg, false, ct);
        
        // Request model passed through as built.
        public Task<global::Belsavio.DataModels.GetValiantMastersResponse> GetValiantMastersAsync(global::Belsavio.DataModels.GetValiantMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetValiantMastersRequest, global::Belsavio.DataModels.GetValiantMastersResponse>("GetValiantMasters", "/Master/getValiantMasters", arg, false, ct);
        
        // Plain Post master read. ReadFirstSituationAsync under /Quest is a separate exclusive
        // route.
        public Task<global::Belsavio.DataModels.GetFirstSituationMastersResponse> GetFirstSituationMastersAsync(global::Belsavio.DataModels.GetFirstSituationMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetFirstSituationMastersRequest, global::Belsavio.DataModels.GetFirstSituationMastersResponse>("GetFirstSituationMasters", "/Master/getFirstSituationMasters", arg, false, ct);
        
        // Non-exclusive, non-secure.
        public Task<global::Belsavio.DataModels.GetTerrainMastersResponse> GetTerrainMastersAsync(global::Belsavio.DataModels.GetTerrainMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetTerrainMastersRequest, global::Belsavio.DataModels.GetTerrainMastersResponse>("GetTerrainMasters", "/Master/getTerrainMasters", arg, false, ct);
        
        // Request-bearing master read.
        public Task<global::Belsavio.DataModels.GetWorldAbilityMastersResponse> GetWorldAbilityMastersAsync(global::Belsavio.DataModels.GetWorldAbilityMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetWorldAbilityMastersRequest, global::Belsavio.DataModels.GetWorldAbilityMastersResponse>("GetWorldAbilityMasters", "/Master/getWorldAbilityMasters", arg, false, ct);
        
        // Plain Post, with its own request and response models.
        public Task<global::Belsavio.DataModels.GetCityWalkerMastersResponse> GetCityWalkerMastersAsync(global::Belsavio.DataModels.GetCityWalkerMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetCityWalkerMastersRequest, global::Belsavio.DataModels.GetCityWalkerMastersResponse>("GetCityWalkerMasters", "/Master/getCityWalkerMasters", arg, false, ct);
        
        // Forwarded unchanged through Post.
        public Task<global::Belsavio.DataModels.GetHelpMastersResponse> GetHelpMastersAsync(global::Belsavio.DataModels.GetHelpMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetHelpMastersRequest, global::Belsavio.DataModels.GetHelpMastersResponse>("GetHelpMasters", "/Master/getHelpMasters", arg, false, ct);
        
        // Separate route from GetHelpMastersAsync above, with its own types.
        public Task<global::Belsavio.DataModels.GetHelpGroupMastersResponse> GetHelpGroupMastersAsync(global::Belsavio.DataModels.GetHelpGroupMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetHelpGroupMastersRequest, global::Belsavio.DataModels.GetHelpGroupMastersResponse>("GetHelpGroupMasters", "/Master/getHelpGroupMasters", arg, false, ct);
        
        // Plain Post master read.
        public Task<global::Belsavio.DataModels.GetEquipmentRecipeMastersResponse> GetEquipmentRecipeMastersAsync(global::Belsavio.DataModels.GetEquipmentRecipeMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetEquipmentRecipeMastersRequest, global::Belsavio.DataModels.GetEquipmentRecipeMastersResponse>("GetEquipmentRecipeMasters", "/Master/getEquipmentRecipeMasters", arg, false, ct);
        
        // Request-bearing, non-exclusive.
        public Task<global::Belsavio.DataModels.GetEquipmentSeriesMastersResponse> GetEquipmentSeriesMastersAsync(global::Belsavio.DataModels.GetEquipmentSeriesMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetEquipmentSeriesMastersRequest, global::Belsavio.DataModels.GetEquipmentSeriesMastersResponse>("GetEquipmentSeriesMasters", "/Master/getEquipmentSeriesMasters", arg, false, ct);
        
        // Plain Post. The additional-redraw variant below uses different models.
        public Task<global::Belsavio.DataModels.GetInstanceAbilityRedrawRecipeMastersResponse> GetInstanceAbilityRedrawRecipeMastersAsync(global::Belsavio.DataModels.GetInstanceAbilityRedrawRecipeMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetInstanceAbilityRedrawRecipeMastersRequest, global::Belsavio.DataModels.GetInstanceAbilityRedrawRecipeMastersResponse>("GetInstanceAbilityRedrawRecipeMasters", "/Master/getInstanceAbilityRedrawRecipeMasters", arg, false, ct);
        
        // Non-exclusive. The name string and the URL segment differ only in the first letter's
        // case.
        public Task<global::Belsavio.DataModels.GetInstanceAbilityAdditionalRedrawRecipeMastersResponse> GetInstanceAbilityAdditionalRedrawRecipeMastersAsync(global::Belsavio.DataModels.GetInstanceAbilityAdditionalRedrawRecipeMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetInstanceAbilityAdditionalRedrawRecipeMastersRequest, global::Belsavio.DataModels.GetInstanceAbilityAdditionalRedrawRecipeMastersResponse>("GetInstanceAbilityAdditionalRedrawRecipeMasters", "/Master/getInstanceAbilityAdditionalRedrawRecipeMasters", arg, false, ct);
        
        // Plain Post master read.
        public Task<global::Belsavio.DataModels.GetTreasureBoxMastersResponse> GetTreasureBoxMastersAsync(global::Belsavio.DataModels.GetTreasureBoxMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetTreasureBoxMastersRequest, global::Belsavio.DataModels.GetTreasureBoxMastersResponse>("GetTreasureBoxMasters", "/Master/getTreasureBoxMasters", arg, false, ct);
        
        // Request model forwarded through Post.
        public Task<global::Belsavio.DataModels.GetAllianceGiftMastersResponse> GetAllianceGiftMastersAsync(global::Belsavio.DataModels.GetAllianceGiftMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetAllianceGiftMastersRequest, global::Belsavio.DataModels.GetAllianceGiftMastersResponse>("GetAllianceGiftMasters", "/Master/getAllianceGiftMasters", arg, false, ct);
        
        // Non-exclusive, non-secure master read.
        public Task<global::Belsavio.DataModels.GetFieldBossMastersResponse> GetFieldBossMastersAsync(global::Belsavio.DataModels.GetFieldBossMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetFieldBossMastersRequest, global::Belsavio.DataModels.GetFieldBossMastersResponse>("GetFieldBossMasters", "/Master/getFieldBossMasters", arg, false, ct);
        
        // Plain Post with its own request type.
        public Task<global::Belsavio.DataModels.GetFieldResourceMastersResponse> GetFieldResourceMastersAsync(global::Belsavio.DataModels.GetFieldResourceMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetFieldResourceMastersRequest, global::Belsavio.DataModels.GetFieldResourceMastersResponse>("GetFieldResourceMasters", "/Master/getFieldResourceMasters", arg, false, ct);
        
        // Request-bearing master read.
        public Task<global::Belsavio.DataModels.GetLotteryRewardDisplayMastersResponse> GetLotteryRewardDisplayMastersAsync(global::Belsavio.DataModels.GetLotteryRewardDisplayMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetLotteryRewardDisplayMastersRequest, global::Belsavio.DataModels.GetLotteryRewardDisplayMastersResponse>("GetLotteryRewardDisplayMasters", "/Master/getLotteryRewardDisplayMasters", arg, false, ct);
        
        // Forwarded through Post with isSecure false.
        public Task<global::Belsavio.DataModels.GetDramaMastersResponse> GetDramaMastersAsync(global::Belsavio.DataModels.GetDramaMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetDramaMastersRequest, global::Belsavio.DataModels.GetDramaMastersResponse>("GetDramaMasters", "/Master/getDramaMasters", arg, false, ct);
        
        // Plain Post master read.
        public Task<global::Belsavio.DataModels.GetEffectiveTitleMastersResponse> GetEffectiveTitleMastersAsync(global::Belsavio.DataModels.GetEffectiveTitleMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetEffectiveTitleMastersRequest, global::Belsavio.DataModels.GetEffectiveTitleMastersResponse>("GetEffectiveTitleMasters", "/Master/getEffectiveTitleMasters", arg, false, ct);
        
        // Request-bearing, non-exclusive.
        public Task<global::Belsavio.DataModels.GetHintMastersResponse> GetHintMastersAsync(global::Belsavio.DataModels.GetHintMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetHintMastersRequest, global::Belsavio.DataModels.GetHintMastersResponse>("GetHintMasters", "/Master/getHintMasters", arg, false, ct);
        
        // Plain Post with its own models.
        public Task<global::Belsavio.DataModels.GetGalleryMastersResponse> GetGalleryMastersAsync(global::Belsavio.DataModels.GetGalleryMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetGalleryMastersRequest, global::Belsavio.DataModels.GetGalleryMastersResponse>("GetGalleryMasters", "/Master/getGalleryMasters", arg, false, ct);
        
        // Forwarded unchanged through Post.
        public Task<global::Belsavio.DataModels.GetAllianceMissionMastersResponse> GetAllianceMissionMastersAsync(global::Belsavio.DataModels.GetAllianceMissionMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetAllianceMissionMastersRequest, global::Belsavio.DataModels.GetAllianceMissionMastersResponse>("GetAllianceMissionMasters", "/Master/getAllianceMissionMasters", arg, false, ct);
        
        // Non-exclusive master read.
        public Task<global::Belsavio.DataModels.GetTroopsSkinMastersResponse> GetTroopsSkinMastersAsync(global::Belsavio.DataModels.GetTroopsSkinMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetTroopsSkinMastersRequest, global::Belsavio.DataModels.GetTroopsSkinMastersResponse>("GetTroopsSkinMasters", "/Master/getTroopsSkinMasters", arg, false, ct);
        
        // Request-bearing Plain Post call.
        public Task<global::Belsavio.DataModels.GetEquipmentSuiteSymbolMastersResponse> GetEquipmentSuiteSymbolMastersAsync(global::Belsavio.DataModels.GetEquipmentSuiteSymbolMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetEquipmentSuiteSymbolMastersRequest, global::Belsavio.DataModels.GetEquipmentSuiteSymbolMastersResponse>("GetEquipmentSuiteSymbolMasters", "/Master/getEquipmentSuiteSymbolMasters", arg, false, ct);
        
        // Plain Post. The destination variant below has its own types.
        public Task<global::Belsavio.DataModels.GetExpeditionAreaGroupMastersResponse> GetExpeditionAreaGroupMastersAsync(global::Belsavio.DataModels.GetExpeditionAreaGroupMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetExpeditionAreaGroupMastersRequest, global::Belsavio.DataModels.GetExpeditionAreaGroupMastersResponse>("GetExpeditionAreaGroupMasters", "/Master/getExpeditionAreaGroupMasters", arg, false, ct);
        
        // Request model forwarded through Post.
        public Task<global::Belsavio.DataModels.GetExpeditionDestinationMastersResponse> GetExpeditionDestinationMastersAsync(global::Belsavio.DataModels.GetExpeditionDestinationMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetExpeditionDestinationMastersRequest, global::Belsavio.DataModels.GetExpeditionDestinationMastersResponse>("GetExpeditionDestinationMasters", "/Master/getExpeditionDestinationMasters", arg, false, ct);
        
        // Non-exclusive, non-secure.
        public Task<global::Belsavio.DataModels.GetNpcEmpireDisplayMastersResponse> GetNpcEmpireDisplayMastersAsync(global::Belsavio.DataModels.GetNpcEmpireDisplayMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetNpcEmpireDisplayMastersRequest, global::Belsavio.DataModels.GetNpcEmpireDisplayMastersResponse>("GetNpcEmpireDisplayMasters", "/Master/getNpcEmpireDisplayMasters", arg, false, ct);
        
        // Plain Post master read.
        public Task<global::Belsavio.DataModels.GetValiantSkuGroupMastersResponse> GetValiantSkuGroupMastersAsync(global::Belsavio.DataModels.GetValiantSkuGroupMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetValiantSkuGroupMastersRequest, global::Belsavio.DataModels.GetValiantSkuGroupMastersResponse>("GetValiantSkuGroupMasters", "/Master/getValiantSkuGroupMasters", arg, false, ct);
        
        // Request-bearing, non-exclusive.
        public Task<global::Belsavio.DataModels.GetValiantCoreAbilityMastersResponse> GetValiantCoreAbilityMastersAsync(global::Belsavio.DataModels.GetValiantCoreAbilityMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetValiantCoreAbilityMastersRequest, global::Belsavio.DataModels.GetValiantCoreAbilityMastersResponse>("GetValiantCoreAbilityMasters", "/Master/getValiantCoreAbilityMasters", arg, false, ct);
        
        // Last /Master route, plain Post with isSecure false.
        public Task<global::Belsavio.DataModels.GetValiantTemplateGradeAbilityMastersResponse> GetValiantTemplateGradeAbilityMastersAsync(global::Belsavio.DataModels.GetValiantTemplateGradeAbilityMastersRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetValiantTemplateGradeAbilityMastersRequest, global::Belsavio.DataModels.GetValiantTemplateGradeAbilityMastersResponse>("GetValiantTemplateGradeAbilityMasters", "/Master/getValiantTemplateGradeAbilityMasters", arg, false, ct);
        
        // The /Option routes use PostExclusive with isSecure false. This setter returns
        // Task<System.Null>, while its getter below returns a model.
        public Task<global::System.Null> SetPushNotificationSettingAsync(global::Belsavio.DataModels.SetPushNotificationSettingRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.SetPushNotificationSettingRequest, global::System.Null>("SetPushNotificationSetting", "/Option/setPushNotificationSetting", arg, false, ct);
        
        // Argument-less getter, sending System.Null's default.
        public Task<global::Belsavio.DataModels.GetPushNotificationSettingResponse> GetPushNotificationSettingAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.GetPushNotificationSettingResponse>("GetPushNotificationSetting", "/Option/getPushNotificationSetting", default, false, ct);
        
        // Request-bearing setter that returns a typed response, unlike the push-notification
        // setter.
        public Task<global::Belsavio.DataModels.SetDailyBarrierEnabledResponse> SetDailyBarrierEnabledAsync(global::Belsavio.DataModels.SetDailyBarrierEnabledRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.SetDailyBarrierEnabledRequest, global::Belsavio.DataModels.SetDailyBarrierEnabledResponse>("SetDailyBarrierEnabled", "/Option/setDailyBarrierEnabled", arg, false, ct);
        
        // Forwarded unchanged and exclusive.
        public Task<global::Belsavio.DataModels.UpdateDailyBarrierStartTimeResponse> UpdateDailyBarrierStartTimeAsync(global::Belsavio.DataModels.UpdateDailyBarrierStartTimeRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.UpdateDailyBarrierStartTimeRequest, global::Belsavio.DataModels.UpdateDailyBarrierStartTimeResponse>("UpdateDailyBarrierStartTime", "/Option/updateDailyBarrierStartTime", arg, false, ct);
        
        // Setter typed to return System.Null. GetPlayerConfigAsync below is the matching read.
        public Task<global::System.Null> SetPlayerConfigAsync(global::Belsavio.DataModels.SetPlayerConfigRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.SetPlayerConfigRequest, global::System.Null>("SetPlayerConfig", "/Option/setPlayerConfig", arg, false, ct);
        
        // Argument-less read through the exclusive path.
        public Task<global::Belsavio.DataModels.GetPlayerConfigResponse> GetPlayerConfigAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.GetPlayerConfigResponse>("GetPlayerConfig", "/Option/getPlayerConfig", default, false, ct);
        
        // The /Payment routes use PostExclusive with isSecure false, in contrast to
        // /TorvatraPayment's plain Post.
        public Task<global::Belsavio.DataModels.BuySkuItemResponse> BuySkuItemAsync(global::Belsavio.DataModels.BuySkuItemRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.BuySkuItemRequest, global::Belsavio.DataModels.BuySkuItemResponse>("BuySkuItem", "/Payment/buySkuItem", arg, false, ct);
        
        // Request-bearing lineup read.
        public Task<global::Belsavio.DataModels.GetSkuLineupResponse> GetSkuLineupAsync(global::Belsavio.DataModels.GetSkuLineupRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetSkuLineupRequest, global::Belsavio.DataModels.GetSkuLineupResponse>("GetSkuLineup", "/Payment/getSkuLineup", arg, false, ct);
        
        // Forwarded unchanged, returning its own response model.
        public Task<global::Belsavio.DataModels.ExchangeSkuItemResponse> ExchangeSkuItemAsync(global::Belsavio.DataModels.ExchangeSkuItemRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.ExchangeSkuItemRequest, global::Belsavio.DataModels.ExchangeSkuItemResponse>("ExchangeSkuItem", "/Payment/exchangeSkuItem", arg, false, ct);
        
        // Argument-less, sending System.Null's default.
        public Task<global::Belsavio.DataModels.SynchronizeRecommendedLineupResponse> SynchronizeRecommendedLineupAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.SynchronizeRecommendedLineupResponse>("SynchronizeRecommendedLineup", "/Payment/synchronizeRecommendedLineup", default, false, ct);
        
        // Takes no request; only the token can vary between calls.
        public Task<global::Belsavio.DataModels.GetChargeCoinDetailResponse> GetChargeCoinDetailAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.GetChargeCoinDetailResponse>("GetChargeCoinDetail", "/Payment/getChargeCoinDetail", default, false, ct);
        
        // Posts under /Payment with a request model. This class applies no checks to the value.
        public Task<global::Belsavio.DataModels.SetBirthDateResponse> SetBirthDateAsync(global::Belsavio.DataModels.SetBirthDateRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.SetBirthDateRequest, global::Belsavio.DataModels.SetBirthDateResponse>("SetBirthDate", "/Payment/setBirthDate", arg, false, ct);
        
        // Argument-less mission list through the exclusive path.
        public Task<global::Belsavio.DataModels.GetPlayerMissionsResponse> GetPlayerMissionsAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.GetPlayerMissionsResponse>("GetPlayerMissions", "/PlayerMission/getPlayerMissions", default, false, ct);
        
        // Request-bearing collect route, returning a typed response.
        public Task<global::Belsavio.DataModels.CollectPlayerMissionRewardsResponse> CollectPlayerMissionRewardsAsync(global::Belsavio.DataModels.CollectPlayerMissionRewardsRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.CollectPlayerMissionRewardsRequest, global::Belsavio.DataModels.CollectPlayerMissionRewardsResponse>("CollectPlayerMissionRewards", "/PlayerMission/collectPlayerMissionRewards", arg, false, ct);
        
        // The /PointShop routes are exclusive and non-secure. The two reads take no argument.
        public Task<global::Belsavio.DataModels.GetPointShopItemsResponse> GetPointShopItemsAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.GetPointShopItemsResponse>("GetPointShopItems", "/PointShop/getPointShopItems", default, false, ct);
        
        // Argument-less read, sending System.Null's default.
        public Task<global::Belsavio.DataModels.GetPointShopRotationBannersResponse> GetPointShopRotationBannersAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.GetPointShopRotationBannersResponse>("GetPointShopRotationBanners", "/PointShop/getPointShopRotationBanners", default, false, ct);
        
        // The only /PointShop route that sends a request model.
        public Task<global::Belsavio.DataModels.BuyPointShopItemsResponse> BuyPointShopItemsAsync(global::Belsavio.DataModels.BuyPointShopItemsRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.BuyPointShopItemsRequest, global::Belsavio.DataModels.BuyPointShopItemsResponse>("BuyPointShopItems", "/PointShop/buyPointShopItems", arg, false, ct);
        
        // All six /PortableAccount routes combine PostExclusive with isSecure true, so every call
        // here passes true, true to the core. Trace: arg becomes
        // ApiCore.Post("LoginPortableAccount", "/PortableAccount/loginPortableAccount", arg, true,
        // true, ct).
        public Task<global::Belsavio.DataModels.LoginPortableAccountResponse> LoginPortableAccountAsync(global::Belsavio.DataModels.LoginPortableAccountRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.LoginPortableAccountRequest, global::Belsavio.DataModels.LoginPortableAccountResponse>("LoginPortableAccount", "/PortableAccount/loginPortableAccount", arg, true, ct);
        
        // Secure and exclusive like the login above; the request model is forwarded unchanged.
        public Task<global::Belsavio.DataModels.RegisterPortableAccountResponse> RegisterPortableAccountAsync(global::Belsavio.DataModels.RegisterPortableAccountRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.RegisterPortableAccountRequest, global::Belsavio.DataModels.RegisterPortableAccountResponse>("RegisterPortableAccount", "/PortableAccount/registerPortableAccount", arg, true, ct);
        
        // The only argument-less secure route: it sends System.Null's default with isSecure true.
        public Task<global::Belsavio.DataModels.GetPortableAccountResponse> GetPortableAccountAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.GetPortableAccountResponse>("GetPortableAccount", "/PortableAccount/getPortableAccount", default, true, ct);
        
        // Request-bearing, secure and exclusive.
        public Task<global::Belsavio.DataModels.AuthenticatePortableAccountResponse> AuthenticatePortableAccountAsync(global::Belsavio.DataModels.AuthenticatePortableAccountRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.AuthenticatePortableAccountRequest, global::Belsavio.DataModels.AuthenticatePortableAccountResponse>("AuthenticatePortableAccount", "/PortableAccount/authenticatePortableAccount", arg, true, ct);
        
        // Secure exclusive post with its own models.
        public Task<global::Belsavio.DataModels.ChangePortableAccountIdResponse> ChangePortableAccountIdAsync(global::Belsavio.DataModels.ChangePortableAccountIdRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.ChangePortableAccountIdRequest, global::Belsavio.DataModels.ChangePortableAccountIdResponse>("ChangePortableAccountId", "/PortableAccount/changePortableAccountId", arg, true, ct);
        
        // Last /PortableAccount route, still secure.
        public Task<global::Belsavio.DataModels.ChangePortableAccountPasswordResponse> ChangePortableAccountPasswordAsync(global::Belsavio.DataModels.ChangePortableAccountPasswordRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.ChangePortableAccountPasswordRequest, global::Belsavio.DataModels.ChangePortableAccountPasswordResponse>("ChangePortableAccountPassword", "/PortableAccount/changePortableAccountPassword", arg, true, ct);
        
        // The /Profile routes go back to isSecure false while staying exclusive.
        public Task<global::Belsavio.DataModels.UpdateProfileCommentResponse> UpdateProfileCommentAsync(global::Belsavio.DataModels.UpdateProfileCommentRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.UpdateProfileCommentRequest, global::Belsavio.DataModels.UpdateProfileCommentResponse>("UpdateProfileComment", "/Profile/updateProfileComment", arg, false, ct);
        
        // Request-bearing profile read.
        public Task<global::Belsavio.DataModels.GetUserForProfileResponse> GetUserForProfileAsync(global::Belsavio.DataModels.GetUserForProfileRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetUserForProfileRequest, global::Belsavio.DataModels.GetUserForProfileResponse>("GetUserForProfile", "/Profile/getUserForProfile", arg, false, ct);
        
        // Separate from GetAllianceMemorialTitlesAsync under /Alliance, with its own models and
        // URL.
        public Task<global::Belsavio.DataModels.GetUserMemorialTitlesResponse> GetUserMemorialTitlesAsync(global::Belsavio.DataModels.GetUserMemorialTitlesRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetUserMemorialTitlesRequest, global::Belsavio.DataModels.GetUserMemorialTitlesResponse>("GetUserMemorialTitles", "/Profile/getUserMemorialTitles", arg, false, ct);
        
        // Request-bearing update, returning a typed response.
        public Task<global::Belsavio.DataModels.UpdateUserMemorialTitleResponse> UpdateUserMemorialTitleAsync(global::Belsavio.DataModels.UpdateUserMemorialTitleRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.UpdateUserMemorialTitleRequest, global::Belsavio.DataModels.UpdateUserMemorialTitleResponse>("UpdateUserMemorialTitle", "/Profile/updateUserMemorialTitle", arg, false, ct);
        
        // Argument-less icon list.
        public Task<global::Belsavio.DataModels.GetAvailableUserIconsResponse> GetAvailableUserIconsAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.GetAvailableUserIconsResponse>("GetAvailableUserIcons", "/Profile/getAvailableUserIcons", default, false, ct);
        
        // Forwarded unchanged; nothing here checks the icon against the list above.
        public Task<global::Belsavio.DataModels.UpdateUserIconResponse> UpdateUserIconAsync(global::Belsavio.DataModels.UpdateUserIconRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.UpdateUserIconRequest, global::Belsavio.DataModels.UpdateUserIconResponse>("UpdateUserIcon", "/Profile/updateUserIcon", arg, false, ct);
        
        // World-scoped outline read. The universe-scoped variant below has its own types.
        public Task<global::Belsavio.DataModels.GetUserOutlineFromWorldResponse> GetUserOutlineFromWorldAsync(global::Belsavio.DataModels.GetUserOutlineFromWorldRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetUserOutlineFromWorldRequest, global::Belsavio.DataModels.GetUserOutlineFromWorldResponse>("GetUserOutlineFromWorld", "/Profile/getUserOutlineFromWorld", arg, false, ct);
        
        // Request-bearing, exclusive and non-secure.
        public Task<global::Belsavio.DataModels.GetUserOutlineFromUniverseResponse> GetUserOutlineFromUniverseAsync(global::Belsavio.DataModels.GetUserOutlineFromUniverseRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetUserOutlineFromUniverseRequest, global::Belsavio.DataModels.GetUserOutlineFromUniverseResponse>("GetUserOutlineFromUniverse", "/Profile/getUserOutlineFromUniverse", arg, false, ct);
        
        // Last /Profile route, taking a request model.
        public Task<global::Belsavio.DataModels.GetCapturedValiantsResponse> GetCapturedValiantsAsync(global::Belsavio.DataModels.GetCapturedValiantsRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetCapturedValiantsRequest, global::Belsavio.DataModels.GetCapturedValiantsResponse>("GetCapturedValiants", "/Profile/getCapturedValiants", arg, false, ct);
        
        // The /Quest routes are exclusive and non-secure. Only ReviewApplicationAsync takes no
        // request.
        public Task<global::Belsavio.DataModels.GetQuestsResponse> GetQuestsAsync(global::Belsavio.DataModels.GetQuestsRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetQuestsRequest, global::Belsavio.DataModels.GetQuestsResponse>("GetQuests", "/Quest/getQuests", arg, false, ct);
        
        // Request-bearing collect route.
        public Task<global::Belsavio.DataModels.CollectQuestRewardResponse> CollectQuestRewardAsync(global::Belsavio.DataModels.CollectQuestRewardRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.CollectQuestRewardRequest, global::Belsavio.DataModels.CollectQuestRewardResponse>("CollectQuestReward", "/Quest/collectQuestReward", arg, false, ct);
        
        // Forwarded unchanged; a separate route from the /Master first-situation read.
        public Task<global::Belsavio.DataModels.ReadFirstSituationResponse> ReadFirstSituationAsync(global::Belsavio.DataModels.ReadFirstSituationRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.ReadFirstSituationRequest, global::Belsavio.DataModels.ReadFirstSituationResponse>("ReadFirstSituation", "/Quest/readFirstSituation", arg, false, ct);
        
        // Request-bearing, returning its own response model.
        public Task<global::Belsavio.DataModels.NextMainQuestResponse> NextMainQuestAsync(global::Belsavio.DataModels.NextMainQuestRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.NextMainQuestRequest, global::Belsavio.DataModels.NextMainQuestResponse>("NextMainQuest", "/Quest/nextMainQuest", arg, false, ct);
        
        // Argument-less, sending System.Null's default.
        public Task<global::Belsavio.DataModels.ReviewApplicationResponse> ReviewApplicationAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.ReviewApplicationResponse>("ReviewApplication", "/Quest/reviewApplication", default, false, ct);
        
        // Every /Ranking route takes a request model and uses the exclusive path.
        public Task<global::Belsavio.DataModels.GetRankingOutlinesResponse> GetRankingOutlinesAsync(global::Belsavio.DataModels.GetRankingOutlinesRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetRankingOutlinesRequest, global::Belsavio.DataModels.GetRankingOutlinesResponse>("GetRankingOutlines", "/Ranking/getRankingOutlines", arg, false, ct);
        
        // Detail read forwarded unchanged.
        public Task<global::Belsavio.DataModels.GetRankingDetailResponse> GetRankingDetailAsync(global::Belsavio.DataModels.GetRankingDetailRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetRankingDetailRequest, global::Belsavio.DataModels.GetRankingDetailResponse>("GetRankingDetail", "/Ranking/getRankingDetail", arg, false, ct);
        
        // Request-bearing, exclusive and non-secure.
        public Task<global::Belsavio.DataModels.GetUserAchievementsResponse> GetUserAchievementsAsync(global::Belsavio.DataModels.GetUserAchievementsRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetUserAchievementsRequest, global::Belsavio.DataModels.GetUserAchievementsResponse>("GetUserAchievements", "/Ranking/getUserAchievements", arg, false, ct);
        
        // A separate route from the /Alliance achievement reads above, with its own types and URL.
        public Task<global::Belsavio.DataModels.GetAllianceAchievementsResponse> GetAllianceAchievementsAsync(global::Belsavio.DataModels.GetAllianceAchievementsRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetAllianceAchievementsRequest, global::Belsavio.DataModels.GetAllianceAchievementsResponse>("GetAllianceAchievements", "/Ranking/getAllianceAchievements", arg, false, ct);
        
        // The /RankingEvent routes are exclusive. Detail, progress and plan take requests, while
        // update and outlines do not.
        public Task<global::Belsavio.DataModels.GetRankingEventDetailResponse> GetRankingEventDetailAsync(global::Belsavio.DataModels.GetRankingEventDetailRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetRankingEventDetailRequest, global::Belsavio.DataModels.GetRankingEventDetailResponse>("GetRankingEventDetail", "/RankingEvent/getRankingEventDetail", arg, false, ct);
        
        // Request-bearing progress read.
        public Task<global::Belsavio.DataModels.ReadRankingEventProgressResponse> ReadRankingEventProgressAsync(global::Belsavio.DataModels.ReadRankingEventProgressRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.ReadRankingEventProgressRequest, global::Belsavio.DataModels.ReadRankingEventProgressResponse>("ReadRankingEventProgress", "/RankingEvent/readRankingEventProgress", arg, false, ct);
        
        // Argument-less, sending System.Null's default.
        public Task<global::Belsavio.DataModels.UpdateRankingEventsResponse> UpdateRankingEventsAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.UpdateRankingEventsResponse>("UpdateRankingEvents", "/RankingEvent/updateRankingEvents", default, false, ct);
        
        // Takes no request; only the token varies.
        public Task<global::Belsavio.DataModels.GetRankingEventOutlinesResponse> GetRankingEventOutlinesAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.GetRankingEventOutlinesResponse>("GetRankingEventOutlines", "/RankingEvent/getRankingEventOutlines", default, false, ct);
        
        // Request-bearing plan read.
        public Task<global::Belsavio.DataModels.GetRankingEventPlanResponse> GetRankingEventPlanAsync(global::Belsavio.DataModels.GetRankingEventPlanRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetRankingEventPlanRequest, global::Belsavio.DataModels.GetRankingEventPlanResponse>("GetRankingEventPlan", "/RankingEvent/getRankingEventPlan", arg, false, ct);
        
        // The /Report routes all take request models through PostExclusive with isSecure false.
        public Task<global::Belsavio.DataModels.GetReportOutlinesResponse> GetReportOutlinesAsync(global::Belsavio.DataModels.GetReportOutlinesRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetReportOutlinesRequest, global::Belsavio.DataModels.GetReportOutlinesResponse>("GetReportOutlines", "/Report/getReportOutlines", arg, false, ct);
        
        // Forwarded unchanged; no paging or caching here.
        public Task<global::Belsavio.DataModels.GetReportsResponse> GetReportsAsync(global::Belsavio.DataModels.GetReportsRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetReportsRequest, global::Belsavio.DataModels.GetReportsResponse>("GetReports", "/Report/getReports", arg, false, ct);
        
        // Request-bearing shared-report read.
        public Task<global::Belsavio.DataModels.GetSharedReportResponse> GetSharedReportAsync(global::Belsavio.DataModels.GetSharedReportRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetSharedReportRequest, global::Belsavio.DataModels.GetSharedReportResponse>("GetSharedReport", "/Report/getSharedReport", arg, false, ct);
        
        // Returns a typed response, unlike the protect and delete routes below.
        public Task<global::Belsavio.DataModels.ReadReportsResponse> ReadReportsAsync(global::Belsavio.DataModels.ReadReportsRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.ReadReportsRequest, global::Belsavio.DataModels.ReadReportsResponse>("ReadReports", "/Report/readReports", arg, false, ct);
        
        // Typed to return System.Null.
        public Task<global::System.Null> ProtectReportsAsync(global::Belsavio.DataModels.ProtectReportsRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.ProtectReportsRequest, global::System.Null>("ProtectReports", "/Report/protectReports", arg, false, ct);
        
        // Also System.Null-typed. A repeat call resends the same request, because nothing here
        // remembers deletions.
        public Task<global::System.Null> DeleteReportsAsync(global::Belsavio.DataModels.DeleteReportsRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.DeleteReportsRequest, global::System.Null>("DeleteReports", "/Report/deleteReports", arg, false, ct);
        
        // System.Null-typed post under /Report.
        public Task<global::System.Null> SendMailAsync(global::Belsavio.DataModels.SendMailRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.SendMailRequest, global::System.Null>("SendMail", "/Report/sendMail", arg, false, ct);
        
        // Request-bearing detail read.
        public Task<global::Belsavio.DataModels.GetBattleReportDetailResponse> GetBattleReportDetailAsync(global::Belsavio.DataModels.GetBattleReportDetailRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetBattleReportDetailRequest, global::Belsavio.DataModels.GetBattleReportDetailResponse>("GetBattleReportDetail", "/Report/getBattleReportDetail", arg, false, ct);
        
        // Forwarded unchanged through the exclusive path.
        public Task<global::Belsavio.DataModels.GetBattleReportStandbySoldierDetailResponse> GetBattleReportStandbySoldierDetailAsync(global::Belsavio.DataModels.GetBattleReportStandbySoldierDetailRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetBattleReportStandbySoldierDetailRequest, global::Belsavio.DataModels.GetBattleReportStandbySoldierDetailResponse>("GetBattleReportStandbySoldierDetail", "/Report/getBattleReportStandbySoldierDetail", arg, false, ct);
        
        // Last /Report route, returning its own response model.
        public Task<global::Belsavio.DataModels.TranslateMailResponse> TranslateMailAsync(global::Belsavio.DataModels.TranslateMailRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.TranslateMailRequest, global::Belsavio.DataModels.TranslateMailResponse>("TranslateMail", "/Report/translateMail", arg, false, ct);
        
        // The only /Research route: exclusive, non-secure and request-bearing.
        public Task<global::Belsavio.DataModels.UpgradeResearchResponse> UpgradeResearchAsync(global::Belsavio.DataModels.UpgradeResearchRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.UpgradeResearchRequest, global::Belsavio.DataModels.UpgradeResearchResponse>("UpgradeResearch", "/Research/upgradeResearch", arg, false, ct);
        
        // Both /SerialCode routes take request models through the exclusive path.
        public Task<global::Belsavio.DataModels.GetSerialCodeCampaignDetailResponse> GetSerialCodeCampaignDetailAsync(global::Belsavio.DataModels.GetSerialCodeCampaignDetailRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetSerialCodeCampaignDetailRequest, global::Belsavio.DataModels.GetSerialCodeCampaignDetailResponse>("GetSerialCodeCampaignDetail", "/SerialCode/getSerialCodeCampaignDetail", arg, false, ct);
        
        // Forwarded as built; this class does not check the code before sending.
        public Task<global::Belsavio.DataModels.SendSerialCodeResponse> SendSerialCodeAsync(global::Belsavio.DataModels.SendSerialCodeRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.SendSerialCodeRequest, global::Belsavio.DataModels.SendSerialCodeResponse>("SendSerialCode", "/SerialCode/sendSerialCode", arg, false, ct);
        
        // The only /Shop route, separate from the /PointShop and /Payment purchases.
        public Task<global::Belsavio.DataModels.BuyShopItemResponse> BuyShopItemAsync(global::Belsavio.DataModels.BuyShopItemRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.BuyShopItemRequest, global::Belsavio.DataModels.BuyShopItemResponse>("BuyShopItem", "/Shop/buyShopItem", arg, false, ct);
        
        // All four /SocialAccountApi routes pass isSecure true through PostExclusive, matching the
        // /PortableAccount group.
        public Task<global::Belsavio.DataModels.GetSocialAccountExistsResponse> GetSocialAccountExistsAsync(global::Belsavio.DataModels.GetSocialAccountExistsRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetSocialAccountExistsRequest, global::Belsavio.DataModels.GetSocialAccountExistsResponse>("GetSocialAccountExists", "/SocialAccountApi/getSocialAccountExists", arg, true, ct);
        
        // Secure, exclusive and request-bearing.
        public Task<global::Belsavio.DataModels.GetSocialAccountOtherAssociationResponse> GetSocialAccountOtherAssociationAsync(global::Belsavio.DataModels.GetSocialAccountOtherAssociationRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetSocialAccountOtherAssociationRequest, global::Belsavio.DataModels.GetSocialAccountOtherAssociationResponse>("GetSocialAccountOtherAssociation", "/SocialAccountApi/getSocialAccountOtherAssociation", arg, true, ct);
        
        // The request model is forwarded unchanged with both flags true.
        public Task<global::Belsavio.DataModels.RegisterSocialAccountResponse> RegisterSocialAccountAsync(global::Belsavio.DataModels.RegisterSocialAccountRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.RegisterSocialAccountRequest, global::Belsavio.DataModels.RegisterSocialAccountResponse>("RegisterSocialAccount", "/SocialAccountApi/registerSocialAccount", arg, true, ct);
        
        // Last social-account route, also secure and exclusive.
        public Task<global::Belsavio.DataModels.LoginSocialAccountResponse> LoginSocialAccountAsync(global::Belsavio.DataModels.LoginSocialAccountRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.LoginSocialAccountRequest, global::Belsavio.DataModels.LoginSocialAccountResponse>("LoginSocialAccount", "/SocialAccountApi/loginSocialAccount", arg, true, ct);
        
        // The /Soldier routes all take request models and use PostExclusive with isSecure false.
        public Task<global::Belsavio.DataModels.CreateSoldierResponse> CreateSoldierAsync(global::Belsavio.DataModels.CreateSoldierRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.CreateSoldierRequest, global::Belsavio.DataModels.CreateSoldierResponse>("CreateSoldier", "/Soldier/createSoldier", arg, false, ct);
        
        // Request-bearing delete returning a typed response.
        public Task<global::Belsavio.DataModels.DeleteSoldierResponse> DeleteSoldierAsync(global::Belsavio.DataModels.DeleteSoldierRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.DeleteSoldierRequest, global::Belsavio.DataModels.DeleteSoldierResponse>("DeleteSoldier", "/Soldier/deleteSoldier", arg, false, ct);
        
        // Forwarded unchanged through the exclusive path.
        public Task<global::Belsavio.DataModels.HealSoldierResponse> HealSoldierAsync(global::Belsavio.DataModels.HealSoldierRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.HealSoldierRequest, global::Belsavio.DataModels.HealSoldierResponse>("HealSoldier", "/Soldier/healSoldier", arg, false, ct);
        
        // Separate from the crystal-castle variant below, with its own types and URL.
        public Task<global::Belsavio.DataModels.GoBackReinforcementResponse> GoBackReinforcementAsync(global::Belsavio.DataModels.GoBackReinforcementRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GoBackReinforcementRequest, global::Belsavio.DataModels.GoBackReinforcementResponse>("GoBackReinforcement", "/Soldier/goBackReinforcement", arg, false, ct);
        
        // Last /Soldier route, exclusive and non-secure.
        public Task<global::Belsavio.DataModels.GoBackCrystalCastleReinforcementResponse> GoBackCrystalCastleReinforcementAsync(global::Belsavio.DataModels.GoBackCrystalCastleReinforcementRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GoBackCrystalCastleReinforcementRequest, global::Belsavio.DataModels.GoBackCrystalCastleReinforcementResponse>("GoBackCrystalCastleReinforcement", "/Soldier/goBackCrystalCastleReinforcement", arg, false, ct);
        
        // The /Startup routes use plain Post. GetServerUrl, Login and RegisterUser set isSecure
        // true, and the other five pass false. Trace: arg becomes ApiCore.Post("GetServerUrl",
        // "/Startup/getServerUrl", arg, true, false, ct).
        public Task<global::Belsavio.DataModels.GetServerUrlResponse> GetServerUrlAsync(global::Belsavio.DataModels.GetServerUrlRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetServerUrlRequest, global::Belsavio.DataModels.GetServerUrlResponse>("GetServerUrl", "/Startup/getServerUrl", arg, true, ct);
        
        // Plain Post with isSecure false.
        public Task<global::Belsavio.DataModels.GetGameSettingResponse> GetGameSettingAsync(global::Belsavio.DataModels.GetGameSettingRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetGameSettingRequest, global::Belsavio.DataModels.GetGameSettingResponse>("GetGameSetting", "/Startup/getGameSetting", arg, false, ct);
        
        // Secure but not exclusive. The account logins above, by contrast, pass true for both
        // flags.
        public Task<global::Belsavio.DataModels.LoginResponse> LoginAsync(global::Belsavio.DataModels.LoginRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.LoginRequest, global::Belsavio.DataModels.LoginResponse>("Login", "/Startup/login", arg, true, ct);
        
        // Argument-less and non-secure, sending System.Null's default.
        public Task<global::Belsavio.DataModels.GetLoginDataResponse> GetLoginDataAsync(CancellationToken ct = default)
            => this.Post<global::System.Null, global::Belsavio.DataModels.GetLoginDataResponse>("GetLoginData", "/Startup/getLoginData", default, false, ct);
        
        // Request-bearing policy read through plain Post.
        public Task<global::Belsavio.DataModels.GetUserPolicyResponse> GetUserPolicyAsync(global::Belsavio.DataModels.GetUserPolicyRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.GetUserPolicyRequest, global::Belsavio.DataModels.GetUserPolicyResponse>("GetUserPolicy", "/Startup/getUserPolicy", arg, false, ct);
        
        // Both type arguments are System.Null, so it sends the default and yields no typed
        // response. It is the only method here with nothing typed in either direction.
        public Task<global::System.Null> AcceptUserPolicyAsync(CancellationToken ct = default)
            => this.Post<global::System.Null, global::System.Null>("AcceptUserPolicy", "/Startup/acceptUserPolicy", default, false, ct);
        
        // Secure, non-exclusive registration.
        public Task<global::Belsavio.DataModels.RegisterUserResponse> RegisterUserAsync(global::Belsavio.DataModels.RegisterUserRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.RegisterUserRequest, global::Belsavio.DataModels.RegisterUserResponse>("RegisterUser", "/Startup/registerUser", arg, true, ct);
        
        // Last /Startup route, plain Post with isSecure false.
        public Task<global::Belsavio.DataModels.InitializeHeroResponse> InitializeHeroAsync(global::Belsavio.DataModels.InitializeHeroRequest arg, CancellationToken ct = default)
            => this.Post<global::Belsavio.DataModels.InitializeHeroRequest, global::Belsavio.DataModels.InitializeHeroResponse>("InitializeHero", "/Startup/initializeHero", arg, false, ct);
        
        // Both /TimeAttackEvent routes take request models through PostExclusive.
        public Task<global::Belsavio.DataModels.GetTimeAttackEventResponse> GetTimeAttackEventAsync(global::Belsavio.DataModels.GetTimeAttackEventRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetTimeAttackEventRequest, global::Belsavio.DataModels.GetTimeAttackEventResponse>("GetTimeAttackEvent", "/TimeAttackEvent/getTimeAttackEvent", arg, false, ct);
        
        // Forwarded unchanged, returning its own response model.
        public Task<global::Belsavio.DataModels.SummonTimeAttackFieldBossResponse> SummonTimeAttackFieldBossAsync(global::Belsavio.DataModels.SummonTimeAttackFieldBossRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.SummonTimeAttackFieldBossRequest, global::Belsavio.DataModels.SummonTimeAttackFieldBossResponse>("SummonTimeAttackFieldBoss", "/TimeAttackEvent/summonTimeAttackFieldBoss", arg, false, ct);
        
        // Typed to return System.Null. The list read below takes no argument.
        public Task<global::System.Null> ChangeTroopsSkinAsync(global::Belsavio.DataModels.ChangeTroopsSkinRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.ChangeTroopsSkinRequest, global::System.Null>("ChangeTroopsSkin", "/Troops/changeTroopsSkin", arg, false, ct);
        
        // Argument-less, sending System.Null's default.
        public Task<global::Belsavio.DataModels.GetAvailableTroopsSkinsResponse> GetAvailableTroopsSkinsAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.GetAvailableTroopsSkinsResponse>("GetAvailableTroopsSkins", "/Troops/getAvailableTroopsSkins", default, false, ct);
        
        // The /Update routes are exclusive and non-secure. Poll and SynchronizeStatus take
        // requests, and the two routes between them do not.
        public Task<global::Belsavio.DataModels.PollResponse> PollAsync(global::Belsavio.DataModels.PollRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.PollRequest, global::Belsavio.DataModels.PollResponse>("Poll", "/Update/poll", arg, false, ct);
        
        // Argument-less, so only the token varies between calls.
        public Task<global::Belsavio.DataModels.SynchronizeResponse> SynchronizeAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.SynchronizeResponse>("Synchronize", "/Update/synchronize", default, false, ct);
        
        // No request body, exclusive like the rest of /Update.
        public Task<global::Belsavio.DataModels.SynchronizeTimeResponse> SynchronizeTimeAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.SynchronizeTimeResponse>("SynchronizeTime", "/Update/synchronizeTime", default, false, ct);
        
        // Request-bearing status sync, forwarded unchanged.
        public Task<global::Belsavio.DataModels.SynchronizeStatusResponse> SynchronizeStatusAsync(global::Belsavio.DataModels.SynchronizeStatusRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.SynchronizeStatusRequest, global::Belsavio.DataModels.SynchronizeStatusResponse>("SynchronizeStatus", "/Update/synchronizeStatus", arg, false, ct);
        
        // The only /WarEvent route: argument-less and exclusive.
        public Task<global::Belsavio.DataModels.UpdateWarEventResponse> UpdateWarEventAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.UpdateWarEventResponse>("UpdateWarEvent", "/WarEvent/updateWarEvent", default, false, ct);
        
        // Argument-less world list through the exclusive path.
        public Task<global::Belsavio.DataModels.GetWorldsResponse> GetWorldsAsync(CancellationToken ct = default)
            => PostExclusive<global::System.Null, global::Belsavio.DataModels.GetWorldsResponse>("GetWorlds", "/World/getWorlds", default, false, ct);
        
        // Last route in the class: request-bearing, exclusive and non-secure.
        public Task<global::Belsavio.DataModels.GetTransmigrateWorldResponse> GetTransmigrateWorldAsync(global::Belsavio.DataModels.GetTransmigrateWorldRequest arg, CancellationToken ct = default)
            => PostExclusive<global::Belsavio.DataModels.GetTransmigrateWorldRequest, global::Belsavio.DataModels.GetTransmigrateWorldResponse>("GetTransmigrateWorld", "/World/getTransmigrateWorld", arg, false, ct);
    }
}
