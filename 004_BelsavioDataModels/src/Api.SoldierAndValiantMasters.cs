/*
 * Fetches six kinds of master data (enhancer, material, soldier, valiant, first situation and
 * terrain) by posting each request to its own /Master/ route through the shared _client. Every
 * method follows the same order: OnRequest with the operation name and argument, the awaited Post,
 * then OnResponse in a finally block. OnResponse therefore runs whether Post returns, throws or is
 * cancelled, and receives null in the failing cases.
 */
using System;
using Belsavio;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels {
    public partial class Api : IDisposable, IApi, ILoginApi, IPortableAccountApi, ISocialAccountApi, IAdminToolsApi, IStartupApi, ColosseumApi, IAllianceApi, IAnnouncementApi, IApiVip, IBlacklistApi, IBookmarkApi, IChatApi, ICityApi, ICollaborationApi, ITorvatraPaymentApi, IFieldApi, IHeroApi, IInvitationApi, IItemApi, IJobApi, ILoginBonusApi, IMasterApi, IOptionApi, IPaymentApi, IPointShopApi, IProfileApi, IQuestApi, IRankingApi, IRankingEventApi, IReportApi, IResearchApi, ISerialCodeApi, IShopApi, ISoldierApi, IUpdateApi, IWarEventApi, IWorldApi {

		/// <summary>GetEnhancerMastersApiを呼んでGetEnhancerMastersResponseを返す</summary>
		public async Task<GetEnhancerMastersResponse> GetEnhancerMasters(GetEnhancerMastersRequest arg, CancellationToken ct, IProgress<float> progress = null) {
			// Called before the try, so if OnRequest throws, no request is posted and OnResponse
			// is not called for this operation.
			OnRequest("GetEnhancerMasters", arg);
			// Starts as null so the finally block has a value to report when Post throws before
			// assigning.
			GetEnhancerMastersResponse result = null;
			try {
				// ConfigureAwait(false) lets the continuation, including the finally block, run
				// off the caller's synchronization context.
				result = await _client.Post<GetEnhancerMastersRequest, GetEnhancerMastersResponse>("GetEnhancerMasters", "/Master/getEnhancerMasters", arg, false, ct, progress).ConfigureAwait(false);
			} finally {
				// After an exception, result is still null here, and the exception continues to
				// the caller once this returns.
				OnResponse("GetEnhancerMasters", result);
			}
			// Reached only when Post completed, and returns exactly what Post gave back, null
			// included.
			return result;
		}

		/// <summary>GetMaterialMastersApiを呼んでGetMaterialMastersResponseを返す</summary>
		public async Task<GetMaterialMastersResponse> GetMaterialMasters(GetMaterialMastersRequest arg, CancellationToken ct, IProgress<float> progress = null) {
			OnRequest("GetMaterialMasters", arg);
			GetMaterialMastersResponse result = null;
			try {
				// The progress argument is passed through unchanged, so the default null reaches
				// Post as null.
				result = await _client.Post<GetMaterialMastersRequest, GetMaterialMastersResponse>("GetMaterialMasters", "/Master/getMaterialMasters", arg, false, ct, progress).ConfigureAwait(false);
			} finally {
				OnResponse("GetMaterialMasters", result);
			}
			return result;
		}

		/// <summary>GetSoldierMastersApiを呼んでGetSoldierMastersResponseを返す</summary>
		public async Task<GetSoldierMastersResponse> GetSoldierMasters(GetSoldierMastersRequest arg, CancellationToken ct, IProgress<float> progress = null) {
			OnRequest("GetSoldierMasters", arg);
			GetSoldierMastersResponse result = null;
			try {
				result = await _client.Post<GetSoldierMastersRequest, GetSoldierMastersResponse>("GetSoldierMasters", "/Master/getSoldierMasters", arg, false, ct, progress).ConfigureAwait(false);
			} finally {
				// The operation name given here matches the one given to OnRequest and Post, which
				// lets the two hooks be paired by name.
				OnResponse("GetSoldierMasters", result);
			}
			return result;
		}

		/// <summary>GetValiantMastersApiを呼んでGetValiantMastersResponseを返す</summary>
		public async Task<GetValiantMastersResponse> GetValiantMasters(GetValiantMastersRequest arg, CancellationToken ct, IProgress<float> progress = null) {
			OnRequest("GetValiantMasters", arg);
			GetValiantMastersResponse result = null;
			try {
				// Cancelling ct surfaces as an exception from this await, which still triggers the
				// finally block below.
				result = await _client.Post<GetValiantMastersRequest, GetValiantMastersResponse>("GetValiantMasters", "/Master/getValiantMasters", arg, false, ct, progress).ConfigureAwait(false);
			} finally {
				OnResponse("GetValiantMasters", result);
			}
			return result;
		}

		/// <summary>GetFirstSituationMastersApiを呼んでGetFirstSituationMastersResponseを返す</summary>
		public async Task<GetFirstSituationMastersResponse> GetFirstSituationMasters(GetFirstSituationMastersRequest arg, CancellationToken ct, IProgress<float> progress = null) {
			OnRequest("GetFirstSituationMasters", arg);
			GetFirstSituationMastersResponse result = null;
			try {
				// Same request pattern, using the first-situation route.
				result = await _client.Post<GetFirstSituationMastersRequest, GetFirstSituationMastersResponse>("GetFirstSituationMasters", "/Master/getFirstSituationMasters", arg, false, ct, progress).ConfigureAwait(false);
			} finally {
				OnResponse("GetFirstSituationMasters", result);
			}
			return result;
		}

		/// <summary>GetTerrainMastersApiを呼んでGetTerrainMastersResponseを返す</summary>
		public async Task<GetTerrainMastersResponse> GetTerrainMasters(GetTerrainMastersRequest arg, CancellationToken ct, IProgress<float> progress = null) {
			OnRequest("GetTerrainMasters", arg);
			GetTerrainMastersResponse result = null;
			try {
				// Same request pattern, using the terrain route.
				result = await _client.Post<GetTerrainMastersRequest, GetTerrainMastersResponse>("GetTerrainMasters", "/Master/getTerrainMasters", arg, false, ct, progress).ConfigureAwait(false);
			} finally {
				OnResponse("GetTerrainMasters", result);
			}
			return result;
		}

	}
}
