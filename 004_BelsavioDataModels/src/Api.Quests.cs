/*
 * Sends quest and ranking requests to the server, with every method following one pattern. It
 * reports the request through OnRequest, waits on the shared _lock, and posts the argument to a
 * fixed route through _client. It then releases the lock and reports the outcome through
 * OnResponse. Calls on one Api instance contend for the same _lock, so a slow post holds back
 * calls waiting on it. Exceptions from waiting or posting reach the caller after the finally block
 * has run.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using Belsavio.DataModels;

namespace Belsavio.DataModels {
	public partial class Api : IApi, ILoginApi, IPortableAccountApi, ISocialAccountApi, IAdminToolsApi, IStartupApi, ColosseumApi, IAllianceApi, IAnnouncementApi, IApiVip, IBlacklistApi, IBookmarkApi, IChatApi, ICityApi, ICollaborationApi, ITorvatraPaymentApi, IFieldApi, IHeroApi, IInvitationApi, IItemApi, IJobApi, ILoginBonusApi, IMasterApi, IOptionApi, IPaymentApi, IPointShopApi, IProfileApi, IQuestApi, IRankingApi, IRankingEventApi, IReportApi, IResearchApi, ISerialCodeApi, IShopApi, ISoldierApi, IUpdateApi, IWarEventApi, IWorldApi, System.IDisposable {
		/// <summary>
		/// Passes the action name, route, request, cancellation token and progress sink to
		/// _client.Post, and returns whatever response object Post yields.
		/// </summary>
		public async System.Threading.Tasks.Task<CollectQuestRewardResponse> CollectQuestReward(CollectQuestRewardRequest arg, CancellationToken ct, IProgress<float> progress = null) {
			OnRequest("CollectQuestReward", arg);
			CollectQuestRewardResponse response = null;
			// Records whether WaitAsync completed, since only then does this call own a slot in
			// _lock.
			bool acquired = false;
			try {
				await _lock.WaitAsync(ct).ConfigureAwait(false);
				// Set right after the wait returns and before the post, so a post that throws
				// still releases the lock.
				acquired = true;
				response = await _client.Post<CollectQuestRewardRequest, CollectQuestRewardResponse>("CollectQuestReward", "/Quest/collectQuestReward", arg, false, ct, progress).ConfigureAwait(false);
			}
			finally {
				// The finally also runs when WaitAsync throws on cancellation, before the lock is
				// held, so Release is called only if this call acquired the lock.
				if (acquired) _lock.Release();
				// OnResponse runs on success and failure alike. If the token is cancelled before
				// the lock is taken, OnResponse("CollectQuestReward", null) runs and then the
				// cancellation exception reaches the caller.
				OnResponse("CollectQuestReward", response);
			}
			return response;
		}
		/// <summary>
		/// Same flow as CollectQuestReward; only the action name, route and request and response
		/// types differ.
		/// </summary>
		public async System.Threading.Tasks.Task<ReadFirstSituationResponse> ReadFirstSituation(ReadFirstSituationRequest arg, CancellationToken ct, IProgress<float> progress = null) {
			OnRequest("ReadFirstSituation", arg);
			ReadFirstSituationResponse response = null;
			bool acquired = false;
			try {
				await _lock.WaitAsync(ct).ConfigureAwait(false);
				acquired = true;
				response = await _client.Post<ReadFirstSituationRequest, ReadFirstSituationResponse>("ReadFirstSituation", "/Quest/readFirstSituation", arg, false, ct, progress).ConfigureAwait(false);
			}
			finally {
				if (acquired) _lock.Release();
				OnResponse("ReadFirstSituation", response);
			}
			return response;
		}
		public async System.Threading.Tasks.Task<NextMainQuestResponse> NextMainQuest(NextMainQuestRequest arg, CancellationToken ct, IProgress<float> progress = null) {
			OnRequest("NextMainQuest", arg);
			NextMainQuestResponse response = null;
			bool acquired = false;
			try {
				await _lock.WaitAsync(ct).ConfigureAwait(false);
				acquired = true;
				response = await _client.Post<NextMainQuestRequest, NextMainQuestResponse>("NextMainQuest", "/Quest/nextMainQuest", arg, false, ct, progress).ConfigureAwait(false);
			}
			finally {
				if (acquired) _lock.Release();
				OnResponse("NextMainQuest", response);
			}
			return response;
		}
		/// <summary>
		/// Takes no request argument, so OnRequest gets null and the post sends a null body typed
		/// as System.Null.
		/// </summary>
		public async System.Threading.Tasks.Task<ReviewApplicationResponse> ReviewApplication(CancellationToken ct, IProgress<float> progress = null) {
			OnRequest("ReviewApplication", null);
			ReviewApplicationResponse response = null;
			bool acquired = false;
			try {
				await _lock.WaitAsync(ct).ConfigureAwait(false);
				acquired = true;
				response = await _client.Post<System.Null, ReviewApplicationResponse>("ReviewApplication", "/Quest/reviewApplication", null, false, ct, progress).ConfigureAwait(false);
			}
			finally {
				if (acquired) _lock.Release();
				OnResponse("ReviewApplication", response);
			}
			return response;
		}
		/// <summary>
		/// Same pattern as the quest calls, but posts to the /Ranking route.
		/// </summary>
		public async System.Threading.Tasks.Task<GetRankingOutlinesResponse> GetRankingOutlines(GetRankingOutlinesRequest arg, CancellationToken ct, IProgress<float> progress = null) {
			OnRequest("GetRankingOutlines", arg);
			GetRankingOutlinesResponse response = null;
			bool acquired = false;
			try {
				await _lock.WaitAsync(ct).ConfigureAwait(false);
				acquired = true;
				response = await _client.Post<GetRankingOutlinesRequest, GetRankingOutlinesResponse>("GetRankingOutlines", "/Ranking/getRankingOutlines", arg, false, ct, progress).ConfigureAwait(false);
			}
			finally {
				if (acquired) _lock.Release();
				OnResponse("GetRankingOutlines", response);
			}
			return response;
		}
    }
}
