/*
 * Registers in-process handlers for the instance ability redraw, equipment suite, hero and troop
 * skin, gallery, player mission, rank reward, point shop, and alliance mission, title, board and
 * gift calls. Every method follows one shape: cast _client to DummyApiClient and, if that
 * succeeds, add a lambda under the call's name. The lambda casts the untyped argument to the
 * handler's request type and calls the handler. Against a client of another type each method does
 * nothing, so the handlers only take effect with the DummyApiClient that ApiFactory builds.
 */
using System;
using System.Threading.Tasks;
using GeneratedCommon.Api;

namespace Belsavio.DataModels
{
    // The mock's registrations for the hero, smithy, troops, gallery, mission, VIP, point shop and alliance extras.
    public partial class Api
    {
		/// <summary>
		/// The string key is what ties the handler to its call, so renaming a call means changing
		/// this string too.
		/// </summary>
		public void RegisterGetInstanceAbilityCandidatesMock(Func<GetInstanceAbilityCandidatesRequest, Task<GetInstanceAbilityCandidatesResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("GetInstanceAbilityCandidates", arg => f((GetInstanceAbilityCandidatesRequest)arg));
		}
		public void RegisterRedrawInstanceAbilityMock(Func<RedrawInstanceAbilityRequest, Task<RedrawInstanceAbilityResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("RedrawInstanceAbility", arg => f((RedrawInstanceAbilityRequest)arg));
		}
		/// <summary>
		/// For a call with no request body the lambda casts the argument to Null, so the handler's
		/// parameter carries no request data.
		/// </summary>
		public void RegisterAdditionalRedrawInstanceAbilityMock(Func<Null, Task<AdditionalRedrawInstanceAbilityResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("AdditionalRedrawInstanceAbility", arg => f((Null)arg));
		}
		/// <summary>
		/// This is a plain explicit cast: an argument of any other type throws InvalidCastException
		/// inside the lambda when the call runs, not at registration.
		/// </summary>
		public void RegisterAcquireSmithyInfoInstanceAbilityRedrawMock(Func<AcquireSmithyInfoInstanceAbilityRedrawRequest, Task<AcquireSmithyInfoInstanceAbilityRedrawResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("AcquireSmithyInfoInstanceAbilityRedraw", arg => f((AcquireSmithyInfoInstanceAbilityRedrawRequest)arg));
		}
		/// <summary>
		/// Suite changes, symbol changes and swaps each take their own request type, so one handler
		/// cannot be shared between them.
		/// </summary>
		public void RegisterChangeEquipmentSuiteMock(Func<ChangeEquipmentSuiteRequest, Task<ChangeEquipmentSuiteResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("ChangeEquipmentSuite", arg => f((ChangeEquipmentSuiteRequest)arg));
		}
		public void RegisterChangeEquipmentSuiteSymbolMock(Func<ChangeEquipmentSuiteSymbolRequest, Task<ChangeEquipmentSuiteSymbolResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("ChangeEquipmentSuiteSymbol", arg => f((ChangeEquipmentSuiteSymbolRequest)arg));
		}
		public void RegisterSwapEquipmentSuiteMock(Func<SwapEquipmentSuiteRequest, Task<SwapEquipmentSuiteResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("SwapEquipmentSuite", arg => f((SwapEquipmentSuiteRequest)arg));
		}
		public void RegisterChangeSkinMock(Func<ChangeSkinRequest, Task<ChangeSkinResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("ChangeSkin", arg => f((ChangeSkinRequest)arg));
		}
		/// <summary>
		/// The handler's request and response types must both match this signature exactly, or the
		/// method will not accept it.
		/// </summary>
		public void RegisterGetFriendshipPointStoryUnreadSkinTemplateIdsMock(Func<GetFriendshipPointStoryUnreadSkinTemplateIdsRequest, Task<GetFriendshipPointStoryUnreadSkinTemplateIdsResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("GetFriendshipPointStoryUnreadSkinTemplateIds", arg => f((GetFriendshipPointStoryUnreadSkinTemplateIdsRequest)arg));
		}
		public void RegisterGetAvailableTroopsSkinsMock(Func<Null, Task<GetAvailableTroopsSkinsResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("GetAvailableTroopsSkins", arg => f((Null)arg));
		}
		/// <summary>
		/// The handler answers Task&lt;Null&gt;: the call has a request but returns no payload.
		/// </summary>
		public void RegisterChangeTroopsSkinMock(Func<ChangeTroopsSkinRequest, Task<Null>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("ChangeTroopsSkin", arg => f((ChangeTroopsSkinRequest)arg));
		}
		/// <summary>
		/// Gallery items and the per-grade counts are separate calls, each with its own request
		/// type.
		/// </summary>
		public void RegisterGetGalleryItemsMock(Func<GetGalleryItemsRequest, Task<GetGalleryItemsResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("GetGalleryItems", arg => f((GetGalleryItemsRequest)arg));
		}
		public void RegisterGetEachGradeGalleryItemsCountsMock(Func<GetEachGradeGalleryItemsCountsRequest, Task<GetEachGradeGalleryItemsCountsResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("GetEachGradeGalleryItemsCounts", arg => f((GetEachGradeGalleryItemsCountsRequest)arg));
		}
		/// <summary>
		/// Missions are read with no request, then collected with
		/// CollectPlayerMissionRewardsRequest below.
		/// </summary>
		public void RegisterGetPlayerMissionsMock(Func<Null, Task<GetPlayerMissionsResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("GetPlayerMissions", arg => f((Null)arg));
		}
		public void RegisterCollectPlayerMissionRewardsMock(Func<CollectPlayerMissionRewardsRequest, Task<CollectPlayerMissionRewardsResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("CollectPlayerMissionRewards", arg => f((CollectPlayerMissionRewardsRequest)arg));
		}
		public void RegisterGetRewardDeliveredRanksMock(Func<Null, Task<GetRewardDeliveredRanksResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("GetRewardDeliveredRanks", arg => f((Null)arg));
		}
		/// <summary>
		/// Unlike GetRewardDeliveredRanks above, ReceiveRankRewards carries a request.
		/// </summary>
		public void RegisterReceiveRankRewardsMock(Func<ReceiveRankRewardsRequest, Task<ReceiveRankRewardsResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("ReceiveRankRewards", arg => f((ReceiveRankRewardsRequest)arg));
		}
		/// <summary>
		/// The point shop list and its rotation banners both take no request; only
		/// BuyPointShopItems carries one.
		/// </summary>
		public void RegisterGetPointShopItemsMock(Func<Null, Task<GetPointShopItemsResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("GetPointShopItems", arg => f((Null)arg));
		}
		public void RegisterGetPointShopRotationBannersMock(Func<Null, Task<GetPointShopRotationBannersResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("GetPointShopRotationBanners", arg => f((Null)arg));
		}
		public void RegisterBuyPointShopItemsMock(Func<BuyPointShopItemsRequest, Task<BuyPointShopItemsResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("BuyPointShopItems", arg => f((BuyPointShopItemsRequest)arg));
		}
		/// <summary>
		/// Alliance missions and their histories take Null; of these three calls, only
		/// ReadAllianceMissionResult has a request type.
		/// </summary>
		public void RegisterGetAllianceMissionsMock(Func<Null, Task<GetAllianceMissionsResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("GetAllianceMissions", arg => f((Null)arg));
		}
		public void RegisterGetAllianceMissionHistoriesMock(Func<Null, Task<GetAllianceMissionHistoriesResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("GetAllianceMissionHistories", arg => f((Null)arg));
		}
		public void RegisterReadAllianceMissionResultMock(Func<ReadAllianceMissionResultRequest, Task<ReadAllianceMissionResultResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("ReadAllianceMissionResult", arg => f((ReadAllianceMissionResultRequest)arg));
		}
		/// <summary>
		/// GiveEffectiveTitle and NotifyAllianceBoardItem both answer Task&lt;Null&gt;, so their
		/// handlers build no response object.
		/// </summary>
		public void RegisterGiveEffectiveTitleMock(Func<GiveEffectiveTitleRequest, Task<Null>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("GiveEffectiveTitle", arg => f((GiveEffectiveTitleRequest)arg));
		}
		public void RegisterNotifyAllianceBoardItemMock(Func<NotifyAllianceBoardItemRequest, Task<Null>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("NotifyAllianceBoardItem", arg => f((NotifyAllianceBoardItemRequest)arg));
		}
		public void RegisterOpenAllAllianceGiftsMock(Func<Null, Task<OpenAllAllianceGiftsResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("OpenAllAllianceGifts", arg => f((Null)arg));
		}
    }
}
