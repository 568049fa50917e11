/*
 * Sends game requests to the server as asynchronous HTTP-style posts, one method per endpoint, all
 * following the same pattern. Each method reports the call through OnRequest, waits on the shared
 * _lock, posts through _client with a fixed call name and path, and releases the lock. It then
 * reports the outcome through OnResponse and returns the response. Because every method here waits
 * on the same _lock, these calls are serialized against each other rather than overlapping.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels
{
	// ----------------- Api Bodies -----------------

	public partial class Api :
		  IApi
		, ILoginApi
		, IPortableAccountApi
		, ISocialAccountApi
		, IAdminToolsApi
		, IStartupApi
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
		, ColosseumApi
		, IWorldApi
		, IDisposable
	{
		/// <summary> 宝箱開封 </summary>
		public async Task<OpenTreasureBoxResponse> OpenTreasureBoxAsync(
			  OpenTreasureBoxRequest arg
			, CancellationToken ct=default(CancellationToken)
			, IProgress<float> progress=null)
		{
			// OnRequest fires before the lock wait, so it is reported even for a call whose wait
			// is later cancelled.
			OnRequest(@"OpenTreasureBox", arg);
			OpenTreasureBoxResponse postResult = null;
			// Tracks whether WaitAsync returned; if it throws (for example on cancellation), the
			// finally must not release a lock this call never held.
			bool acquired = false;
			try
			{
				// Cancelling ct here ends the wait with an exception, leaving acquired false and
				// postResult null.
				await _lock.WaitAsync(ct);
				acquired = true;
				// ConfigureAwait(false) lets the code after the post resume on any thread instead
				// of the caller's context.
				postResult = await _client.Post<OpenTreasureBoxRequest,OpenTreasureBoxResponse>(
					  @"OpenTreasureBox"
					, @"/Item/openTreasureBox"
					, arg
					, false
					, ct
					, progress
					).ConfigureAwait(false);
			}
			finally
			{
				// The finally runs whether the post succeeded, threw or was cancelled, so a
				// failure never leaves later calls blocked on the lock. The release happens only
				// when this call acquired the lock.
				if (acquired)
					_lock.Release();
				// postResult is still null when the post threw or was cancelled, so OnResponse
				// receives null in that case and the exception then continues to the caller.
				OnResponse(@"OpenTreasureBox", postResult);
			}
			return postResult;
		}
		/// <summary> 装備売却 </summary>
		public async Task<SellEquipmentResponse> SellEquipmentAsync(
			  SellEquipmentRequest arg
			, CancellationToken ct=default(CancellationToken)
			, IProgress<float> progress=null)
		{
			OnRequest(@"SellEquipment", arg);
			SellEquipmentResponse postResult = null;
			bool acquired = false;
			try
			{
				await _lock.WaitAsync(ct);
				acquired = true;
				postResult = await _client.Post<SellEquipmentRequest,SellEquipmentResponse>(
					  @"SellEquipment"
					, @"/Item/sellEquipment"
					, arg
					, false
					, ct
					, progress
					).ConfigureAwait(false);
			}
			finally
			{
				if (acquired)
					_lock.Release();
				OnResponse(@"SellEquipment", postResult);
			}
			return postResult;
		}
		/// <summary> システム定時配布、未取得アイテム一覧を取得したい時に利用<br/> </summary>
		public async Task<GetSystemGiftsResponse> GetSystemGiftsAsync(
			  System.Null arg
			, CancellationToken ct=default(CancellationToken)
			, IProgress<float> progress=null)
		{
			// The arg parameter is never read; null is passed both to OnRequest and as the post
			// body.
			OnRequest(@"GetSystemGifts", null);
			GetSystemGiftsResponse postResult = null;
			bool acquired = false;
			try
			{
				await _lock.WaitAsync(ct);
				acquired = true;
				// Both generic arguments are fixed here, with System.Null as the request type for
				// a call that sends no body.
				postResult = await _client.Post<System.Null,GetSystemGiftsResponse>(
					  @"GetSystemGifts"
					, @"/Item/getSystemGifts"
					, null
					, false
					, ct
					, progress
					).ConfigureAwait(false);
			}
			finally
			{
				if (acquired)
					_lock.Release();
				OnResponse(@"GetSystemGifts", postResult);
			}
			return postResult;
		}
		/// <summary> システム定時配布未取得アイテム取得 </summary>
		public async Task<OpenSystemGiftsResponse> OpenSystemGiftsAsync(
			  OpenSystemGiftsRequest arg
			, CancellationToken ct=default(CancellationToken)
			, IProgress<float> progress=null)
		{
			OnRequest(@"OpenSystemGifts", arg);
			OpenSystemGiftsResponse postResult = null;
			bool acquired = false;
			try
			{
				await _lock.WaitAsync(ct);
				acquired = true;
				postResult = await _client.Post<OpenSystemGiftsRequest,OpenSystemGiftsResponse>(
					  @"OpenSystemGifts"
					, @"/Item/openSystemGifts"
					, arg
					, false
					, ct
					, progress
					).ConfigureAwait(false);
			}
			finally
			{
				if (acquired)
					_lock.Release();
				// This OnResponse runs after the release, so a slow hook does not hold up other
				// calls waiting on _lock.
				OnResponse(@"OpenSystemGifts", postResult);
			}
			return postResult;
		}
		/// <summary> 同盟へ救援ジョブを要請 </summary>
		public async Task<RequestAllianceHelpResponse> RequestAllianceHelpAsync(
			  RequestAllianceHelpRequest arg
			, CancellationToken ct=default(CancellationToken)
			, IProgress<float> progress=null)
		{
			OnRequest(@"RequestAllianceHelp", arg);
			RequestAllianceHelpResponse postResult = null;
			bool acquired = false;
			try
			{
				await _lock.WaitAsync(ct);
				acquired = true;
				// Same sequence as the Item calls above, but the path is under /Job.
				postResult = await _client.Post<RequestAllianceHelpRequest,RequestAllianceHelpResponse>(
					  @"RequestAllianceHelp"
					, @"/Job/requestAllianceHelp"
					, arg
					, false
					, ct
					, progress
					).ConfigureAwait(false);
			}
			finally
			{
				if (acquired)
					_lock.Release();
				OnResponse(@"RequestAllianceHelp", postResult);
			}
			return postResult;
		}
	}
}
