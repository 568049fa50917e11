/*
 * Sends five alliance requests to the server, each as one POST to a fixed "/Alliance/..." path
 * through _client, and returns the decoded response. Every method follows the same order: it calls
 * OnRequest, waits on the shared _lock, posts, releases the lock if it got it, then calls
 * OnResponse with the result. Because every call here goes through _lock, these posts run one at a
 * time rather than overlapping. OnResponse sits in a finally block, so it also runs when the wait
 * is cancelled or the post throws, with a null result, before the exception reaches the caller.
 */
using System.Threading;
using System;
using System.Threading.Tasks;




using Ot = Belsavio.DataModels.Holidays.Types;
using Os = Belsavio.DataModels.Soldier.Types;
using Oh = Belsavio.DataModels.Hero.Types;
using Oi = Belsavio.DataModels.Item.Types;
using Oo = Belsavio.DataModels.Colosseum.Types;
namespace Belsavio.DataModels
{
    public partial class Api : IApi, ILoginApi, IPortableAccountApi, ISocialAccountApi, IAdminToolsApi, IStartupApi, ColosseumApi, IAllianceApi, IAnnouncementApi, IApiVip, IBlacklistApi, IBookmarkApi, IChatApi, ICityApi, ICollaborationApi, ITorvatraPaymentApi, IFieldApi, IHeroApi, IInvitationApi, IItemApi, IJobApi, ILoginBonusApi, IMasterApi, IOptionApi, IPaymentApi, IPointShopApi, IProfileApi, IQuestApi, IRankingApi, IRankingEventApi, IReportApi, IResearchApi, ISerialCodeApi, IShopApi, ISoldierApi, IUpdateApi, IWarEventApi, IWorldApi, IDisposable
	{
		/// <summary>
		/// Only this method takes a request body: arg is posted as the payload, and the reply is
		/// typed Null.
		/// </summary>
		public virtual async Task<Null> CancelAllianceJoinRequest (CancelAllianceJoinRequestRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
                {
			// OnRequest runs before the lock is taken, so it fires even for a call that is later
			// cancelled while queued.
			OnRequest("CancelAllianceJoinRequest", arg);
			Null res = null;
			// This flag records whether the wait finished, because the finally block must not
			// release a lock this call never took.
			bool acquired = false;
			try
                        {
                        // If ct is cancelled while this call is queued, WaitAsync throws here,
                        // acquired stays false, and the post is skipped.
                        await _lock.WaitAsync(ct).ConfigureAwait(false);
                        acquired = true;
                        // The type arguments are the request and response types, and the first
                        // string matches the name passed to the hooks.
                        res = await _client.Post<CancelAllianceJoinRequestRequest, Null>("CancelAllianceJoinRequest", "/Alliance/cancelAllianceJoinRequest",  arg, false, ct, progress).ConfigureAwait(false);
                        }
			finally
                        {
                        // This runs on every exit, including when WaitAsync was cancelled before
                        // this call got the lock. The release only happens when this call
                        // acquired the lock, so another request's hold is never released here.
                        if (acquired) _lock.Release();
                        OnResponse("CancelAllianceJoinRequest", res);
                        }
			return res;
                }

		/// <summary>
		/// This endpoint sends no body, so the post passes null with the request type Null.
		/// </summary>
		public virtual async Task<GetAllianceJoinRequestResponse> GetAllianceJoinRequest (CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
                {
			OnRequest("GetAllianceJoinRequest", null);
			GetAllianceJoinRequestResponse res = null;
			bool acquired = false;
			try
                        {
                        await _lock.WaitAsync(ct).ConfigureAwait(false);
                        acquired = true;
                        res = await _client.Post<Null, GetAllianceJoinRequestResponse>("GetAllianceJoinRequest", "/Alliance/getAllianceJoinRequest",  null, false, ct, progress).ConfigureAwait(false);
                        }
			finally
                        {
                        // The lock is released before OnResponse, so the hook runs outside the
                        // lock and the next queued call can start during it.
                        if (acquired) _lock.Release();
                        // res is still null here if the wait was cancelled or the post threw.
                        OnResponse("GetAllianceJoinRequest", res);
                        }
			return res;
                }

		/// <summary>
		/// Like the other body-less calls, this posts null and returns the server's typed reply.
		/// </summary>
		public virtual async Task<ReceiveAllianceHelpResponse> ReceiveAllianceHelp (CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
                {
			OnRequest("ReceiveAllianceHelp", null);
			ReceiveAllianceHelpResponse res = null;
			bool acquired = false;
			try
                        {
                        await _lock.WaitAsync(ct).ConfigureAwait(false);
                        acquired = true;
                        res = await _client.Post<Null, ReceiveAllianceHelpResponse>("ReceiveAllianceHelp", "/Alliance/receiveAllianceHelp",  null, false, ct, progress).ConfigureAwait(false);
                        }
			finally
                        {
                        if (acquired) _lock.Release();
                        OnResponse("ReceiveAllianceHelp", res);
                        }
			return res;
                }

		/// <summary>
		/// Fetches the alliance help request list using the same lock and hook order as the other
		/// methods.
		/// </summary>
		public virtual async Task<GetAllianceHelpRequestsResponse> GetAllianceHelpRequests (CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
                {
			OnRequest("GetAllianceHelpRequests", null);
			GetAllianceHelpRequestsResponse res = null;
			bool acquired = false;
			try
                        {
                        await _lock.WaitAsync(ct).ConfigureAwait(false);
                        acquired = true;
                        res = await _client.Post<Null, GetAllianceHelpRequestsResponse>("GetAllianceHelpRequests", "/Alliance/getAllianceHelpRequests",  null, false, ct, progress).ConfigureAwait(false);
                        }
			finally
                        {
                        if (acquired) _lock.Release();
                        OnResponse("GetAllianceHelpRequests", res);
                        }
			return res;
                }

		/// <summary>
		/// Same as the methods above, but it posts to the field boss help path, which is also under
		/// /Alliance.
		/// </summary>
		public virtual async Task<GetFieldBossHelpRequestsResponse> GetFieldBossHelpRequests (CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
                {
			OnRequest("GetFieldBossHelpRequests", null);
			GetFieldBossHelpRequestsResponse res = null;
			bool acquired = false;
			try
                        {
                        await _lock.WaitAsync(ct).ConfigureAwait(false);
                        acquired = true;
                        res = await _client.Post<Null, GetFieldBossHelpRequestsResponse>("GetFieldBossHelpRequests", "/Alliance/getFieldBossHelpRequests",  null, false, ct, progress).ConfigureAwait(false);
                        }
			finally
                        {
                        if (acquired) _lock.Release();
                        OnResponse("GetFieldBossHelpRequests", res);
                        }
			// Reached only when both the wait and the post succeed, so this method returns a null
			// result only if the client itself returned null.
			return res;
                }

	}
}
