/*
 * Profile requests go to the server through one shared client, one at a time. Each method reports
 * its request with OnRequest, waits on the shared _lock, posts to a fixed "/Profile/..." path and
 * releases the lock. It then reports the response with OnResponse and returns it. Because the
 * report sits in a finally block, OnResponse always runs, and the response is null if the call did
 * not complete.
 */
using System;
using GraphTool;
using System.Threading.Tasks;
using Belsavio;
using Common;
using System.Threading;
namespace Belsavio.DataModels {
	public partial class Api : IApi, ILoginApi, IPortableAccountApi, ISocialAccountApi, IAdminToolsApi, IStartupApi, ColosseumApi, IAllianceApi, IAnnouncementApi, IApiVip, IBlacklistApi, IBookmarkApi, IChatApi, ICityApi, ICollaborationApi, ITorvatraPaymentApi, IFieldApi, IHeroApi, IInvitationApi, IItemApi, IJobApi, ILoginBonusApi, IMasterApi, IOptionApi, IPaymentApi, IPointShopApi, IProfileApi, IQuestApi, IRankingApi, IRankingEventApi, IReportApi, IResearchApi, ISerialCodeApi, IShopApi, ISoldierApi, IUpdateApi, IWarEventApi, IWorldApi, IDisposable {
		/// <summary>
		/// Fetches profile data for the user described by arg; the other methods below follow the
		/// same lock-and-post sequence.
		/// </summary>
		public async Task<GetUserForProfileResponse> GetUserForProfile(GetUserForProfileRequest arg, CancellationToken ct, IProgress<float> progress = null) {
			this.OnRequest("GetUserForProfile", arg);
			GetUserForProfileResponse response = null;
			bool lockTaken = false;
			try {
				// If ct is cancelled during this wait, WaitAsync throws before lockTaken is set,
				// so the finally block skips Release.
				await this._lock.WaitAsync(ct);
				lockTaken = true;
				// ConfigureAwait(false) lets the rest of the method, including the finally block,
				// run off the caller's synchronization context.
				response = await this._client.Post<GetUserForProfileRequest, GetUserForProfileResponse>("GetUserForProfile", "/Profile/getUserForProfile", arg, false, ct, progress).ConfigureAwait(false);
			} finally {
				// Releases only when this call actually acquired the lock, so a cancelled wait
				// never frees another caller's lock.
				if (lockTaken) this._lock.Release();
				// Because this runs in finally, a cancelled wait or a failed Post still reports a
				// null response before the exception reaches the caller.
				this.OnResponse("GetUserForProfile", response);
			}
			return response;
		}
		public async Task<GetUserMemorialTitlesResponse> GetUserMemorialTitles(GetUserMemorialTitlesRequest arg, CancellationToken ct, IProgress<float> progress = null) {
			this.OnRequest("GetUserMemorialTitles", arg);
			GetUserMemorialTitlesResponse response = null;
			bool lockTaken = false;
			try {
				await this._lock.WaitAsync(ct);
				lockTaken = true;
				response = await this._client.Post<GetUserMemorialTitlesRequest, GetUserMemorialTitlesResponse>("GetUserMemorialTitles", "/Profile/getUserMemorialTitles", arg, false, ct, progress).ConfigureAwait(false);
			} finally {
				if (lockTaken) this._lock.Release();
				this.OnResponse("GetUserMemorialTitles", response);
			}
			return response;
		}
		/// <summary>
		/// Sends an update request with the same serialization as the reads, so it never overlaps
		/// another post on this instance that waits on _lock.
		/// </summary>
		public async Task<UpdateUserMemorialTitleResponse> UpdateUserMemorialTitle(UpdateUserMemorialTitleRequest arg, CancellationToken ct, IProgress<float> progress = null) {
			this.OnRequest("UpdateUserMemorialTitle", arg);
			UpdateUserMemorialTitleResponse response = null;
			bool lockTaken = false;
			try {
				await this._lock.WaitAsync(ct);
				lockTaken = true;
				response = await this._client.Post<UpdateUserMemorialTitleRequest, UpdateUserMemorialTitleResponse>("UpdateUserMemorialTitle", "/Profile/updateUserMemorialTitle", arg, false, ct, progress).ConfigureAwait(false);
			} finally {
				if (lockTaken) this._lock.Release();
				this.OnResponse("UpdateUserMemorialTitle", response);
			}
			return response;
		}
		/// <summary>
		/// Takes no request object, so OnRequest receives null and Post is given System.Null as the
		/// request type and a null body.
		/// </summary>
		public async Task<GetAvailableUserIconsResponse> GetAvailableUserIcons(CancellationToken ct, IProgress<float> progress = null) {
			this.OnRequest("GetAvailableUserIcons", null);
			GetAvailableUserIconsResponse response = null;
			bool lockTaken = false;
			try {
				await this._lock.WaitAsync(ct);
				lockTaken = true;
				response = await this._client.Post<System.Null, GetAvailableUserIconsResponse>("GetAvailableUserIcons", "/Profile/getAvailableUserIcons", null, false, ct, progress).ConfigureAwait(false);
			} finally {
				if (lockTaken) this._lock.Release();
				this.OnResponse("GetAvailableUserIcons", response);
			}
			return response;
		}
		public async Task<UpdateUserIconResponse> UpdateUserIcon(UpdateUserIconRequest arg, CancellationToken ct, IProgress<float> progress = null) {
			this.OnRequest("UpdateUserIcon", arg);
			UpdateUserIconResponse response = null;
			bool lockTaken = false;
			try {
				await this._lock.WaitAsync(ct);
				lockTaken = true;
				response = await this._client.Post<UpdateUserIconRequest, UpdateUserIconResponse>("UpdateUserIcon", "/Profile/updateUserIcon", arg, false, ct, progress).ConfigureAwait(false);
			} finally {
				if (lockTaken) this._lock.Release();
				// Reports after Release, so handlers see the response once other callers can
				// already acquire the lock.
				this.OnResponse("UpdateUserIcon", response);
			}
			return response;
		}
	}
}
