/*
 * Sends each call of the social account and soldier APIs as an HTTP-style POST through the shared
 * `_client`, one call at a time. Every method follows the same sequence: it reports the request to
 * `OnRequest`, waits on the shared `_lock`, and posts the argument to a fixed operation name and
 * path. It then releases the lock and reports the outcome to `OnResponse`. Because all methods use
 * the same `_lock`, a call waits until any other call that holds it has finished its `Post`.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels
{
    public partial class Api : IApi, ILoginApi, IPortableAccountApi, ISocialAccountApi, IAdminToolsApi, IStartupApi, ColosseumApi, IAllianceApi, IAnnouncementApi, IApiVip, IBlacklistApi, IBookmarkApi, IChatApi, ICityApi, ICollaborationApi, ITorvatraPaymentApi, IFieldApi, IHeroApi, IInvitationApi, IItemApi, IJobApi, ILoginBonusApi, IMasterApi, IOptionApi, IPaymentApi, IPointShopApi, IProfileApi, IQuestApi, IRankingApi, IRankingEventApi, IReportApi, IResearchApi, ISerialCodeApi, IShopApi, ISoldierApi, IUpdateApi, IWarEventApi, IWorldApi, IDisposable
    {
        public async Task<GetSocialAccountOtherAssociationResponse> getSocialAccountOtherAssociation(GetSocialAccountOtherAssociationRequest arg, CancellationToken ct = default(CancellationToken), System.IProgress<float> progress = null)
        {
            // Runs before the wait on the lock, so the request hook fires even when the wait is
            // later cancelled.
            OnRequest("GetSocialAccountOtherAssociation", arg);
            GetSocialAccountOtherAssociationResponse res_ = null;
            // Stays false if `WaitAsync` throws, for example on a cancelled token, so the finally
            // block then skips the release.
            bool locked_ = false;
            try
            {
                await _lock.WaitAsync(ct);
                locked_ = true;
                // The result stays null here if `Post` throws, and the exception propagates after
                // the finally block runs.
                res_ = await this._client.Post<GetSocialAccountOtherAssociationRequest, GetSocialAccountOtherAssociationResponse>("GetSocialAccountOtherAssociation", "/SocialAccountApi/getSocialAccountOtherAssociation", arg, true, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                // Releases only when this call acquired the lock, so the semaphore's count never goes
                // above one from this path.
                if (locked_)
                    _lock.Release();
                // Runs on success and on failure, so response hooks must accept a null response.
                OnResponse("GetSocialAccountOtherAssociation", res_);
            }
            return res_;
        }

        /// <summary>
        /// Same locked request sequence as above, sent to the `registerSocialAccount` path with the
        /// flag set to true.
        /// </summary>
        public async Task<RegisterSocialAccountResponse> registerSocialAccount(RegisterSocialAccountRequest arg, CancellationToken ct = default(CancellationToken), System.IProgress<float> progress = null)
        {
            OnRequest("RegisterSocialAccount", arg);
            RegisterSocialAccountResponse res_ = null;
            bool locked_ = false;
            try
            {
                await _lock.WaitAsync(ct);
                locked_ = true;
                res_ = await this._client.Post<RegisterSocialAccountRequest, RegisterSocialAccountResponse>("RegisterSocialAccount", "/SocialAccountApi/registerSocialAccount", arg, true, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (locked_)
                    _lock.Release();
                OnResponse("RegisterSocialAccount", res_);
            }
            return res_;
        }

        /// <summary>
        /// Same locked request sequence, sent to the `loginSocialAccount` path with the flag set to
        /// true.
        /// </summary>
        public async Task<LoginSocialAccountResponse> loginSocialAccount(LoginSocialAccountRequest arg, CancellationToken ct = default(CancellationToken), System.IProgress<float> progress = null)
        {
            OnRequest("LoginSocialAccount", arg);
            LoginSocialAccountResponse res_ = null;
            bool locked_ = false;
            try
            {
                await _lock.WaitAsync(ct);
                locked_ = true;
                res_ = await this._client.Post<LoginSocialAccountRequest, LoginSocialAccountResponse>("LoginSocialAccount", "/SocialAccountApi/loginSocialAccount", arg, true, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (locked_)
                    _lock.Release();
                OnResponse("LoginSocialAccount", res_);
            }
            return res_;
        }

        /// <summary>
        /// Shares the same lock as the social account calls, so a soldier creation waits behind any
        /// social account request that is in flight.
        /// </summary>
        public async Task<CreateSoldierResponse> createSoldier(CreateSoldierRequest arg, CancellationToken ct = default(CancellationToken), System.IProgress<float> progress = null)
        {
            OnRequest("CreateSoldier", arg);
            CreateSoldierResponse res_ = null;
            bool locked_ = false;
            try
            {
                await _lock.WaitAsync(ct);
                locked_ = true;
                // Passes false for the fourth argument of `Post`, where the three social account
                // calls pass true.
                res_ = await this._client.Post<CreateSoldierRequest, CreateSoldierResponse>("CreateSoldier", "/Soldier/createSoldier", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (locked_)
                    _lock.Release();
                // As in the other methods, `res_` is still null here when the wait or the post
                // failed.
                OnResponse("CreateSoldier", res_);
            }
            return res_;
        }
    }
}
