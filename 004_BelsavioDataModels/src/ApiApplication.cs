/*
 * Each method wraps one server endpoint in the same sequence: report the request through
 * OnRequest, wait on the shared _lock, post the argument through _client under the method's name
 * to a fixed path, then release the lock and report the result through OnResponse. The
 * cancellation token and progress reporter pass straight through to both the wait and the post.
 * The lock is released before OnResponse runs. The result is whatever Post returns, unchanged.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Belsavio;

namespace Belsavio.DataModels
{
    public partial class Api : IApi, ILoginApi, IPortableAccountApi, ISocialAccountApi, IAdminToolsApi, IStartupApi, ColosseumApi, IAllianceApi, IAnnouncementApi, IApiVip, IBlacklistApi, IBookmarkApi, IChatApi, ICityApi, ICollaborationApi, ITorvatraPaymentApi, IFieldApi, IHeroApi, IInvitationApi, IItemApi, IJobApi, ILoginBonusApi, IMasterApi, IOptionApi, IPaymentApi, IPointShopApi, IProfileApi, IQuestApi, IRankingApi, IRankingEventApi, IReportApi, IResearchApi, ISerialCodeApi, IShopApi, ISoldierApi, IUpdateApi, IWarEventApi, IWorldApi, IDisposable
    {
        // Api methods
        public async Task<GetFieldBossAttackRankingsResponse> GetFieldBossAttackRankings(GetFieldBossAttackRankingsRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // OnRequest runs before the lock wait, so it fires even for calls that are later
            // cancelled while waiting.
            OnRequest("GetFieldBossAttackRankings", arg);
            GetFieldBossAttackRankingsResponse response = null;
            // Set only after WaitAsync returns, so it stays false if the wait is cancelled or
            // throws.
            bool entered = false;
            try
            {
                await _lock.WaitAsync(ct);
                entered = true;
                // ConfigureAwait(false) means the finally block, including OnResponse, may resume
                // on a thread-pool thread rather than the caller's context.
                response = await _client.Post<GetFieldBossAttackRankingsRequest, GetFieldBossAttackRankingsResponse>("GetFieldBossAttackRankings", "/Field/getFieldBossAttackRankings", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                // Release only when this call entered the lock, so a call whose wait was cancelled or threw
                // before entering does not release another caller's hold.
                if (entered) _lock.Release();
                // This also runs when the wait or the post threw; response is then still null, and
                // the exception propagates after OnResponse returns.
                OnResponse("GetFieldBossAttackRankings", response);
            }
            return response;
        }

        /// <summary>
        /// Follows the same sequence as GetFieldBossAttackRankings, with System.Null as the
        /// response type.
        /// </summary>
        public async Task<System.Null> RequestFieldBossHelp(RequestFieldBossHelpRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            OnRequest("RequestFieldBossHelp", arg);
            System.Null response = null;
            bool entered = false;
            try
            {
                await _lock.WaitAsync(ct);
                entered = true;
                // The same false flag is passed here as in every method in this file.
                response = await _client.Post<RequestFieldBossHelpRequest, System.Null>("RequestFieldBossHelp", "/Field/requestFieldBossHelp", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (entered) _lock.Release();
                OnResponse("RequestFieldBossHelp", response);
            }
            return response;
        }

        public async Task<GetFieldServerUrlResponse> GetFieldServerUrl(GetFieldServerUrlRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            OnRequest("GetFieldServerUrl", arg);
            GetFieldServerUrlResponse response = null;
            bool entered = false;
            try
            {
                await _lock.WaitAsync(ct);
                entered = true;
                // Posts to a Field path, like the two methods above.
                response = await _client.Post<GetFieldServerUrlRequest, GetFieldServerUrlResponse>("GetFieldServerUrl", "/Field/getFieldServerUrl", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (entered) _lock.Release();
                OnResponse("GetFieldServerUrl", response);
            }
            return response;
        }

        public async Task<UpgradeSkillResponse> UpgradeSkill(UpgradeSkillRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            OnRequest("UpgradeSkill", arg);
            UpgradeSkillResponse response = null;
            bool entered = false;
            try
            {
                await _lock.WaitAsync(ct);
                entered = true;
                // Posts to a Hero path instead of a Field path, but takes the same lock as the
                // Field calls.
                response = await _client.Post<UpgradeSkillRequest, UpgradeSkillResponse>("UpgradeSkill", "/Hero/upgradeSkill", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (entered) _lock.Release();
                OnResponse("UpgradeSkill", response);
            }
            // Any exception from Post propagates before this line is reached.
            return response;
        }
    }
}
