/*
 * Sends announcement and VIP requests to the server, one async method per endpoint, each posting
 * through the shared _client. Every method follows the same sequence: it reports the call with
 * OnRequest, waits on the shared _lock, posts to its route, then releases the lock and reports the
 * outcome with OnResponse. Because all of them wait on the same _lock, their requests are ordered
 * with the other calls of this class that use it.
 */
using System;
using System.Threading.Tasks;
using UniRx;

namespace Belsavio.DataModels
{
	public partial class Api
		: IApi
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
		, IDisposable
	{
		public async Task<GetAnnouncementOutlinesResponse> GetAnnouncementOutlines(System.Threading.CancellationToken ct, IProgress<float> progress = null)
		{
			// OnRequest runs before the lock wait, so it is reported even when the wait is then
			// cancelled.
			OnRequest("GetAnnouncementOutlines", null);
			GetAnnouncementOutlinesResponse __response__ = null;
			// This flag stays false if WaitAsync throws, for example on cancellation. The finally
			// block then skips Release, so a lock this call never took is not released.
			bool __acquired__ = false;
			try
			{
				await _lock.WaitAsync(ct);
				__acquired__ = true;
				// With no request body, both the type argument and the payload are System.Null.
				// ConfigureAwait(false) lets the rest of the method, including the finally block,
				// run off the caller's context.
				__response__ = await _client.Post<System.Null, GetAnnouncementOutlinesResponse>("GetAnnouncementOutlines", "/Announcement/getAnnouncementOutlines", null, false, ct, progress).ConfigureAwait(false);
				return __response__;
			}
			finally
			{
				// The lock is released only when this call took it. The finally block runs on
				// success, failure and cancellation alike.
				if (__acquired__) _lock.Release();
				// __response__ is set only after a successful post, so OnResponse receives null
				// when the wait or the post failed. The exception still propagates afterwards.
				OnResponse("GetAnnouncementOutlines", __response__);
			}
		}

		public async Task<GetAnnouncementDetailResponse> GetAnnouncementDetail(GetAnnouncementDetailRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress = null)
		{
			OnRequest("GetAnnouncementDetail", arg);
			GetAnnouncementDetailResponse __response__ = null;
			bool __acquired__ = false;
			try
			{
				await _lock.WaitAsync(ct);
				__acquired__ = true;
				__response__ = await _client.Post<GetAnnouncementDetailRequest, GetAnnouncementDetailResponse>("GetAnnouncementDetail", "/Announcement/getAnnouncementDetail", arg, false, ct, progress).ConfigureAwait(false);
				return __response__;
			}
			finally
			{
				if (__acquired__) _lock.Release();
				OnResponse("GetAnnouncementDetail", __response__);
			}
		}

		/// <summary>
		/// The result type is System.Null, so the caller learns only whether the post completed or
		/// threw.
		/// </summary>
		public async Task<System.Null> IncrementCollaborationCounter(IncrementCollaborationCounterRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress = null)
		{
			OnRequest("IncrementCollaborationCounter", arg);
			System.Null __response__ = null;
			bool __acquired__ = false;
			try
			{
				await _lock.WaitAsync(ct);
				__acquired__ = true;
				__response__ = await _client.Post<IncrementCollaborationCounterRequest, System.Null>("IncrementCollaborationCounter", "/Announcement/incrementCollaborationCounter", arg, false, ct, progress).ConfigureAwait(false);
				return __response__;
			}
			finally
			{
				if (__acquired__) _lock.Release();
				OnResponse("IncrementCollaborationCounter", __response__);
			}
		}

		/// <summary>
		/// Like GetAnnouncementOutlines, this sends no body, but it targets the /Vip route.
		/// </summary>
		public async Task<GetRewardDeliveredRanksResponse> GetRewardDeliveredRanks(System.Threading.CancellationToken ct, IProgress<float> progress = null)
		{
			OnRequest("GetRewardDeliveredRanks", null);
			GetRewardDeliveredRanksResponse __response__ = null;
			bool __acquired__ = false;
			try
			{
				await _lock.WaitAsync(ct);
				__acquired__ = true;
				__response__ = await _client.Post<System.Null, GetRewardDeliveredRanksResponse>("GetRewardDeliveredRanks", "/Vip/getRewardDeliveredRanks", null, false, ct, progress).ConfigureAwait(false);
				return __response__;
			}
			finally
			{
				if (__acquired__) _lock.Release();
				OnResponse("GetRewardDeliveredRanks", __response__);
			}
		}

		/// <summary>
		/// This is the only VIP call that sends a request argument, which is forwarded unchanged to
		/// OnRequest and the post.
		/// </summary>
		public async Task<ReceiveRankRewardsResponse> ReceiveRankRewards(ReceiveRankRewardsRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress = null)
		{
			OnRequest("ReceiveRankRewards", arg);
			ReceiveRankRewardsResponse __response__ = null;
			bool __acquired__ = false;
			try
			{
				await _lock.WaitAsync(ct);
				__acquired__ = true;
				__response__ = await _client.Post<ReceiveRankRewardsRequest, ReceiveRankRewardsResponse>("ReceiveRankRewards", "/Vip/receiveRankRewards", arg, false, ct, progress).ConfigureAwait(false);
				return __response__;
			}
			finally
			{
				if (__acquired__) _lock.Release();
				OnResponse("ReceiveRankRewards", __response__);
			}
		}
	}
}
