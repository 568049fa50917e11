/*
 * Client calls for three master-data lists and the push notification setting, each posting its
 * request to a fixed path through _client and reporting before and after through OnRequest and
 * OnResponse. The two push notification calls also wait on the shared _lock, so they run one at a
 * time with any other call holding it, while the master calls take no lock. The Request_ methods
 * store handler delegates in api_Get, keyed by the name of the matching async interface method.
 */
using System;
using System.Threading.Tasks;
using System.Threading;
using WelneLio;

namespace Belsavio.DataModels
{
	using System.Runtime.CompilerServices;

	public partial class Api : IApi, ILoginApi, IPortableAccountApi, ISocialAccountApi, IAdminToolsApi, IStartupApi, ColosseumApi, IAllianceApi, IAnnouncementApi, IApiVip, IBlacklistApi, IBookmarkApi, IChatApi, ICityApi, ICollaborationApi, ITorvatraPaymentApi, IFieldApi, IHeroApi, IInvitationApi, IItemApi, IJobApi, ILoginBonusApi, IMasterApi, IOptionApi, IPaymentApi, IPointShopApi, IProfileApi, IQuestApi, IRankingApi, IRankingEventApi, IReportApi, IResearchApi, ISerialCodeApi, IShopApi, ISoldierApi, IUpdateApi, IWarEventApi, IWorldApi, IDisposable
	{
		async Task<GetHintMastersResponse> IMasterApi.GetHintMastersAsync(GetHintMastersRequest arg, CancellationToken ct, IProgress<float> progress)
		{
			OnRequest(nameof(MasterApi.GetHintMasters), arg);
			// Stays null when Post throws or is cancelled, so OnResponse then receives null
			// instead of a response.
			GetHintMastersResponse response = null;
			try
			{
				// ConfigureAwait(false) lets the rest of the method continue on any thread,
				// without returning to the caller's context.
				return response = await this._client.Post<GetHintMastersRequest, GetHintMastersResponse>(nameof(MasterApi.GetHintMasters), "/Master/getHintMasters", arg, false, ct, progress).ConfigureAwait(false);
			}
			finally
			{
				// Running in finally makes OnResponse fire exactly once per call, whether the post
				// succeeded, failed or was cancelled.
				OnResponse(nameof(MasterApi.GetHintMasters), response);
			}
		}

		/// <summary>
		/// Same pattern as GetHintMasters, with no lock, so several of these may be in flight at
		/// once.
		/// </summary>
		async Task<GetAllianceMissionMastersResponse> IMasterApi.GetAllianceMissionMastersAsync(GetAllianceMissionMastersRequest arg, CancellationToken ct, IProgress<float> progress)
		{
			OnRequest(nameof(MasterApi.GetAllianceMissionMasters), arg);
			GetAllianceMissionMastersResponse response = null;
			try
			{
				return response = await this._client.Post<GetAllianceMissionMastersRequest, GetAllianceMissionMastersResponse>(nameof(MasterApi.GetAllianceMissionMasters), "/Master/getAllianceMissionMasters", arg, false, ct, progress).ConfigureAwait(false);
			}
			finally
			{
				OnResponse(nameof(MasterApi.GetAllianceMissionMasters), response);
			}
		}

		async Task<GetValiantTemplateGradeAbilityMastersResponse> IMasterApi.GetValiantTemplateGradeAbilityMastersAsync(GetValiantTemplateGradeAbilityMastersRequest arg, CancellationToken ct, IProgress<float> progress)
		{
			OnRequest(nameof(MasterApi.GetValiantTemplateGradeAbilityMasters), arg);
			GetValiantTemplateGradeAbilityMastersResponse response = null;
			try
			{
				return response = await this._client.Post<GetValiantTemplateGradeAbilityMastersRequest, GetValiantTemplateGradeAbilityMastersResponse>(nameof(MasterApi.GetValiantTemplateGradeAbilityMasters), "/Master/getValiantTemplateGradeAbilityMasters", arg, false, ct, progress).ConfigureAwait(false);
			}
			finally
			{
				OnResponse(nameof(MasterApi.GetValiantTemplateGradeAbilityMasters), response);
			}
		}

		async Task<System.Null> IOptionApi.SetPushNotificationSettingAsync(SetPushNotificationSettingRequest arg, CancellationToken ct, IProgress<float> progress)
		{
			OnRequest(nameof(OptionApi.SetPushNotificationSetting), arg);
			System.Null response = null;
			// Set only after WaitAsync returns, so a cancelled wait leaves it false and the
			// finally block skips Release.
			bool lockTaken = false;
			try
			{
				// The cancellation token covers both the wait for the lock and the post, so
				// cancelling while queued behind another call throws here before any request is
				// sent.
				await this._lock.WaitAsync(ct);
				lockTaken = true;
				return response = await this._client.Post<SetPushNotificationSettingRequest, System.Null>(nameof(OptionApi.SetPushNotificationSetting), "/Option/setPushNotificationSetting", arg, false, ct, progress).ConfigureAwait(false);
			}
			finally
			{
				// Release runs only when this call acquired the lock, so a wait that was cancelled
				// before it entered does not release a hold taken by another call.
				if (lockTaken) this._lock.Release();
				OnResponse(nameof(OptionApi.SetPushNotificationSetting), response);
			}
		}

		async Task<GetPushNotificationSettingResponse> IOptionApi.GetPushNotificationSettingAsync(CancellationToken ct, IProgress<float> progress)
		{
			// There is no request argument, so the hook receives null as the request.
			OnRequest(nameof(OptionApi.GetPushNotificationSetting), null);
			GetPushNotificationSettingResponse response = null;
			bool lockTaken = false;
			try
			{
				await this._lock.WaitAsync(ct);
				lockTaken = true;
				// System.Null as the request type with a null body posts the call with no payload.
				return response = await this._client.Post<System.Null, GetPushNotificationSettingResponse>(nameof(OptionApi.GetPushNotificationSetting), "/Option/getPushNotificationSetting", null, false, ct, progress).ConfigureAwait(false);
			}
			finally
			{
				if (lockTaken) this._lock.Release();
				// Called after the lock is released, so this hook runs outside the locked section.
				OnResponse(nameof(OptionApi.GetPushNotificationSetting), response);
			}
		}

		public void Request_MasterApi_GetAllianceMissionMasters(Func<GetAllianceMissionMastersRequest, Task<GetAllianceMissionMastersResponse>> f)
		{
			// Indexer assignment replaces any handler already stored under this key; tReq and tRes
			// are ignored, and a non-null req of another type makes the cast throw
			// InvalidCastException when the handler runs.
			this.api_Get[nameof(IMasterApi.GetAllianceMissionMastersAsync)] = async (req, tReq, tRes) => await f((GetAllianceMissionMastersRequest)req);
		}

		public void Request_MasterApi_GetValiantTemplateGradeAbilityMasters(Func<GetValiantTemplateGradeAbilityMastersRequest, Task<GetValiantTemplateGradeAbilityMastersResponse>> f)
		{
			this.api_Get[nameof(IMasterApi.GetValiantTemplateGradeAbilityMastersAsync)] = async (req, tReq, tRes) => await f((GetValiantTemplateGradeAbilityMastersRequest)req);
		}

		public void Request_OptionApi_SetPushNotificationSetting(Func<SetPushNotificationSettingRequest, Task<System.Null>> f)
		{
			this.api_Get[nameof(IOptionApi.SetPushNotificationSettingAsync)] = async (req, tReq, tRes) => await f((SetPushNotificationSettingRequest)req);
		}

		public void Request_OptionApi_GetPushNotificationSetting(Func<System.Null, Task<GetPushNotificationSettingResponse>> f)
		{
			// The cast accepts a null req, since System.Null is used here as a reference type.
			this.api_Get[nameof(IOptionApi.GetPushNotificationSettingAsync)] = async (req, tReq, tRes) => await f((System.Null)req);
		}

		public void Request_OptionApi_SetDailyBarrierEnabled(Func<SetDailyBarrierEnabledRequest, Task<SetDailyBarrierEnabledResponse>> f)
		{
			// Registers under IOptionApi.SetDailyBarrierEnabledAsync, which has no client wrapper
			// among these calls.
			this.api_Get[nameof(IOptionApi.SetDailyBarrierEnabledAsync)] = async (req, tReq, tRes) => await f((SetDailyBarrierEnabledRequest)req);
		}
	}
}
