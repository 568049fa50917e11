/*
 * Exposes point shop, portable account, profile, user outline, quest, review and ranking outline
 * endpoints as async methods that forward to the shared _client by endpoint name. Each call method
 * wraps the caller's progress in a callback and reports 1.0 when it finishes. Methods that take a
 * request first check IsAsyncAtomicBatching and, when it is true, queue the request instead of
 * sending it. Otherwise a call waits for sign-in, sends the request, throws on an error result and
 * returns the deserialized response. Register...Mock methods attach handlers only when the client
 * is a DummyApiClient, keyed by the same endpoint string the matching call sends.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Belsavio;
using Belsavio.DataModels;

using DateTimeOffset = System.DateTime;
namespace Belsavio.DataModels
{
	public partial class Api : IApi
		, ILoginApi
		, IPortableAccountApi
		, ISocialAccountApi
		, IAdminToolsApi
		, IStartupApi
		, ColosseumApi
		, IAllianceApi
		, IAnnouncementApi
		, IApiVip
		, IBlacklistApi
		, IBookmarkApi
		, IChatApi
		, ICityApi
		, ICollaborationApi
		, ITorvatraPaymentApi
		, IFieldApi
		, IHeroApi
		, IInvitationApi
		, IItemApi
		, IJobApi
		, ILoginBonusApi
		, IMasterApi
		, IOptionApi
		, IPaymentApi
		, IPointShopApi
		, IProfileApi
		, IQuestApi
		, IRankingApi
		, IRankingEventApi
		, IReportApi
		, IResearchApi
		, ISerialCodeApi
		, IShopApi
		, ISoldierApi
		, IUpdateApi
		, IWarEventApi
		, IWorldApi
		, System.IDisposable
	{
		/// <summary>
		/// Parameterless calls such as this one have no batching branch: they always wait for
		/// sign-in and send immediately. progress must not be null, because the callback calls
		/// Report on it directly.
		/// </summary>
		public async System.Threading.Tasks.Task<GetPointShopItemsResponse> GetPointShopItemsAsync(CancellationToken ct, System.IProgress<float> progress)
		{
			// The offset of 0.0f passes each value through unchanged, so a client report of 0.4
			// reaches the caller as 0.4, and the whole call spans the range 0 to 1.
			System.Action<float> lerp_progress_1 = (p) => {progress.Report(p + 0.0f);};
						await _client.WaitForSignIn();
			// The two-type-argument overload sends a null body and names NullModel as its request
			// type, since this endpoint takes no input.
			var __response__call__ = await _client.Api<GetPointShopItemsResponse, NullModel>("GetPointShopItems", null, ct, lerp_progress_1);
			// Checking for an error before the final report means that a failed call throws
			// without ever reporting 1.0 or returning a response.
			__response__call__.ThrowIfError();
			lerp_progress_1(1.0f);

			return __response__call__.DeserializedObject;
		}
								
				
		/// <summary>
		/// Returns without effect when _client is not a DummyApiClient, so registering a mock
		/// against a live client silently does nothing.
		/// </summary>
		public void RegisterGetPointShopRotationBannersMock(Func<Null ,Task<GetPointShopRotationBannersResponse>> f)
		{
			if (!(_client is GeneratedCommon.Api.DummyApiClient dummy)) return;
			// The incoming JSON is ignored and f always receives a fresh NullModel, because the
			// endpoint carries no request body.
			dummy.AddDummyLogic("GetPointShopRotationBanners", (json)=> f(new NullModel()));
		}
		
		public async System.Threading.Tasks.Task<GetPointShopRotationBannersResponse> GetPointShopRotationBannersAsync(CancellationToken ct, System.IProgress<float> progress)
		{
			System.Action<float> lerp_progress_1 = (p) => {progress.Report(p + 0.0f);};
						await _client.WaitForSignIn();
			var __response__call__ = await _client.Api<GetPointShopRotationBannersResponse, NullModel>("GetPointShopRotationBanners", null, ct, lerp_progress_1);
			__response__call__.ThrowIfError();
			lerp_progress_1(1.0f);

			return __response__call__.DeserializedObject;
		}
								
				
		/// <summary>
		/// The handler is keyed by "BuyPointShopItems", the same string BuyPointShopItemsAsync
		/// sends, so renaming one side breaks the mock.
		/// </summary>
		public void RegisterBuyPointShopItemsMock(Func<BuyPointShopItemsRequest ,Task<BuyPointShopItemsResponse>> f)
		{
			if (!(_client is GeneratedCommon.Api.DummyApiClient dummy)) return;
			// The raw JSON is parsed back into BuyPointShopItemsRequest, so the mock receives the
			// same shape the real call serializes.
			dummy.AddDummyLogic("BuyPointShopItems", (json)=> f(GeneratedCommon.Api.Json.Parse<BuyPointShopItemsRequest>(json)));
		}
		
		/// <summary>
		/// Request-taking calls follow this pattern: a batching check first, then the sign-in wait,
		/// the send, the error check and the final progress report.
		/// </summary>
		public async System.Threading.Tasks.Task<BuyPointShopItemsResponse> BuyPointShopItemsAsync(BuyPointShopItemsRequest arg, CancellationToken ct, System.IProgress<float> progress)
		{
			System.Action<float> lerp_progress_1 = (p) => {progress.Report(p + 0.0f);};
			// In batching mode the request is only queued. Progress jumps straight to 1 and
			// default (null for a reference response) is returned, so callers must not read the
			// result as a server reply.
			if (this.IsAsyncAtomicBatching())
			{
				_client.AddAtomicBatching<BuyPointShopItemsResponse>("BuyPointShopItems",arg);
				lerp_progress_1(1f);
				return default;
			}
			
			// The sign-in wait comes after the batching check, so queued requests never wait for
			// sign-in; only calls sent directly do.
			await _client.WaitForSignIn();

			// The single-type-argument overload sends arg as the request body.
			var __response__call__ = await _client.Api<BuyPointShopItemsResponse>("BuyPointShopItems", arg, ct, lerp_progress_1);
			__response__call__.ThrowIfError();
			lerp_progress_1(1.0f);

			return __response__call__.DeserializedObject;
		}
								
				
		public void RegisterLoginPortableAccountMock(Func<LoginPortableAccountRequest ,Task<LoginPortableAccountResponse>> f)
		{
			if (!(_client is GeneratedCommon.Api.DummyApiClient dummy)) return;
			dummy.AddDummyLogic("LoginPortableAccount", (json)=> f(GeneratedCommon.Api.Json.Parse<LoginPortableAccountRequest>(json)));
		}
		
		/// <summary>
		/// Unlike most calls here, this method sends its request without awaiting WaitForSignIn, so
		/// it can run before sign-in completes.
		/// </summary>
		public async System.Threading.Tasks.Task<LoginPortableAccountResponse> LoginPortableAccountAsync(LoginPortableAccountRequest arg, CancellationToken ct, System.IProgress<float> progress)
		{
			System.Action<float> lerp_progress_1 = (p) => {progress.Report(p + 0.0f);};
			if (this.IsAsyncAtomicBatching())
			{
				_client.AddAtomicBatching<LoginPortableAccountResponse>("LoginPortableAccount",arg);
				lerp_progress_1(1f);
				return default;
			}
			
			

			// The request goes straight to the client once the batching check has passed, with no
			// sign-in wait between them.
			var __response__call__ = await _client.Api<LoginPortableAccountResponse>("LoginPortableAccount", arg, ct, lerp_progress_1);
			__response__call__.ThrowIfError();
			lerp_progress_1(1.0f);

			return __response__call__.DeserializedObject;
		}
								
				
		
		/// <summary>
		/// Like LoginPortableAccountAsync, this method skips the sign-in wait. It has no matching
		/// mock registration, so a DummyApiClient gets no handler for it from this class.
		/// </summary>
		public async System.Threading.Tasks.Task<RegisterPortableAccountResponse> RegisterPortableAccountAsync(RegisterPortableAccountRequest arg, CancellationToken ct, System.IProgress<float> progress)
		{
			System.Action<float> lerp_progress_1 = (p) => {progress.Report(p + 0.0f);};
			if (this.IsAsyncAtomicBatching())
			{
				_client.AddAtomicBatching<RegisterPortableAccountResponse>("RegisterPortableAccount",arg);
				lerp_progress_1(1f);
				return default;
			}
			
			

			var __response__call__ = await _client.Api<RegisterPortableAccountResponse>("RegisterPortableAccount", arg, ct, lerp_progress_1);
			__response__call__.ThrowIfError();
			lerp_progress_1(1.0f);

			return __response__call__.DeserializedObject;
		}
								
				
		
		/// <summary>
		/// Reads the portable account without a request body. It still waits for sign-in, unlike
		/// the login and register calls above.
		/// </summary>
		public async System.Threading.Tasks.Task<GetPortableAccountResponse> GetPortableAccountAsync(CancellationToken ct, System.IProgress<float> progress)
		{
			System.Action<float> lerp_progress_1 = (p) => {progress.Report(p + 0.0f);};
						await _client.WaitForSignIn();
			var __response__call__ = await _client.Api<GetPortableAccountResponse, NullModel>("GetPortableAccount", null, ct, lerp_progress_1);
			__response__call__.ThrowIfError();
			lerp_progress_1(1.0f);

			return __response__call__.DeserializedObject;
		}
								
				
		
		/// <summary>
		/// The batching check runs before sign-in, so a queued identifier change gets a null result
		/// instead of a response.
		/// </summary>
		public async System.Threading.Tasks.Task<ChangePortableAccountIdResponse> ChangePortableAccountIdAsync(ChangePortableAccountIdRequest arg, CancellationToken ct, System.IProgress<float> progress)
		{
			System.Action<float> lerp_progress_1 = (p) => {progress.Report(p + 0.0f);};
			if (this.IsAsyncAtomicBatching())
			{
				_client.AddAtomicBatching<ChangePortableAccountIdResponse>("ChangePortableAccountId",arg);
				lerp_progress_1(1f);
				return default;
			}
			
			await _client.WaitForSignIn();

			var __response__call__ = await _client.Api<ChangePortableAccountIdResponse>("ChangePortableAccountId", arg, ct, lerp_progress_1);
			__response__call__.ThrowIfError();
			lerp_progress_1(1.0f);

			return __response__call__.DeserializedObject;
		}
								
				
		
		/// <summary>
		/// Same flow as ChangePortableAccountIdAsync. In batching mode the request object is queued
		/// and the method returns default.
		/// </summary>
		public async System.Threading.Tasks.Task<ChangePortableAccountPasswordResponse> ChangePortableAccountPasswordAsync(ChangePortableAccountPasswordRequest arg, CancellationToken ct, System.IProgress<float> progress)
		{
			System.Action<float> lerp_progress_1 = (p) => {progress.Report(p + 0.0f);};
			if (this.IsAsyncAtomicBatching())
			{
				_client.AddAtomicBatching<ChangePortableAccountPasswordResponse>("ChangePortableAccountPassword",arg);
				lerp_progress_1(1f);
				return default;
			}
			
			await _client.WaitForSignIn();

			var __response__call__ = await _client.Api<ChangePortableAccountPasswordResponse>("ChangePortableAccountPassword", arg, ct, lerp_progress_1);
			__response__call__.ThrowIfError();
			lerp_progress_1(1.0f);

			return __response__call__.DeserializedObject;
		}
								
				
		
		/// <summary>
		/// The profile comment request is either batched or sent after sign-in; an error result
		/// surfaces as an exception from ThrowIfError.
		/// </summary>
		public async System.Threading.Tasks.Task<UpdateProfileCommentResponse> UpdateProfileCommentAsync(UpdateProfileCommentRequest arg, CancellationToken ct, System.IProgress<float> progress)
		{
			System.Action<float> lerp_progress_1 = (p) => {progress.Report(p + 0.0f);};
			if (this.IsAsyncAtomicBatching())
			{
				_client.AddAtomicBatching<UpdateProfileCommentResponse>("UpdateProfileComment",arg);
				lerp_progress_1(1f);
				return default;
			}
			
			await _client.WaitForSignIn();

			var __response__call__ = await _client.Api<UpdateProfileCommentResponse>("UpdateProfileComment", arg, ct, lerp_progress_1);
			__response__call__.ThrowIfError();
			lerp_progress_1(1.0f);

			return __response__call__.DeserializedObject;
		}
								
				
		
		/// <summary>
		/// Even this read-style call takes part in batching, so in batching mode it returns default
		/// instead of profile data.
		/// </summary>
		public async System.Threading.Tasks.Task<GetUserForProfileResponse> GetUserForProfileAsync(GetUserForProfileRequest arg, CancellationToken ct, System.IProgress<float> progress)
		{
			System.Action<float> lerp_progress_1 = (p) => {progress.Report(p + 0.0f);};
			if (this.IsAsyncAtomicBatching())
			{
				_client.AddAtomicBatching<GetUserForProfileResponse>("GetUserForProfile",arg);
				lerp_progress_1(1f);
				return default;
			}
			
			await _client.WaitForSignIn();

			var __response__call__ = await _client.Api<GetUserForProfileResponse>("GetUserForProfile", arg, ct, lerp_progress_1);
			__response__call__.ThrowIfError();
			lerp_progress_1(1.0f);

			return __response__call__.DeserializedObject;
		}
								
				
		
		/// <summary>
		/// Uses the same endpoint-name-by-string routing: the name passed to AddAtomicBatching and
		/// to Api must both match the server endpoint.
		/// </summary>
		public async System.Threading.Tasks.Task<GetUserMemorialTitlesResponse> GetUserMemorialTitlesAsync(GetUserMemorialTitlesRequest arg, CancellationToken ct, System.IProgress<float> progress)
		{
			System.Action<float> lerp_progress_1 = (p) => {progress.Report(p + 0.0f);};
			if (this.IsAsyncAtomicBatching())
			{
				_client.AddAtomicBatching<GetUserMemorialTitlesResponse>("GetUserMemorialTitles",arg);
				lerp_progress_1(1f);
				return default;
			}
			
			await _client.WaitForSignIn();

			var __response__call__ = await _client.Api<GetUserMemorialTitlesResponse>("GetUserMemorialTitles", arg, ct, lerp_progress_1);
			__response__call__.ThrowIfError();
			lerp_progress_1(1.0f);

			return __response__call__.DeserializedObject;
		}
								
				
		
		/// <summary>
		/// Updates the memorial title through the standard batch-or-send flow.
		/// </summary>
		public async System.Threading.Tasks.Task<UpdateUserMemorialTitleResponse> UpdateUserMemorialTitleAsync(UpdateUserMemorialTitleRequest arg, CancellationToken ct, System.IProgress<float> progress)
		{
			System.Action<float> lerp_progress_1 = (p) => {progress.Report(p + 0.0f);};
			if (this.IsAsyncAtomicBatching())
			{
				_client.AddAtomicBatching<UpdateUserMemorialTitleResponse>("UpdateUserMemorialTitle",arg);
				lerp_progress_1(1f);
				return default;
			}
			
			await _client.WaitForSignIn();

			var __response__call__ = await _client.Api<UpdateUserMemorialTitleResponse>("UpdateUserMemorialTitle", arg, ct, lerp_progress_1);
			__response__call__.ThrowIfError();
			lerp_progress_1(1.0f);

			return __response__call__.DeserializedObject;
		}
								
				
		
		/// <summary>
		/// Sends no request body and has no batching branch, so in batching mode it is still sent
		/// at once after sign-in.
		/// </summary>
		public async System.Threading.Tasks.Task<GetAvailableUserIconsResponse> GetAvailableUserIconsAsync(CancellationToken ct, System.IProgress<float> progress)
		{
			System.Action<float> lerp_progress_1 = (p) => {progress.Report(p + 0.0f);};
						await _client.WaitForSignIn();
			var __response__call__ = await _client.Api<GetAvailableUserIconsResponse, NullModel>("GetAvailableUserIcons", null, ct, lerp_progress_1);
			__response__call__.ThrowIfError();
			lerp_progress_1(1.0f);

			return __response__call__.DeserializedObject;
		}
								
				
		
		/// <summary>
		/// Standard request flow; the final report of 1.0 happens only after ThrowIfError succeeds.
		/// </summary>
		public async System.Threading.Tasks.Task<UpdateUserIconResponse> UpdateUserIconAsync(UpdateUserIconRequest arg, CancellationToken ct, System.IProgress<float> progress)
		{
			System.Action<float> lerp_progress_1 = (p) => {progress.Report(p + 0.0f);};
			if (this.IsAsyncAtomicBatching())
			{
				_client.AddAtomicBatching<UpdateUserIconResponse>("UpdateUserIcon",arg);
				lerp_progress_1(1f);
				return default;
			}
			
			await _client.WaitForSignIn();

			var __response__call__ = await _client.Api<UpdateUserIconResponse>("UpdateUserIcon", arg, ct, lerp_progress_1);
			__response__call__.ThrowIfError();
			lerp_progress_1(1.0f);

			return __response__call__.DeserializedObject;
		}
								
				
		
		/// <summary>
		/// The world-scoped outline lookup shares its flow with the universe-scoped one below; only
		/// the request type and endpoint name differ.
		/// </summary>
		public async System.Threading.Tasks.Task<GetUserOutlineFromWorldResponse> GetUserOutlineFromWorldAsync(GetUserOutlineFromWorldRequest arg, CancellationToken ct, System.IProgress<float> progress)
		{
			System.Action<float> lerp_progress_1 = (p) => {progress.Report(p + 0.0f);};
			if (this.IsAsyncAtomicBatching())
			{
				_client.AddAtomicBatching<GetUserOutlineFromWorldResponse>("GetUserOutlineFromWorld",arg);
				lerp_progress_1(1f);
				return default;
			}
			
			await _client.WaitForSignIn();

			var __response__call__ = await _client.Api<GetUserOutlineFromWorldResponse>("GetUserOutlineFromWorld", arg, ct, lerp_progress_1);
			__response__call__.ThrowIfError();
			lerp_progress_1(1.0f);

			return __response__call__.DeserializedObject;
		}
								
				
		
		/// <summary>
		/// Standard batch-or-send flow keyed by "GetUserOutlineFromUniverse".
		/// </summary>
		public async System.Threading.Tasks.Task<GetUserOutlineFromUniverseResponse> GetUserOutlineFromUniverseAsync(GetUserOutlineFromUniverseRequest arg, CancellationToken ct, System.IProgress<float> progress)
		{
			System.Action<float> lerp_progress_1 = (p) => {progress.Report(p + 0.0f);};
			if (this.IsAsyncAtomicBatching())
			{
				_client.AddAtomicBatching<GetUserOutlineFromUniverseResponse>("GetUserOutlineFromUniverse",arg);
				lerp_progress_1(1f);
				return default;
			}
			
			await _client.WaitForSignIn();

			var __response__call__ = await _client.Api<GetUserOutlineFromUniverseResponse>("GetUserOutlineFromUniverse", arg, ct, lerp_progress_1);
			__response__call__.ThrowIfError();
			lerp_progress_1(1.0f);

			return __response__call__.DeserializedObject;
		}
								
				
		
		/// <summary>
		/// Standard request flow; the deserialized response is returned only when the call carries
		/// no error.
		/// </summary>
		public async System.Threading.Tasks.Task<GetCapturedValiantsResponse> GetCapturedValiantsAsync(GetCapturedValiantsRequest arg, CancellationToken ct, System.IProgress<float> progress)
		{
			System.Action<float> lerp_progress_1 = (p) => {progress.Report(p + 0.0f);};
			if (this.IsAsyncAtomicBatching())
			{
				_client.AddAtomicBatching<GetCapturedValiantsResponse>("GetCapturedValiants",arg);
				lerp_progress_1(1f);
				return default;
			}
			
			await _client.WaitForSignIn();

			var __response__call__ = await _client.Api<GetCapturedValiantsResponse>("GetCapturedValiants", arg, ct, lerp_progress_1);
			__response__call__.ThrowIfError();
			lerp_progress_1(1.0f);

			return __response__call__.DeserializedObject;
		}
								
				
		
		/// <summary>
		/// Parameterless fetch: it waits for sign-in and sends null typed as NullModel, with no
		/// batching branch.
		/// </summary>
		public async System.Threading.Tasks.Task<GetQuestsResponse> GetQuestsAsync(CancellationToken ct, System.IProgress<float> progress)
		{
			System.Action<float> lerp_progress_1 = (p) => {progress.Report(p + 0.0f);};
						await _client.WaitForSignIn();
			var __response__call__ = await _client.Api<GetQuestsResponse, NullModel>("GetQuests", null, ct, lerp_progress_1);
			__response__call__.ThrowIfError();
			lerp_progress_1(1.0f);

			return __response__call__.DeserializedObject;
		}
								
				
		
		/// <summary>
		/// The reward collection request is batched or sent, and in batching mode it returns
		/// default.
		/// </summary>
		public async System.Threading.Tasks.Task<CollectQuestRewardResponse> CollectQuestRewardAsync(CollectQuestRewardRequest arg, CancellationToken ct, System.IProgress<float> progress)
		{
			System.Action<float> lerp_progress_1 = (p) => {progress.Report(p + 0.0f);};
			if (this.IsAsyncAtomicBatching())
			{
				_client.AddAtomicBatching<CollectQuestRewardResponse>("CollectQuestReward",arg);
				lerp_progress_1(1f);
				return default;
			}
			
			await _client.WaitForSignIn();

			var __response__call__ = await _client.Api<CollectQuestRewardResponse>("CollectQuestReward", arg, ct, lerp_progress_1);
			__response__call__.ThrowIfError();
			lerp_progress_1(1.0f);

			return __response__call__.DeserializedObject;
		}
								
				
		
		/// <summary>
		/// Standard batch-or-send flow for the "ReadFirstSituation" endpoint.
		/// </summary>
		public async System.Threading.Tasks.Task<ReadFirstSituationResponse> ReadFirstSituationAsync(ReadFirstSituationRequest arg, CancellationToken ct, System.IProgress<float> progress)
		{
			System.Action<float> lerp_progress_1 = (p) => {progress.Report(p + 0.0f);};
			if (this.IsAsyncAtomicBatching())
			{
				_client.AddAtomicBatching<ReadFirstSituationResponse>("ReadFirstSituation",arg);
				lerp_progress_1(1f);
				return default;
			}
			
			await _client.WaitForSignIn();

			var __response__call__ = await _client.Api<ReadFirstSituationResponse>("ReadFirstSituation", arg, ct, lerp_progress_1);
			__response__call__.ThrowIfError();
			lerp_progress_1(1.0f);

			return __response__call__.DeserializedObject;
		}
								
				
		/// <summary>
		/// The mock handler parses the JSON into NextMainQuestRequest, mirroring the argument
		/// NextMainQuestAsync sends under the same endpoint name.
		/// </summary>
		public void RegisterNextMainQuestMock(Func<NextMainQuestRequest ,Task<NextMainQuestResponse>> f)
		{
			if (!(_client is GeneratedCommon.Api.DummyApiClient dummy)) return;
			dummy.AddDummyLogic("NextMainQuest", (json)=> f(GeneratedCommon.Api.Json.Parse<NextMainQuestRequest>(json)));
		}
		
		/// <summary>
		/// Standard request flow; once the mock from RegisterNextMainQuestMock is registered on a
		/// DummyApiClient, it answers calls sent here.
		/// </summary>
		public async System.Threading.Tasks.Task<NextMainQuestResponse> NextMainQuestAsync(NextMainQuestRequest arg, CancellationToken ct, System.IProgress<float> progress)
		{
			System.Action<float> lerp_progress_1 = (p) => {progress.Report(p + 0.0f);};
			if (this.IsAsyncAtomicBatching())
			{
				_client.AddAtomicBatching<NextMainQuestResponse>("NextMainQuest",arg);
				lerp_progress_1(1f);
				return default;
			}
			
			await _client.WaitForSignIn();

			var __response__call__ = await _client.Api<NextMainQuestResponse>("NextMainQuest", arg, ct, lerp_progress_1);
			__response__call__.ThrowIfError();
			lerp_progress_1(1.0f);

			return __response__call__.DeserializedObject;
		}
								
				
		/// <summary>
		/// As with the other bodiless mocks, the handler ignores the JSON and passes a new
		/// NullModel to f.
		/// </summary>
		public void RegisterReviewApplicationMock(Func<Null ,Task<ReviewApplicationResponse>> f)
		{
			if (!(_client is GeneratedCommon.Api.DummyApiClient dummy)) return;
			dummy.AddDummyLogic("ReviewApplication", (json)=> f(new NullModel()));
		}
		
		/// <summary>
		/// Parameterless call with no batching branch, served by the mock registered above when the
		/// client is a DummyApiClient.
		/// </summary>
		public async System.Threading.Tasks.Task<ReviewApplicationResponse> ReviewApplicationAsync(CancellationToken ct, System.IProgress<float> progress)
		{
			System.Action<float> lerp_progress_1 = (p) => {progress.Report(p + 0.0f);};
						await _client.WaitForSignIn();
			var __response__call__ = await _client.Api<ReviewApplicationResponse, NullModel>("ReviewApplication", null, ct, lerp_progress_1);
			__response__call__.ThrowIfError();
			lerp_progress_1(1.0f);

			return __response__call__.DeserializedObject;
		}
								
				
		
		/// <summary>
		/// Last of the request-taking calls in this class; it follows the same batch check, sign-in
		/// wait, send, error check and final progress report.
		/// </summary>
		public async System.Threading.Tasks.Task<GetRankingOutlinesResponse> GetRankingOutlinesAsync(GetRankingOutlinesRequest arg, CancellationToken ct, System.IProgress<float> progress)
		{
			System.Action<float> lerp_progress_1 = (p) => {progress.Report(p + 0.0f);};
			if (this.IsAsyncAtomicBatching())
			{
				_client.AddAtomicBatching<GetRankingOutlinesResponse>("GetRankingOutlines",arg);
				lerp_progress_1(1f);
				return default;
			}
			
			await _client.WaitForSignIn();

			var __response__call__ = await _client.Api<GetRankingOutlinesResponse>("GetRankingOutlines", arg, ct, lerp_progress_1);
			__response__call__.ThrowIfError();
			lerp_progress_1(1.0f);

			return __response__call__.DeserializedObject;
		}
	}
}
