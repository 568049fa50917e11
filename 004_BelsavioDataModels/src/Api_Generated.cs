using System;
using System.Runtime.CompilerServices;
using GeneratedCommon.Api;
using System.Threading.Tasks;
using System.Threading;
namespace Belsavio.DataModels{
	public partial class Api:IApi
		,ILoginApi   		,IPortableAccountApi   		,ISocialAccountApi   		,IAdminToolsApi   		,IStartupApi   		,ColosseumApi   		,IAllianceApi   		,IAnnouncementApi   		,IApiVip   		,IBlacklistApi   		,IBookmarkApi   		,IChatApi   		,ICityApi   		,ICollaborationApi   		,ITorvatraPaymentApi   		,IFieldApi   		,IHeroApi   		,IInvitationApi   		,IItemApi   		,IJobApi   		,ILoginBonusApi   		,IMasterApi   		,IOptionApi   		,IPaymentApi   		,IPointShopApi   		,IProfileApi   		,IQuestApi   		,IRankingApi   		,IRankingEventApi   		,IReportApi   		,IResearchApi   		,ISerialCodeApi   		,IShopApi   		,ISoldierApi   		,IUpdateApi   		,IWarEventApi   		,IWorldApi   		,IDisposable
	{
		/// <summary>
		/// Registering a mock only takes effect when _client is a DummyApiClient. For any other
		/// client the "as" cast yields null and the "?." skips the call, so registration silently
		/// does nothing. The key "GetRankingDetail" must match the name passed to ExecuteAsync
		/// below, or the mock is never picked up.
		/// </summary>
		public void RegisterGetRankingDetailMock(Func<GetRankingDetailRequest,Task<GetRankingDetailResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("GetRankingDetail",__=>f((GetRankingDetailRequest)__));
		}
		/// <summary>
		/// The name string is what routes the call, both on the server and to a registered mock.
		/// Renaming the method alone changes nothing on the wire, but changing the string breaks
		/// the pairing with its Register method. The token and the optional progress reporter are
		/// passed through unchanged.
		/// </summary>
		public async Task<GetRankingDetailResponse> GetRankingDetailAsync(GetRankingDetailRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<GetRankingDetailResponse>("GetRankingDetail",arg,ct,progress);

		}
		/// <summary>
		/// Same rule as every Register method here: the key must equal the name sent by the
		/// matching Async call. The argument arrives untyped and is cast back to the request type,
		/// so a mock sees exactly the object the caller passed.
		/// </summary>
		public void RegisterGetUserAchievementsMock(Func<GetUserAchievementsRequest,Task<GetUserAchievementsResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("GetUserAchievements",__=>f((GetUserAchievementsRequest)__));
		}
		/// <summary>
		/// The single-type-argument ExecuteAsync form is used whenever the call carries a request
		/// object.
		/// </summary>
		public async Task<GetUserAchievementsResponse> GetUserAchievementsAsync(GetUserAchievementsRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<GetUserAchievementsResponse>("GetUserAchievements",arg,ct,progress);

		}
		public void RegisterGetAllianceAchievementsMock(Func<GetAllianceAchievementsRequest,Task<GetAllianceAchievementsResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("GetAllianceAchievements",__=>f((GetAllianceAchievementsRequest)__));
		}
		public async Task<GetAllianceAchievementsResponse> GetAllianceAchievementsAsync(GetAllianceAchievementsRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<GetAllianceAchievementsResponse>("GetAllianceAchievements",arg,ct,progress);

		}
		/// <summary>
		/// Mock for the ranking event detail call. It is keyed by the same name its Async method
		/// sends.
		/// </summary>
		public void RegisterGetRankingEventDetailMock(Func<GetRankingEventDetailRequest,Task<GetRankingEventDetailResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("GetRankingEventDetail",__=>f((GetRankingEventDetailRequest)__));
		}
		public async Task<GetRankingEventDetailResponse> GetRankingEventDetailAsync(GetRankingEventDetailRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<GetRankingEventDetailResponse>("GetRankingEventDetail",arg,ct,progress);

		}
		/// <summary>
		/// Same pairing rule: "ReadRankingEventProgress" here and in the Async call must stay
		/// identical.
		/// </summary>
		public void RegisterReadRankingEventProgressMock(Func<ReadRankingEventProgressRequest,Task<ReadRankingEventProgressResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("ReadRankingEventProgress",__=>f((ReadRankingEventProgressRequest)__));
		}
		public async Task<ReadRankingEventProgressResponse> ReadRankingEventProgressAsync(ReadRankingEventProgressRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<ReadRankingEventProgressResponse>("ReadRankingEventProgress",arg,ct,progress);

		}
		/// <summary>
		/// This call takes no request, so the mock receives a NullObject-typed argument rather than
		/// a request. The cast keeps the delegate signature uniform with the other mocks.
		/// </summary>
		public void RegisterUpdateRankingEventsMock(Func<OrangeCube.Bcl.Generator.NullObject,Task<UpdateRankingEventsResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("UpdateRankingEvents",__=>f((OrangeCube.Bcl.Generator.NullObject)__));
		}
		/// <summary>
		/// With no request, the two-type-argument ExecuteAsync is used, naming NullObject as the
		/// request type and sending null. A mock registered above therefore receives null as its
		/// argument.
		/// </summary>
		public async Task<UpdateRankingEventsResponse> UpdateRankingEventsAsync(CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<OrangeCube.Bcl.Generator.NullObject,UpdateRankingEventsResponse>("UpdateRankingEvents",null,ct,progress);

		}
		/// <summary>
		/// Like UpdateRankingEvents, this mock is keyed on a call that sends no request body.
		/// </summary>
		public void RegisterGetRankingEventOutlinesMock(Func<OrangeCube.Bcl.Generator.NullObject,Task<GetRankingEventOutlinesResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("GetRankingEventOutlines",__=>f((OrangeCube.Bcl.Generator.NullObject)__));
		}
		/// <summary>
		/// Sends null typed as NullObject, because the call has no parameters beyond cancellation
		/// and progress.
		/// </summary>
		public async Task<GetRankingEventOutlinesResponse> GetRankingEventOutlinesAsync(CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<OrangeCube.Bcl.Generator.NullObject,GetRankingEventOutlinesResponse>("GetRankingEventOutlines",null,ct,progress);

		}
		public void RegisterGetReportOutlinesMock(Func<GetReportOutlinesRequest,Task<GetReportOutlinesResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("GetReportOutlines",__=>f((GetReportOutlinesRequest)__));
		}
		public async Task<GetReportOutlinesResponse> GetReportOutlinesAsync(GetReportOutlinesRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<GetReportOutlinesResponse>("GetReportOutlines",arg,ct,progress);

		}
		public void RegisterGetReportsMock(Func<GetReportsRequest,Task<GetReportsResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("GetReports",__=>f((GetReportsRequest)__));
		}
		public async Task<GetReportsResponse> GetReportsAsync(GetReportsRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<GetReportsResponse>("GetReports",arg,ct,progress);

		}
		public void RegisterGetSharedReportMock(Func<GetSharedReportRequest,Task<GetSharedReportResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("GetSharedReport",__=>f((GetSharedReportRequest)__));
		}
		public async Task<GetSharedReportResponse> GetSharedReportAsync(GetSharedReportRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<GetSharedReportResponse>("GetSharedReport",arg,ct,progress);

		}
		public void RegisterReadReportsMock(Func<ReadReportsRequest,Task<ReadReportsResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("ReadReports",__=>f((ReadReportsRequest)__));
		}
		public async Task<ReadReportsResponse> ReadReportsAsync(ReadReportsRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<ReadReportsResponse>("ReadReports",arg,ct,progress);

		}
		/// <summary>
		/// The mock must return a NullObject task, matching a call whose response carries no data.
		/// </summary>
		public void RegisterProtectReportsMock(Func<ProtectReportsRequest,Task<OrangeCube.Bcl.Generator.NullObject>> f){
			(_client as DummyApiClient)?.AddDummyLogic("ProtectReports",__=>f((ProtectReportsRequest)__));
		}
		/// <summary>
		/// The response type is NullObject, so callers should only rely on completion or failure,
		/// not on the returned value.
		/// </summary>
		public async Task<OrangeCube.Bcl.Generator.NullObject> ProtectReportsAsync(ProtectReportsRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<OrangeCube.Bcl.Generator.NullObject>("ProtectReports",arg,ct,progress);

		}
		public void RegisterDeleteReportsMock(Func<DeleteReportsRequest,Task<OrangeCube.Bcl.Generator.NullObject>> f){
			(_client as DummyApiClient)?.AddDummyLogic("DeleteReports",__=>f((DeleteReportsRequest)__));
		}
		/// <summary>
		/// As with ProtectReports, the result is NullObject. Awaiting this only tells whether the
		/// server call completed.
		/// </summary>
		public async Task<OrangeCube.Bcl.Generator.NullObject> DeleteReportsAsync(DeleteReportsRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<OrangeCube.Bcl.Generator.NullObject>("DeleteReports",arg,ct,progress);

		}
		public void RegisterSendMailMock(Func<SendMailRequest,Task<OrangeCube.Bcl.Generator.NullObject>> f){
			(_client as DummyApiClient)?.AddDummyLogic("SendMail",__=>f((SendMailRequest)__));
		}
		/// <summary>
		/// SendMail also returns NullObject, so a caller learns success only by the task finishing
		/// without an exception.
		/// </summary>
		public async Task<OrangeCube.Bcl.Generator.NullObject> SendMailAsync(SendMailRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<OrangeCube.Bcl.Generator.NullObject>("SendMail",arg,ct,progress);

		}
		public void RegisterGetBattleReportDetailMock(Func<GetBattleReportDetailRequest,Task<GetBattleReportDetailResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("GetBattleReportDetail",__=>f((GetBattleReportDetailRequest)__));
		}
		public async Task<GetBattleReportDetailResponse> GetBattleReportDetailAsync(GetBattleReportDetailRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<GetBattleReportDetailResponse>("GetBattleReportDetail",arg,ct,progress);

		}
		public void RegisterGetBattleReportStandbySoldierDetailMock(Func<GetBattleReportStandbySoldierDetailRequest,Task<GetBattleReportStandbySoldierDetailResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("GetBattleReportStandbySoldierDetail",__=>f((GetBattleReportStandbySoldierDetailRequest)__));
		}
		public async Task<GetBattleReportStandbySoldierDetailResponse> GetBattleReportStandbySoldierDetailAsync(GetBattleReportStandbySoldierDetailRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<GetBattleReportStandbySoldierDetailResponse>("GetBattleReportStandbySoldierDetail",arg,ct,progress);

		}
		public void RegisterTranslateMailMock(Func<TranslateMailRequest,Task<TranslateMailResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("TranslateMail",__=>f((TranslateMailRequest)__));
		}
		public async Task<TranslateMailResponse> TranslateMailAsync(TranslateMailRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<TranslateMailResponse>("TranslateMail",arg,ct,progress);

		}
		public void RegisterUpgradeResearchMock(Func<UpgradeResearchRequest,Task<UpgradeResearchResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("UpgradeResearch",__=>f((UpgradeResearchRequest)__));
		}
		public async Task<UpgradeResearchResponse> UpgradeResearchAsync(UpgradeResearchRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<UpgradeResearchResponse>("UpgradeResearch",arg,ct,progress);

		}
		public void RegisterGetSerialCodeCampaignDetailMock(Func<GetSerialCodeCampaignDetailRequest,Task<GetSerialCodeCampaignDetailResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("GetSerialCodeCampaignDetail",__=>f((GetSerialCodeCampaignDetailRequest)__));
		}
		public async Task<GetSerialCodeCampaignDetailResponse> GetSerialCodeCampaignDetailAsync(GetSerialCodeCampaignDetailRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<GetSerialCodeCampaignDetailResponse>("GetSerialCodeCampaignDetail",arg,ct,progress);

		}
		public void RegisterSendSerialCodeMock(Func<SendSerialCodeRequest,Task<SendSerialCodeResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("SendSerialCode",__=>f((SendSerialCodeRequest)__));
		}
		public async Task<SendSerialCodeResponse> SendSerialCodeAsync(SendSerialCodeRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<SendSerialCodeResponse>("SendSerialCode",arg,ct,progress);

		}
		/// <summary>
		/// In tests, a purchase goes through this mock only when the dummy client is active.
		/// Otherwise the request reaches the real server.
		/// </summary>
		public void RegisterBuyShopItemMock(Func<BuyShopItemRequest,Task<BuyShopItemResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("BuyShopItem",__=>f((BuyShopItemRequest)__));
		}
		/// <summary>
		/// Cancelling ct affects only the client-side wait. The shown code has no way to tell
		/// whether the server already applied the purchase.
		/// </summary>
		public async Task<BuyShopItemResponse> BuyShopItemAsync(BuyShopItemRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<BuyShopItemResponse>("BuyShopItem",arg,ct,progress);

		}
		/// <summary>
		/// The social account calls follow the same name-keyed mock pattern as the rest of the
		/// class.
		/// </summary>
		public void RegisterGetSocialAccountExistsMock(Func<GetSocialAccountExistsRequest,Task<GetSocialAccountExistsResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("GetSocialAccountExists",__=>f((GetSocialAccountExistsRequest)__));
		}
		public async Task<GetSocialAccountExistsResponse> GetSocialAccountExistsAsync(GetSocialAccountExistsRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<GetSocialAccountExistsResponse>("GetSocialAccountExists",arg,ct,progress);

		}
		public void RegisterGetSocialAccountOtherAssociationMock(Func<GetSocialAccountOtherAssociationRequest,Task<GetSocialAccountOtherAssociationResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("GetSocialAccountOtherAssociation",__=>f((GetSocialAccountOtherAssociationRequest)__));
		}
		public async Task<GetSocialAccountOtherAssociationResponse> GetSocialAccountOtherAssociationAsync(GetSocialAccountOtherAssociationRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<GetSocialAccountOtherAssociationResponse>("GetSocialAccountOtherAssociation",arg,ct,progress);

		}
	}
}
