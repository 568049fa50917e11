/*
 * Sends five startup and login calls to server paths under /Startup. Each method follows the same
 * pattern: it reports the request to OnRequest, posts through _client.Post, then reports the
 * result to OnResponse in a finally block. The operation name passed to both hooks matches the
 * first argument of Post. Calls with no request data post a null System.Null body.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels
{
	public partial class Api : IApi, ILoginApi, IPortableAccountApi, ISocialAccountApi, IAdminToolsApi, IStartupApi, ColosseumApi, IAllianceApi, IAnnouncementApi, IApiVip, IBlacklistApi, IBookmarkApi, IChatApi, ICityApi, ICollaborationApi, ITorvatraPaymentApi, IFieldApi, IHeroApi, IInvitationApi, IItemApi, IJobApi, ILoginBonusApi, IMasterApi, IOptionApi, IPaymentApi, IPointShopApi, IProfileApi, IQuestApi, IRankingApi, IRankingEventApi, IReportApi, IResearchApi, ISerialCodeApi, IShopApi, ISoldierApi, IUpdateApi, IWarEventApi, IWorldApi, System.IDisposable
	{
		//! GetGameSetting
		async Task<GetGameSettingResponse> ILoginApi.GetGameSetting(GetGameSettingRequest arg, CancellationToken ct, IProgress<float> progress)
		{
			this.OnRequest("GetGameSetting", arg);
			// Starting at null means that if Post throws or is cancelled, the finally block
			// reports null to OnResponse.
			GetGameSettingResponse ret = null;
			try
			{
				// ConfigureAwait(false) lets the finally block and the return run off the caller's
				// synchronization context.
				ret = await this._client.Post<GetGameSettingRequest, GetGameSettingResponse>("GetGameSetting", "/Startup/getGameSetting", arg, false, ct, progress).ConfigureAwait(false);
			}
			finally
			{
				// This runs whether Post succeeds, throws or is cancelled, so every OnRequest gets
				// a matching OnResponse, and any exception still reaches the caller.
				this.OnResponse("GetGameSetting", ret);
			}
			return ret;
		}

		//! Login
		async Task<LoginResponse> ILoginApi.Login(LoginRequest arg, CancellationToken ct, IProgress<float> progress)
		{
			this.OnRequest("Login", arg);
			LoginResponse ret = null;
			try
			{
				// Login is the only one of the five calls that passes true as the fourth Post
				// argument; the others pass false.
				ret = await this._client.Post<LoginRequest, LoginResponse>("Login", "/Startup/login", arg, true, ct, progress).ConfigureAwait(false);
			}
			finally
			{
				this.OnResponse("Login", ret);
			}
			return ret;
		}

		//! GetLoginData
		async Task<GetLoginDataResponse> ILoginApi.GetLoginData(CancellationToken ct, IProgress<float> progress)
		{
			// GetLoginData takes no request argument, so the hook gets null.
			this.OnRequest("GetLoginData", null);
			GetLoginDataResponse ret = null;
			try
			{
				ret = await this._client.Post<System.Null, GetLoginDataResponse>("GetLoginData", "/Startup/getLoginData", (System.Null)null, false, ct, progress).ConfigureAwait(false);
			}
			finally
			{
				this.OnResponse("GetLoginData", ret);
			}
			return ret;
		}

		//! GetUserPolicy
		async Task<GetUserPolicyResponse> ILoginApi.GetUserPolicy(GetUserPolicyRequest arg, CancellationToken ct, IProgress<float> progress)
		{
			this.OnRequest("GetUserPolicy", arg);
			GetUserPolicyResponse ret = null;
			try
			{
				ret = await this._client.Post<GetUserPolicyRequest, GetUserPolicyResponse>("GetUserPolicy", "/Startup/getUserPolicy", arg, false, ct, progress).ConfigureAwait(false);
			}
			finally
			{
				this.OnResponse("GetUserPolicy", ret);
			}
			return ret;
		}

		//! AcceptUserPolicy
		async Task<System.Null> ILoginApi.AcceptUserPolicy(CancellationToken ct, IProgress<float> progress)
		{
			this.OnRequest("AcceptUserPolicy", null);
			System.Null ret = null;
			try
			{
				ret = await this._client.Post<System.Null, System.Null>("AcceptUserPolicy", "/Startup/acceptUserPolicy", (System.Null)null, false, ct, progress).ConfigureAwait(false);
			}
			finally
			{
				this.OnResponse("AcceptUserPolicy", ret);
			}
			return ret;
		}

	}
}
