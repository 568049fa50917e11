/*
 * Sends five field requests (field details, march, field-boss march, scout, field-boss info)
 * through the shared client, each in the same sequence. OnRequest reports the argument, the method
 * waits on the instance's _lock, posts to its "/Field/..." path, releases the lock, then reports
 * the response through OnResponse. Because every method shares _lock, these calls queue behind
 * each other and behind any other method that waits on it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using UniRx;

namespace Belsavio.DataModels
{
	/// The API Client
	public partial class Api :
		IApi,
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
		/// <summary>Gets the details of the field</summary>
		public async Task<GetFieldDetailsResponse> GetFieldDetails(GetFieldDetailsRequest arg, CancellationToken ct, IProgress<float> progress)
		{
			// OnRequest fires before the wait, so it is reported even for a call later cancelled
			// while queued.
			this.OnRequest("GetFieldDetails", arg);
			// Starts null so that if WaitAsync is cancelled or Post throws, OnResponse still
			// receives null; the exception then propagates and the return below is not reached.
			GetFieldDetailsResponse response = null;
			bool lockTaken = false;
			try
			{
				await this._lock.WaitAsync(ct);
				lockTaken = true;
				// After this ConfigureAwait(false), the finally block and OnResponse may run on a
				// thread-pool thread rather than the caller's context.
				response = await this._client.Post<GetFieldDetailsRequest, GetFieldDetailsResponse>("GetFieldDetails", "/Field/getFieldDetails", arg, false, ct, progress).ConfigureAwait(false);
			}
			finally
			{
				// The release runs only when this call actually took the lock, so a waiter
				// cancelled in WaitAsync never frees a slot that another request is holding.
				if (lockTaken) this._lock.Release();
				// Runs after the release, so the next queued request can start while response
				// handlers are still running.
				this.OnResponse("GetFieldDetails", response);
			}
			return response;
		}

		/// <summary>Sends a march</summary>
		public async Task<MarchResponse> March(MarchRequest arg, CancellationToken ct, IProgress<float> progress)
		{
			// Same sequence as GetFieldDetails; only the name, path and types differ.
			this.OnRequest("March", arg);
			MarchResponse response = null;
			bool lockTaken = false;
			try
			{
				await this._lock.WaitAsync(ct);
				lockTaken = true;
				response = await this._client.Post<MarchRequest, MarchResponse>("March", "/Field/march", arg, false, ct, progress).ConfigureAwait(false);
			}
			finally
			{
				if (lockTaken) this._lock.Release();
				this.OnResponse("March", response);
			}
			return response;
		}

		/// <summary>Sends a march against a field boss</summary>
		public async Task<MarchFieldBossResponse> MarchFieldBoss(MarchFieldBossRequest arg, CancellationToken ct, IProgress<float> progress)
		{
			this.OnRequest("MarchFieldBoss", arg);
			MarchFieldBossResponse response = null;
			bool lockTaken = false;
			try
			{
				await this._lock.WaitAsync(ct);
				lockTaken = true;
				// The first argument is the same name passed to OnRequest and OnResponse.
				response = await this._client.Post<MarchFieldBossRequest, MarchFieldBossResponse>("MarchFieldBoss", "/Field/marchFieldBoss", arg, false, ct, progress).ConfigureAwait(false);
			}
			finally
			{
				if (lockTaken) this._lock.Release();
				this.OnResponse("MarchFieldBoss", response);
			}
			return response;
		}

		/// <summary>Scouts a target</summary>
		public async Task<ScoutResponse> Scout(ScoutRequest arg, CancellationToken ct, IProgress<float> progress)
		{
			this.OnRequest("Scout", arg);
			ScoutResponse response = null;
			bool lockTaken = false;
			try
			{
				await this._lock.WaitAsync(ct);
				lockTaken = true;
				// Like the other calls here, the caller's token and progress are passed straight
				// to Post.
				response = await this._client.Post<ScoutRequest, ScoutResponse>("Scout", "/Field/scout", arg, false, ct, progress).ConfigureAwait(false);
			}
			finally
			{
				if (lockTaken) this._lock.Release();
				this.OnResponse("Scout", response);
			}
			return response;
		}

		/// <summary>Gets additional information about a field boss</summary>
		public async Task<GetFieldBossAdditionalInfoResponse> GetFieldBossAdditionalInfo(GetFieldBossAdditionalInfoRequest arg, CancellationToken ct, IProgress<float> progress)
		{
			this.OnRequest("GetFieldBossAdditionalInfo", arg);
			GetFieldBossAdditionalInfoResponse response = null;
			bool lockTaken = false;
			try
			{
				await this._lock.WaitAsync(ct);
				lockTaken = true;
				// Holds the lock for the whole post, so a slow response delays every queued
				// request.
				response = await this._client.Post<GetFieldBossAdditionalInfoRequest, GetFieldBossAdditionalInfoResponse>("GetFieldBossAdditionalInfo", "/Field/getFieldBossAdditionalInfo", arg, false, ct, progress).ConfigureAwait(false);
			}
			finally
			{
				if (lockTaken) this._lock.Release();
				this.OnResponse("GetFieldBossAdditionalInfo", response);
			}
			// Only reached when the post completed without throwing.
			return response;
		}
	}
}
