/*
 * Sends four hero friendship-point story requests to the server, one per method, each posting its
 * request object to a /Hero/ route and returning the response. Every call waits on the shared
 * _lock first, so calls on one Api instance reach _client.Post one at a time. OnRequest and
 * OnResponse wrap each call, and OnResponse runs in the finally block even when the post throws or
 * the wait is cancelled.
 */
namespace Belsavio.DataModels
{
	public partial class Api : IApi, ILoginApi, IPortableAccountApi, ISocialAccountApi, IAdminToolsApi, IStartupApi, ColosseumApi, IAllianceApi, IAnnouncementApi, IApiVip, IBlacklistApi, IBookmarkApi, IChatApi, ICityApi, ICollaborationApi, ITorvatraPaymentApi, IFieldApi, IHeroApi, IInvitationApi, IItemApi, IJobApi, ILoginBonusApi, IMasterApi, IOptionApi, IPaymentApi, IPointShopApi, IProfileApi, IQuestApi, IRankingApi, IRankingEventApi, IReportApi, IResearchApi, ISerialCodeApi, IShopApi, ISoldierApi, IUpdateApi, IWarEventApi, IWorldApi, System.IDisposable
	{
		public async System.Threading.Tasks.Task<GetFriendshipPointStoryOutlinesResponse> GetFriendshipPointStoryOutlines(GetFriendshipPointStoryOutlinesRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken), System.IProgress<float> progress = null)
		{
			// OnRequest runs before the lock is requested, so it still fires for a call that is
			// later cancelled while waiting.
			OnRequest(nameof(GetFriendshipPointStoryOutlines), arg);
			// Stays null unless Post returns, so OnResponse receives null after a failure or
			// cancellation.
			GetFriendshipPointStoryOutlinesResponse res = null;
			bool taken = false;
			try
			{
				// A second call on this instance waits here until the first call's finally block
				// releases the lock.
				await _lock.WaitAsync(ct);
				taken = true;
				// The first argument is the call's name and the second its route; the token and
				// progress reporter are passed straight to the client.
				res = (await _client.Post<GetFriendshipPointStoryOutlinesRequest, GetFriendshipPointStoryOutlinesResponse>("GetFriendshipPointStoryOutlines", @"/Hero/getFriendshipPointStoryOutlines", arg, false, ct, progress).ConfigureAwait(false));
				return res;
			}
			finally
			{
				// This finally block also runs when WaitAsync throws on cancellation, before
				// anything was acquired, so the release depends on this call having taken the lock.
				if (taken) _lock.Release();
				// Runs after the release, so a slow OnResponse handler does not hold up the next
				// queued call.
				OnResponse(nameof(GetFriendshipPointStoryOutlines), res);
			}
		}
	
		public async System.Threading.Tasks.Task<GetFriendshipPointStoryDramaResponse> GetFriendshipPointStoryDrama(GetFriendshipPointStoryDramaRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken), System.IProgress<float> progress = null)
		{
			OnRequest(nameof(GetFriendshipPointStoryDrama), arg);
			GetFriendshipPointStoryDramaResponse res = null;
			bool taken = false;
			try
			{
				await _lock.WaitAsync(ct);
				taken = true;
				// Same sequence as GetFriendshipPointStoryOutlines, differing only in types, name
				// and route.
				res = (await _client.Post<GetFriendshipPointStoryDramaRequest, GetFriendshipPointStoryDramaResponse>("GetFriendshipPointStoryDrama", @"/Hero/getFriendshipPointStoryDrama", arg, false, ct, progress).ConfigureAwait(false));
				return res;
			}
			finally
			{
				if (taken) _lock.Release();
				OnResponse(nameof(GetFriendshipPointStoryDrama), res);
			}
		}
	
		public async System.Threading.Tasks.Task<ReadFriendshipPointStoryResponse> ReadFriendshipPointStory(ReadFriendshipPointStoryRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken), System.IProgress<float> progress = null)
		{
			OnRequest(nameof(ReadFriendshipPointStory), arg);
			ReadFriendshipPointStoryResponse res = null;
			bool taken = false;
			try
			{
				await _lock.WaitAsync(ct);
				taken = true;
				// The server reply is returned as is, with no check of its contents here.
				res = (await _client.Post<ReadFriendshipPointStoryRequest, ReadFriendshipPointStoryResponse>("ReadFriendshipPointStory", @"/Hero/readFriendshipPointStory", arg, false, ct, progress).ConfigureAwait(false));
				return res;
			}
			finally
			{
				if (taken) _lock.Release();
				OnResponse(nameof(ReadFriendshipPointStory), res);
			}
		}
	
		public async System.Threading.Tasks.Task<GetFriendshipPointStorySummaryResponse> GetFriendshipPointStorySummary(GetFriendshipPointStorySummaryRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken), System.IProgress<float> progress = null)
		{
			OnRequest(nameof(GetFriendshipPointStorySummary), arg);
			GetFriendshipPointStorySummaryResponse res = null;
			bool taken = false;
			try
			{
				await _lock.WaitAsync(ct);
				taken = true;
				res = (await _client.Post<GetFriendshipPointStorySummaryRequest, GetFriendshipPointStorySummaryResponse>("GetFriendshipPointStorySummary", @"/Hero/getFriendshipPointStorySummary", arg, false, ct, progress).ConfigureAwait(false));
				return res;
			}
			finally
			{
				if (taken) _lock.Release();
				// Also reached with res still null if Post threw.
				OnResponse(nameof(GetFriendshipPointStorySummary), res);
			}
		}
	}
}
