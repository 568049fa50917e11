/*
 * Forwards remote calls for invitation codes, valiant templates, consumables, smithy crafting and
 * ability redraws, treasure boxes, equipment sales, system gifts, alliance help and jobs through
 * the shared _client field. Each call method passes CallAsync a fixed name string, the progress
 * reporter, the request (or Null.Instance when there is none) and the cancellation token, and
 * returns the awaited result unchanged. Some calls also have a Register...Mock method. When
 * _client is a DummyApiClient, that method stores a caller-supplied delegate with AddDummyLogic
 * under the same name string the matching call sends. With any other client it does nothing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Api;

namespace Belsavio.DataModels
{
	public partial class Api : IApi, ILoginApi, IPortableAccountApi, ISocialAccountApi, IAdminToolsApi, IStartupApi, ColosseumApi, IAllianceApi, IAnnouncementApi, IApiVip, IBlacklistApi, IBookmarkApi, IChatApi, ICityApi, ICollaborationApi, ITorvatraPaymentApi, IFieldApi, IHeroApi, IInvitationApi, IItemApi, IJobApi, ILoginBonusApi, IMasterApi, IOptionApi, IPaymentApi, IPointShopApi, IProfileApi, IQuestApi, IRankingApi, IRankingEventApi, IReportApi, IResearchApi, ISerialCodeApi, IShopApi, ISoldierApi, IUpdateApi, IWarEventApi, IWorldApi, IDisposable
	{
		/// <summary>
		/// This call takes no request, so Null is the request type argument and Null.Instance fills
		/// the request slot. Whatever CallAsync produces for the name comes back as the response.
		/// </summary>
		public async Task<GetUnlockedValiantTemplateIdsResponse> GetUnlockedValiantTemplateIdsAsync(CancellationToken ct, IProgress<float> progress)
		{
			var rpcId0 = "GetUnlockedValiantTemplateIds";
			return await _client.CallAsync<Null, GetUnlockedValiantTemplateIdsResponse>(rpcId0, progress, Null.Instance, ct);
		}

		/// <summary>
		/// The lambda handed to DummyLogin casts its untyped argument back to
		/// ActivateInvitationCodeRequest before calling f. An argument of any other type would
		/// throw InvalidCastException when the lambda runs, not at registration.
		/// </summary>
		public void RegisterActivateInvitationCodeMock(Func<ActivateInvitationCodeRequest, Task<ActivateInvitationCodeResponse>> f)
		{
			// This string must stay identical to the one ActivateInvitationCodeAsync passes to
			// CallAsync. If only one is changed, the delegate is stored under a name that call
			// never sends.
			var rpcId1 = "ActivateInvitationCode";
			var dummyApiClient = _client as DummyApiClient;
			// The as cast yields null for any client that is not a DummyApiClient, and also when
			// _client is null. Registration is then silently skipped instead of throwing, so these
			// methods can be called against any client.
			if (dummyApiClient == null) return;
			dummyApiClient.AddDummyLogic(rpcId1, new DummyLogin(arg => f((ActivateInvitationCodeRequest)arg)));
		}
		/// <summary>
		/// The request object is passed through unchanged. Cancellation through ct and any
		/// exception from CallAsync surface at this await, because nothing here catches them.
		/// </summary>
		public async Task<ActivateInvitationCodeResponse> ActivateInvitationCodeAsync(ActivateInvitationCodeRequest arg, CancellationToken ct, IProgress<float> progress)
		{
			var rpcId2 = "ActivateInvitationCode";
			return await _client.CallAsync<ActivateInvitationCodeRequest, ActivateInvitationCodeResponse>(rpcId2, progress, arg, ct);
		}

		/// <summary>
		/// For calls without a request, the registered delegate receives its argument cast to Null.
		/// That matches the Null.Instance that GetInvitationInfoAsync sends as its request.
		/// </summary>
		public void RegisterGetInvitationInfoMock(Func<Null, Task<GetInvitationInfoResponse>> f)
		{
			var rpcId3 = "GetInvitationInfo";
			var dummyApiClient = _client as DummyApiClient;
			if (dummyApiClient == null) return;
			dummyApiClient.AddDummyLogic(rpcId3, new DummyLogin(arg => f((Null)arg)));
		}
		/// <summary>
		/// Reads invitation info with no request body. The name string here pairs with the mock
		/// registration just above.
		/// </summary>
		public async Task<GetInvitationInfoResponse> GetInvitationInfoAsync(CancellationToken ct, IProgress<float> progress)
		{
			var rpcId4 = "GetInvitationInfo";
			return await _client.CallAsync<Null, GetInvitationInfoResponse>(rpcId4, progress, Null.Instance, ct);
		}

		/// <summary>
		/// The call methods from here through SellEquipmentAsync follow one pattern: the caller's
		/// request goes straight to CallAsync under its name string. They add no validation,
		/// retries or result handling.
		/// </summary>
		public async Task<UseConsumableResponse> UseConsumableAsync(UseConsumableRequest arg, CancellationToken ct, IProgress<float> progress)
		{
			var rpcId6 = "UseConsumable";
			return await _client.CallAsync<UseConsumableRequest, UseConsumableResponse>(rpcId6, progress, arg, ct);
		}

		public async Task<CombineEnhancerResponse> CombineEnhancerAsync(CombineEnhancerRequest arg, CancellationToken ct, IProgress<float> progress)
		{
			var rpcId8 = "CombineEnhancer";
			return await _client.CallAsync<CombineEnhancerRequest, CombineEnhancerResponse>(rpcId8, progress, arg, ct);
		}

		public async Task<CombineMaterialResponse> CombineMaterialAsync(CombineMaterialRequest arg, CancellationToken ct, IProgress<float> progress)
		{
			var rpcId10 = "CombineMaterial";
			return await _client.CallAsync<CombineMaterialRequest, CombineMaterialResponse>(rpcId10, progress, arg, ct);
		}

		public async Task<CreateEquipmentResponse> CreateEquipmentAsync(CreateEquipmentRequest arg, CancellationToken ct, IProgress<float> progress)
		{
			var rpcId12 = "CreateEquipment";
			return await _client.CallAsync<CreateEquipmentRequest, CreateEquipmentResponse>(rpcId12, progress, arg, ct);
		}

		public async Task<UpgradeEquipmentResponse> UpgradeEquipmentAsync(UpgradeEquipmentRequest arg, CancellationToken ct, IProgress<float> progress)
		{
			var rpcId14 = "UpgradeEquipment";
			return await _client.CallAsync<UpgradeEquipmentRequest, UpgradeEquipmentResponse>(rpcId14, progress, arg, ct);
		}

		public async Task<GetSmithyInfoResponse> GetSmithyInfoAsync(CancellationToken ct, IProgress<float> progress)
		{
			var rpcId16 = "GetSmithyInfo";
			return await _client.CallAsync<Null, GetSmithyInfoResponse>(rpcId16, progress, Null.Instance, ct);
		}

		/// <summary>
		/// AddDummyLogic receives the same name that AcquireSmithyInfoCraftedAsync sends. That
		/// shared string is the only link between this delegate and the call.
		/// </summary>
		public void RegisterAcquireSmithyInfoCraftedMock(Func<AcquireSmithyInfoCraftedRequest, Task<AcquireSmithyInfoCraftedResponse>> f)
		{
			var rpcId17 = "AcquireSmithyInfoCrafted";
			var dummyApiClient = _client as DummyApiClient;
			if (dummyApiClient == null) return;
			dummyApiClient.AddDummyLogic(rpcId17, new DummyLogin(arg => f((AcquireSmithyInfoCraftedRequest)arg)));
		}
		public async Task<AcquireSmithyInfoCraftedResponse> AcquireSmithyInfoCraftedAsync(AcquireSmithyInfoCraftedRequest arg, CancellationToken ct, IProgress<float> progress)
		{
			var rpcId18 = "AcquireSmithyInfoCrafted";
			return await _client.CallAsync<AcquireSmithyInfoCraftedRequest, AcquireSmithyInfoCraftedResponse>(rpcId18, progress, arg, ct);
		}

		/// <summary>
		/// The registered delegate receives a Null argument, because
		/// GetSmithyInfosCraftHistoryAsync sends Null.Instance rather than a request object.
		/// </summary>
		public void RegisterGetSmithyInfosCraftHistoryMock(Func<Null, Task<GetSmithyInfosCraftHistoryResponse>> f)
		{
			var rpcId19 = "GetSmithyInfosCraftHistory";
			var dummyApiClient = _client as DummyApiClient;
			if (dummyApiClient == null) return;
			dummyApiClient.AddDummyLogic(rpcId19, new DummyLogin(arg => f((Null)arg)));
		}
		public async Task<GetSmithyInfosCraftHistoryResponse> GetSmithyInfosCraftHistoryAsync(CancellationToken ct, IProgress<float> progress)
		{
			var rpcId20 = "GetSmithyInfosCraftHistory";
			return await _client.CallAsync<Null, GetSmithyInfosCraftHistoryResponse>(rpcId20, progress, Null.Instance, ct);
		}

		/// <summary>
		/// Stores test logic for the ability-candidates call. The delegate must produce a
		/// GetInstanceAbilityCandidatesResponse task for the cast request.
		/// </summary>
		public void RegisterGetInstanceAbilityCandidatesMock(Func<GetInstanceAbilityCandidatesRequest, Task<GetInstanceAbilityCandidatesResponse>> f)
		{
			var rpcId21 = "GetInstanceAbilityCandidates";
			var dummyApiClient = _client as DummyApiClient;
			if (dummyApiClient == null) return;
			dummyApiClient.AddDummyLogic(rpcId21, new DummyLogin(arg => f((GetInstanceAbilityCandidatesRequest)arg)));
		}
		public async Task<GetInstanceAbilityCandidatesResponse> GetInstanceAbilityCandidatesAsync(GetInstanceAbilityCandidatesRequest arg, CancellationToken ct, IProgress<float> progress)
		{
			var rpcId22 = "GetInstanceAbilityCandidates";
			return await _client.CallAsync<GetInstanceAbilityCandidatesRequest, GetInstanceAbilityCandidatesResponse>(rpcId22, progress, arg, ct);
		}

		/// <summary>
		/// Same registration pattern for RedrawInstanceAbility. Only the request and response types
		/// and the name string differ from the other Register methods.
		/// </summary>
		public void RegisterRedrawInstanceAbilityMock(Func<RedrawInstanceAbilityRequest, Task<RedrawInstanceAbilityResponse>> f)
		{
			var rpcId23 = "RedrawInstanceAbility";
			var dummyApiClient = _client as DummyApiClient;
			if (dummyApiClient == null) return;
			dummyApiClient.AddDummyLogic(rpcId23, new DummyLogin(arg => f((RedrawInstanceAbilityRequest)arg)));
		}
		public async Task<RedrawInstanceAbilityResponse> RedrawInstanceAbilityAsync(RedrawInstanceAbilityRequest arg, CancellationToken ct, IProgress<float> progress)
		{
			var rpcId24 = "RedrawInstanceAbility";
			return await _client.CallAsync<RedrawInstanceAbilityRequest, RedrawInstanceAbilityResponse>(rpcId24, progress, arg, ct);
		}

		/// <summary>
		/// The name string is long and shared with AcquireSmithyInfoInstanceAbilityRedrawAsync
		/// below. A typo in either copy separates this mock from its call without any compile-time
		/// error.
		/// </summary>
		public void RegisterAcquireSmithyInfoInstanceAbilityRedrawMock(Func<AcquireSmithyInfoInstanceAbilityRedrawRequest, Task<AcquireSmithyInfoInstanceAbilityRedrawResponse>> f)
		{
			var rpcId25 = "AcquireSmithyInfoInstanceAbilityRedraw";
			var dummyApiClient = _client as DummyApiClient;
			if (dummyApiClient == null) return;
			dummyApiClient.AddDummyLogic(rpcId25, new DummyLogin(arg => f((AcquireSmithyInfoInstanceAbilityRedrawRequest)arg)));
		}
		public async Task<AcquireSmithyInfoInstanceAbilityRedrawResponse> AcquireSmithyInfoInstanceAbilityRedrawAsync(AcquireSmithyInfoInstanceAbilityRedrawRequest arg, CancellationToken ct, IProgress<float> progress)
		{
			var rpcId26 = "AcquireSmithyInfoInstanceAbilityRedraw";
			return await _client.CallAsync<AcquireSmithyInfoInstanceAbilityRedrawRequest, AcquireSmithyInfoInstanceAbilityRedrawResponse>(rpcId26, progress, arg, ct);
		}

		/// <summary>
		/// Passes the caller's OpenTreasureBoxRequest on unchanged. Any result or failure is
		/// whatever CallAsync reports under this name.
		/// </summary>
		public async Task<OpenTreasureBoxResponse> OpenTreasureBoxAsync(OpenTreasureBoxRequest arg, CancellationToken ct, IProgress<float> progress)
		{
			var rpcId28 = "OpenTreasureBox";
			return await _client.CallAsync<OpenTreasureBoxRequest, OpenTreasureBoxResponse>(rpcId28, progress, arg, ct);
		}

		public async Task<SellEquipmentResponse> SellEquipmentAsync(SellEquipmentRequest arg, CancellationToken ct, IProgress<float> progress)
		{
			var rpcId30 = "SellEquipment";
			return await _client.CallAsync<SellEquipmentRequest, SellEquipmentResponse>(rpcId30, progress, arg, ct);
		}

		/// <summary>
		/// Fetches system gifts with no request body. OpenSystemGiftsAsync takes a request object
		/// instead.
		/// </summary>
		public async Task<GetSystemGiftsResponse> GetSystemGiftsAsync(CancellationToken ct, IProgress<float> progress)
		{
			var rpcId32 = "GetSystemGifts";
			return await _client.CallAsync<Null, GetSystemGiftsResponse>(rpcId32, progress, Null.Instance, ct);
		}

		public async Task<OpenSystemGiftsResponse> OpenSystemGiftsAsync(OpenSystemGiftsRequest arg, CancellationToken ct, IProgress<float> progress)
		{
			var rpcId34 = "OpenSystemGifts";
			return await _client.CallAsync<OpenSystemGiftsRequest, OpenSystemGiftsResponse>(rpcId34, progress, arg, ct);
		}

		/// <summary>
		/// Sends the alliance help request unchanged. The progress and ct values reach CallAsync
		/// exactly as the caller supplied them.
		/// </summary>
		public async Task<RequestAllianceHelpResponse> RequestAllianceHelpAsync(RequestAllianceHelpRequest arg, CancellationToken ct, IProgress<float> progress)
		{
			var rpcId36 = "RequestAllianceHelp";
			return await _client.CallAsync<RequestAllianceHelpRequest, RequestAllianceHelpResponse>(rpcId36, progress, arg, ct);
		}

		/// <summary>
		/// The job calls below each pass their request object as given, and each uses its own name
		/// string.
		/// </summary>
		public async Task<CancelJobResponse> CancelJobAsync(CancelJobRequest arg, CancellationToken ct, IProgress<float> progress)
		{
			var rpcId38 = "CancelJob";
			return await _client.CallAsync<CancelJobRequest, CancelJobResponse>(rpcId38, progress, arg, ct);
		}

		public async Task<CompleteJobInstantlyResponse> CompleteJobInstantlyAsync(CompleteJobInstantlyRequest arg, CancellationToken ct, IProgress<float> progress)
		{
			var rpcId40 = "CompleteJobInstantly";
			return await _client.CallAsync<CompleteJobInstantlyRequest, CompleteJobInstantlyResponse>(rpcId40, progress, arg, ct);
		}

		/// <summary>
		/// Unlike SynchronizeJobCompletionAsync, this completion query carries a request object.
		/// </summary>
		public async Task<GetJobCompletionInfoResponse> GetJobCompletionInfoAsync(GetJobCompletionInfoRequest arg, CancellationToken ct, IProgress<float> progress)
		{
			var rpcId42 = "GetJobCompletionInfo";
			return await _client.CallAsync<GetJobCompletionInfoRequest, GetJobCompletionInfoResponse>(rpcId42, progress, arg, ct);
		}

		/// <summary>
		/// Registration for the request-less job synchronization call. The delegate's argument is
		/// cast to Null, matching what SynchronizeJobCompletionAsync sends.
		/// </summary>
		public void RegisterSynchronizeJobCompletionMock(Func<Null, Task<SynchronizeJobCompletionResponse>> f)
		{
			var rpcId43 = "SynchronizeJobCompletion";
			var dummyApiClient = _client as DummyApiClient;
			if (dummyApiClient == null) return;
			dummyApiClient.AddDummyLogic(rpcId43, new DummyLogin(arg => f((Null)arg)));
		}
		/// <summary>
		/// Takes only a cancellation token and a progress reporter. Null.Instance fills the request
		/// slot, and the name matches the mock registered just above.
		/// </summary>
		public async Task<SynchronizeJobCompletionResponse> SynchronizeJobCompletionAsync(CancellationToken ct, IProgress<float> progress)
		{
			var rpcId44 = "SynchronizeJobCompletion";
			return await _client.CallAsync<Null, SynchronizeJobCompletionResponse>(rpcId44, progress, Null.Instance, ct);
		}
	}
}
