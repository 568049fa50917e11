/*
 * Wraps server calls for mail, battle reports, mail translation and research upgrades as typed
 * async methods, plus untyped interface members that forward to them. Each public method hands its
 * request to a private method with priority set to false. That private method reports the request
 * through OnRequest and waits on the shared _lock. It then posts to a fixed path through _client,
 * releases the lock, and reports the result through OnResponse. The untyped members cast the
 * request object and await the typed method with no cancellation token and no progress reporter.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels
{
    public partial class Api : IApi, ILoginApi, IPortableAccountApi, ISocialAccountApi, IAdminToolsApi, IStartupApi, ColosseumApi, IAllianceApi, IAnnouncementApi, IApiVip, IBlacklistApi, IBookmarkApi, IChatApi, ICityApi, ICollaborationApi, ITorvatraPaymentApi, IFieldApi, IHeroApi, IInvitationApi, IItemApi, IJobApi, ILoginBonusApi, IMasterApi, IOptionApi, IPaymentApi, IPointShopApi, IProfileApi, IQuestApi, IRankingApi, IRankingEventApi, IReportApi, IResearchApi, ISerialCodeApi, IShopApi, ISoldierApi, IUpdateApi, IWarEventApi, IWorldApi, IDisposable
    {
        /// <summary>
        /// The defaults give a call that cannot be cancelled and reports no progress.
        /// </summary>
        public Task<Null> SendMail(SendMailRequest arg, CancellationToken ct = default, IProgress<float> progress = null)
        {
            return SendMail_Internal(false, arg, ct, progress);
        }

        async Task<Null> SendMail_Internal(bool priority, SendMailRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            // This runs before the lock wait, so the request is reported even when the wait is
            // later cancelled.
            OnRequest("SendMail", arg);
            // This stays null if the post throws, so OnResponse in the finally block then receives
            // null.
            Null __res_obj = null;
            // If ct is cancelled here, WaitAsync throws before the try block is entered. Release
            // and OnResponse are then both skipped, so the lock count stays balanced.
            await _lock.WaitAsync(ct);
            try
            {
                // Because of ConfigureAwait(false), the finally block and the return may run on a
                // thread other than the caller's context.
                __res_obj = await _client.Post<SendMailRequest, Null>("SendMail", "/Report/sendMail", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                // The lock is released before OnResponse, so a response handler never runs while
                // holding it.
                _lock.Release();
                // This runs on both success and failure. When the post threw, it receives null and
                // the exception still propagates to the caller.
                OnResponse("SendMail", __res_obj);
            }

            return __res_obj;
        }

        /// <summary>
        /// A req of any other type makes the cast throw InvalidCastException. A null req casts to
        /// null and is posted as is.
        /// </summary>
        async Task<object> IReportApi.SendMail(object req, Type tReq, Type tRes)
        {
            // The response comes back as object, so callers must cast it back to the response type
            // themselves.
            return await SendMail((SendMailRequest)req);
        }

        public Task<GetBattleReportDetailResponse> GetBattleReportDetail(GetBattleReportDetailRequest arg, CancellationToken ct = default, IProgress<float> progress = null)
        {
            return GetBattleReportDetail_Internal(false, arg, ct, progress);
        }

        async Task<GetBattleReportDetailResponse> GetBattleReportDetail_Internal(bool priority, GetBattleReportDetailRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            OnRequest("GetBattleReportDetail", arg);
            GetBattleReportDetailResponse __res_obj = null;
            await _lock.WaitAsync(ct);
            try
            {
                // The detail request uses the same lock and reporting order as SendMail, differing
                // only in name, path and response type.
                __res_obj = await _client.Post<GetBattleReportDetailRequest, GetBattleReportDetailResponse>("GetBattleReportDetail", "/Report/getBattleReportDetail", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                _lock.Release();
                OnResponse("GetBattleReportDetail", __res_obj);
            }

            return __res_obj;
        }

        async Task<object> IReportApi.GetBattleReportDetail(object req, Type tReq, Type tRes)
        {
            // This awaits the typed call, so a failed post surfaces here as the same exception.
            return await GetBattleReportDetail((GetBattleReportDetailRequest)req);
        }

        public Task<GetBattleReportStandbySoldierDetailResponse> GetBattleReportStandbySoldierDetail(GetBattleReportStandbySoldierDetailRequest arg, CancellationToken ct = default, IProgress<float> progress = null)
        {
            return GetBattleReportStandbySoldierDetail_Internal(false, arg, ct, progress);
        }

        async Task<GetBattleReportStandbySoldierDetailResponse> GetBattleReportStandbySoldierDetail_Internal(bool priority, GetBattleReportStandbySoldierDetailRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            OnRequest("GetBattleReportStandbySoldierDetail", arg);
            GetBattleReportStandbySoldierDetailResponse __res_obj = null;
            await _lock.WaitAsync(ct);
            try
            {
                // This shares _lock with the other posts in the class, so a slow standby-soldier
                // request delays any call waiting on that lock.
                __res_obj = await _client.Post<GetBattleReportStandbySoldierDetailRequest, GetBattleReportStandbySoldierDetailResponse>("GetBattleReportStandbySoldierDetail", "/Report/getBattleReportStandbySoldierDetail", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                _lock.Release();
                OnResponse("GetBattleReportStandbySoldierDetail", __res_obj);
            }

            return __res_obj;
        }

        async Task<object> IReportApi.GetBattleReportStandbySoldierDetail(object req, Type tReq, Type tRes)
        {
            // Calls made through this interface member can't be cancelled, because no token is
            // passed on.
            return await GetBattleReportStandbySoldierDetail((GetBattleReportStandbySoldierDetailRequest)req);
        }

        public Task<TranslateMailResponse> TranslateMail(TranslateMailRequest arg, CancellationToken ct = default, IProgress<float> progress = null)
        {
            return TranslateMail_Internal(false, arg, ct, progress);
        }

        async Task<TranslateMailResponse> TranslateMail_Internal(bool priority, TranslateMailRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            OnRequest("TranslateMail", arg);
            TranslateMailResponse __res_obj = null;
            await _lock.WaitAsync(ct);
            try
            {
                // Only the name and the path separate this from the other report calls. Any new
                // endpoint added here needs the same OnRequest, lock and OnResponse sequence.
                __res_obj = await _client.Post<TranslateMailRequest, TranslateMailResponse>("TranslateMail", "/Report/translateMail", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                _lock.Release();
                OnResponse("TranslateMail", __res_obj);
            }

            return __res_obj;
        }

        async Task<object> IReportApi.TranslateMail(object req, Type tReq, Type tRes)
        {
            // The cast and the boxing follow the same rules as the other IReportApi members.
            return await TranslateMail((TranslateMailRequest)req);
        }

        public Task<UpgradeResearchResponse> UpgradeResearch(UpgradeResearchRequest arg, CancellationToken ct = default, IProgress<float> progress = null)
        {
            return UpgradeResearch_Internal(false, arg, ct, progress);
        }

        async Task<UpgradeResearchResponse> UpgradeResearch_Internal(bool priority, UpgradeResearchRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            OnRequest("UpgradeResearch", arg);
            UpgradeResearchResponse __res_obj = null;
            await _lock.WaitAsync(ct);
            try
            {
                // This research call posts under the Research path rather than Report, but it goes
                // through the same _client and _lock.
                __res_obj = await _client.Post<UpgradeResearchRequest, UpgradeResearchResponse>("UpgradeResearch", "/Research/upgradeResearch", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                _lock.Release();
                OnResponse("UpgradeResearch", __res_obj);
            }

            return __res_obj;
        }

        async Task<object> IResearchApi.UpgradeResearch(object req, Type tReq, Type tRes)
        {
            // This belongs to IResearchApi, not IReportApi, so untyped callers reach it through
            // that interface.
            return await UpgradeResearch((UpgradeResearchRequest)req);
        }
    }
}
