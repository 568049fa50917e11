/*
 * Exposes a game server's remote operations as typed async methods. Each one forwards its request
 * to the shared _client field through ExecuteAsync under a fixed operation name and awaits the
 * typed response. Every call passes the caller's cancellation token and optional progress reporter
 * along unchanged. Operations without a request body use the two-type-argument ExecuteAsync
 * overload with NullObject and a null argument, and operations without a response payload return
 * NullObject. A few operations also have Register...Mock methods that attach a handler under the
 * same name, but only when _client is a DummyApiClient.
 */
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
		/// The operation name string and the response type argument are the only things that differ
		/// between these methods. The progress parameter defaults to null, so callers can omit it.
		/// Any exception or cancellation raised by ExecuteAsync surfaces to the caller through the
		/// await.
		/// </summary>
		public async Task<GetRankingDetailResponse> GetRankingDetailAsync(GetRankingDetailRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<GetRankingDetailResponse>("GetRankingDetail",arg,ct,progress);

		}
		public async Task<GetUserAchievementsResponse> GetUserAchievementsAsync(GetUserAchievementsRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<GetUserAchievementsResponse>("GetUserAchievements",arg,ct,progress);

		}
		public async Task<GetAllianceAchievementsResponse> GetAllianceAchievementsAsync(GetAllianceAchievementsRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<GetAllianceAchievementsResponse>("GetAllianceAchievements",arg,ct,progress);

		}
		public async Task<GetRankingEventDetailResponse> GetRankingEventDetailAsync(GetRankingEventDetailRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<GetRankingEventDetailResponse>("GetRankingEventDetail",arg,ct,progress);

		}
		public async Task<ReadRankingEventProgressResponse> ReadRankingEventProgressAsync(ReadRankingEventProgressRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<ReadRankingEventProgressResponse>("ReadRankingEventProgress",arg,ct,progress);

		}
		/// <summary>
		/// This operation has no request type, so NullObject is named as the request type and null
		/// is sent as the argument.
		/// </summary>
		public async Task<UpdateRankingEventsResponse> UpdateRankingEventsAsync(CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<OrangeCube.Bcl.Generator.NullObject,UpdateRankingEventsResponse>("UpdateRankingEvents",null,ct,progress);

		}
		/// <summary>
		/// This follows the same bodyless pattern as UpdateRankingEventsAsync: a NullObject request
		/// type and a null argument. Only the token and progress come from the caller.
		/// </summary>
		public async Task<GetRankingEventOutlinesResponse> GetRankingEventOutlinesAsync(CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<OrangeCube.Bcl.Generator.NullObject,GetRankingEventOutlinesResponse>("GetRankingEventOutlines",null,ct,progress);

		}
		public async Task<GetReportOutlinesResponse> GetReportOutlinesAsync(GetReportOutlinesRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<GetReportOutlinesResponse>("GetReportOutlines",arg,ct,progress);

		}
		public async Task<GetReportsResponse> GetReportsAsync(GetReportsRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<GetReportsResponse>("GetReports",arg,ct,progress);

		}
		/// <summary>
		/// The as-cast yields null for any client that is not a DummyApiClient, and the ?. then
		/// skips the registration, so calling this against any other client has no effect. The
		/// stored lambda casts its argument back to GetSharedReportRequest before handing it to f,
		/// and returns f's task as the dummy result.
		/// </summary>
		public void RegisterGetSharedReportMock(Func<GetSharedReportRequest,Task<GetSharedReportResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("GetSharedReport",__=>f((GetSharedReportRequest)__));
		}
		/// <summary>
		/// This sends the same "GetSharedReport" key that RegisterGetSharedReportMock registers
		/// under. The two strings must stay identical for a registered handler to be keyed to this
		/// call.
		/// </summary>
		public async Task<GetSharedReportResponse> GetSharedReportAsync(GetSharedReportRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<GetSharedReportResponse>("GetSharedReport",arg,ct,progress);

		}
		public async Task<ReadReportsResponse> ReadReportsAsync(ReadReportsRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<ReadReportsResponse>("ReadReports",arg,ct,progress);

		}
		/// <summary>
		/// The response type is NullObject, so the awaited result carries no data and only marks
		/// whether the call completed or failed.
		/// </summary>
		public async Task<OrangeCube.Bcl.Generator.NullObject> ProtectReportsAsync(ProtectReportsRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<OrangeCube.Bcl.Generator.NullObject>("ProtectReports",arg,ct,progress);

		}
		public async Task<OrangeCube.Bcl.Generator.NullObject> DeleteReportsAsync(DeleteReportsRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<OrangeCube.Bcl.Generator.NullObject>("DeleteReports",arg,ct,progress);

		}
		/// <summary>
		/// Like ProtectReports and DeleteReports, this returns NullObject, so callers learn only
		/// whether the send completed.
		/// </summary>
		public async Task<OrangeCube.Bcl.Generator.NullObject> SendMailAsync(SendMailRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<OrangeCube.Bcl.Generator.NullObject>("SendMail",arg,ct,progress);

		}
		public async Task<GetBattleReportDetailResponse> GetBattleReportDetailAsync(GetBattleReportDetailRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<GetBattleReportDetailResponse>("GetBattleReportDetail",arg,ct,progress);

		}
		/// <summary>
		/// This uses the same conditional registration pattern as the shared-report mock and does
		/// nothing with a non-dummy client. Its key must match the string sent by
		/// GetBattleReportStandbySoldierDetailAsync below.
		/// </summary>
		public void RegisterGetBattleReportStandbySoldierDetailMock(Func<GetBattleReportStandbySoldierDetailRequest,Task<GetBattleReportStandbySoldierDetailResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("GetBattleReportStandbySoldierDetail",__=>f((GetBattleReportStandbySoldierDetailRequest)__));
		}
		public async Task<GetBattleReportStandbySoldierDetailResponse> GetBattleReportStandbySoldierDetailAsync(GetBattleReportStandbySoldierDetailRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<GetBattleReportStandbySoldierDetailResponse>("GetBattleReportStandbySoldierDetail",arg,ct,progress);

		}
		/// <summary>
		/// Registers f under "TranslateMail", the key that TranslateMailAsync sends. The
		/// registration is skipped unless _client is a DummyApiClient.
		/// </summary>
		public void RegisterTranslateMailMock(Func<TranslateMailRequest,Task<TranslateMailResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("TranslateMail",__=>f((TranslateMailRequest)__));
		}
		public async Task<TranslateMailResponse> TranslateMailAsync(TranslateMailRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<TranslateMailResponse>("TranslateMail",arg,ct,progress);

		}
		public async Task<UpgradeResearchResponse> UpgradeResearchAsync(UpgradeResearchRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<UpgradeResearchResponse>("UpgradeResearch",arg,ct,progress);

		}
		public async Task<GetSerialCodeCampaignDetailResponse> GetSerialCodeCampaignDetailAsync(GetSerialCodeCampaignDetailRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<GetSerialCodeCampaignDetailResponse>("GetSerialCodeCampaignDetail",arg,ct,progress);

		}
		public async Task<SendSerialCodeResponse> SendSerialCodeAsync(SendSerialCodeRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<SendSerialCodeResponse>("SendSerialCode",arg,ct,progress);

		}
		public async Task<BuyShopItemResponse> BuyShopItemAsync(BuyShopItemRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<BuyShopItemResponse>("BuyShopItem",arg,ct,progress);

		}
		/// <summary>
		/// Registers f under "GetSocialAccountExists". The lambda casts its argument to the request
		/// type before calling f, and nothing is registered when _client is any other client type.
		/// </summary>
		public void RegisterGetSocialAccountExistsMock(Func<GetSocialAccountExistsRequest,Task<GetSocialAccountExistsResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("GetSocialAccountExists",__=>f((GetSocialAccountExistsRequest)__));
		}
		public async Task<GetSocialAccountExistsResponse> GetSocialAccountExistsAsync(GetSocialAccountExistsRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<GetSocialAccountExistsResponse>("GetSocialAccountExists",arg,ct,progress);

		}
		/// <summary>
		/// The same conditional registration for "GetSocialAccountOtherAssociation", matching the
		/// operation name sent by the method that follows.
		/// </summary>
		public void RegisterGetSocialAccountOtherAssociationMock(Func<GetSocialAccountOtherAssociationRequest,Task<GetSocialAccountOtherAssociationResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("GetSocialAccountOtherAssociation",__=>f((GetSocialAccountOtherAssociationRequest)__));
		}
		public async Task<GetSocialAccountOtherAssociationResponse> GetSocialAccountOtherAssociationAsync(GetSocialAccountOtherAssociationRequest arg,CancellationToken ct,IProgress<float> progress=null){
			return await _client.ExecuteAsync<GetSocialAccountOtherAssociationResponse>("GetSocialAccountOtherAssociation",arg,ct,progress);

		}
	}
}
