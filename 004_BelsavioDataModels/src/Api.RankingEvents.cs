/*
 * Wraps ranking-event and report calls in the partial Api class, each as one POST to a server path
 * through _client. Every method follows the same order. It calls OnRequest, waits on _lock with
 * the caller's token, and posts. In finally it releases the lock if taken, then calls OnResponse
 * with the result. The lock makes these calls wait their turn on any other call that takes the
 * same _lock.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;


// このコードは自動生成されたものです。
namespace Belsavio.DataModels
{
	/// <summary>
	/// ● 侵略者<br />
	/// RESTful API サービスクラス
	/// </summary>
    public partial class Api : IApi, 
		ILoginApi, 
		IPortableAccountApi, 
		ISocialAccountApi, 
		IAdminToolsApi, 
		IStartupApi, 
		ColosseumApi, 
		IAllianceApi, 
		IAnnouncementApi, 
		IApiVip, 
		IBlacklistApi, 
		IBookmarkApi, 
		IChatApi, 
		ICityApi, 
		ICollaborationApi, 
		ITorvatraPaymentApi, 
		IFieldApi, 
		IHeroApi, 
		IInvitationApi, 
		IItemApi, 
		IJobApi, 
		ILoginBonusApi, 
		IMasterApi, 
		IOptionApi, 
		IPaymentApi, 
		IPointShopApi, 
		IProfileApi, 
		IQuestApi, 
		IRankingApi, 
		IRankingEventApi, 
		IReportApi, 
		IResearchApi, 
		ISerialCodeApi, 
		IShopApi, 
		ISoldierApi, 
		IUpdateApi, 
		IWarEventApi, 
		IWorldApi, 
		IDisposable
    {
		/// <summary>
		/// ランキングイベントの進捗を取得する<br />
		/// 引数:ReadRankingEventProgressRequest<br />
		/// </summary>
		public async Task<ReadRankingEventProgressResponse> ReadRankingEventProgress(
			ReadRankingEventProgressRequest arg,
			CancellationToken ct,
			IProgress<float> progress)
		{
			// OnRequest runs before the lock wait. It fires even when that wait is cancelled or
			// the post throws, so each OnRequest is paired with an OnResponse but not always with
			// a response.
			OnRequest("ReadRankingEventProgress", arg);
			// cache is only set once the post returns. A cancelled wait or a failed post leaves it
			// null, and OnResponse then receives null.
			ReadRankingEventProgressResponse cache = null;
			bool acquired = false;
		
			try
			{
				await _lock.WaitAsync(ct);
				acquired = true;
				// ConfigureAwait(false) lets the rest of the method, including the finally block
				// and OnResponse, run on a thread other than the caller's context. The earlier
				// lock wait has no such setting.
				var res = await _client.Post<ReadRankingEventProgressRequest, ReadRankingEventProgressResponse>("ReadRankingEventProgress", "/RankingEvent/readRankingEventProgress", arg, false, ct, progress).ConfigureAwait(false);
				cache = res;
				return cache;
			}
			finally
			{
				// The lock is released only if this call acquired it, so a wait cancelled before
				// acquiring never releases a slot held by another call.
				if (acquired) _lock.Release();
				// OnResponse runs after the lock is released, so it can overlap with the next
				// queued call's post.
				OnResponse("ReadRankingEventProgress", cache);
			}
		}
		/// <summary>
		/// ランキングイベントの進捗を更新する<br />
		/// 引数:none<br />
		/// </summary>
		public async Task<UpdateRankingEventsResponse> UpdateRankingEvents(
			CancellationToken ct,
			IProgress<float> progress)
		{
			// A call with no request body passes null both to OnRequest and as the Post payload,
			// typed as System.Null.
			OnRequest("UpdateRankingEvents", null);
			UpdateRankingEventsResponse cache = null;
			bool acquired = false;
		
			try
			{
				await _lock.WaitAsync(ct);
				acquired = true;
				// The route name and path differ in casing from the method name.
				var res = await _client.Post<System.Null, UpdateRankingEventsResponse>("UpdateRankingEvents", "/RankingEvent/updateRankingEvents", null, false, ct, progress).ConfigureAwait(false);
				cache = res;
				return cache;
			}
			finally
			{
				if (acquired) _lock.Release();
				OnResponse("UpdateRankingEvents", cache);
			}
		}
		/// <summary>
		/// 現在アクティブなランキングイベントのアウトラインを取得する<br />
		/// 引数:none<br />
		/// </summary>
		public async Task<GetRankingEventOutlinesResponse> GetRankingEventOutlines(
			CancellationToken ct,
			IProgress<float> progress)
		{
			OnRequest("GetRankingEventOutlines", null);
			GetRankingEventOutlinesResponse cache = null;
			bool acquired = false;
		
			try
			{
				await _lock.WaitAsync(ct);
				acquired = true;
				// Same shape as UpdateRankingEvents: no argument, null body, only the route and
				// response type change.
				var res = await _client.Post<System.Null, GetRankingEventOutlinesResponse>("GetRankingEventOutlines", "/RankingEvent/getRankingEventOutlines", null, false, ct, progress).ConfigureAwait(false);
				cache = res;
				return cache;
			}
			finally
			{
				if (acquired) _lock.Release();
				OnResponse("GetRankingEventOutlines", cache);
			}
		}
		/// <summary>
		/// 戦報詳細情報を取得する<br />
		/// 引数:GetReportOutlinesRequest<br />
		/// </summary>
		public async Task<GetReportOutlinesResponse> GetReportOutlines(
			GetReportOutlinesRequest arg,
			CancellationToken ct,
			IProgress<float> progress)
		{
			OnRequest("GetReportOutlines", arg);
			GetReportOutlinesResponse cache = null;
			bool acquired = false;
		
			try
			{
				await _lock.WaitAsync(ct);
				acquired = true;
				// The report calls share this class, and so the same lock, with the ranking-event
				// calls. A long report fetch delays a ranking request queued behind it.
				var res = await _client.Post<GetReportOutlinesRequest, GetReportOutlinesResponse>("GetReportOutlines", "/Report/getReportOutlines", arg, false, ct, progress).ConfigureAwait(false);
				cache = res;
				return cache;
			}
			finally
			{
				if (acquired) _lock.Release();
				OnResponse("GetReportOutlines", cache);
			}
		}
		/// <summary>
		/// 戦報情報一覧を取得する<br />
		/// 引数:GetReportsRequest<br />
		/// </summary>
		public async Task<GetReportsResponse> GetReports(
			GetReportsRequest arg,
			CancellationToken ct,
			IProgress<float> progress)
		{
			OnRequest("GetReports", arg);
			GetReportsResponse cache = null;
			bool acquired = false;
		
			try
			{
				await _lock.WaitAsync(ct);
				acquired = true;
				// The request object is passed to Post unchanged. A null argument is not checked
				// here and goes to OnRequest and Post as it is.
				var res = await _client.Post<GetReportsRequest, GetReportsResponse>("GetReports", "/Report/getReports", arg, false, ct, progress).ConfigureAwait(false);
				cache = res;
				return cache;
			}
			finally
			{
				if (acquired) _lock.Release();
				// The route name given to OnResponse matches the one given to OnRequest, so
				// handlers can pair the two by name.
				OnResponse("GetReports", cache);
			}
		}
		
	}
}
