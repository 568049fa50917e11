/*
 * Six async methods fetch master data, each posting a typed request to a fixed "/Master/..." path
 * through the shared _client and returning the typed response. Every method calls OnRequest with
 * an operation name before posting and OnResponse with that same name afterwards. OnResponse sits
 * in a finally block, so it runs even when the post throws or is cancelled. In those cases it
 * receives null and the exception still reaches the caller. ConfigureAwait(false) lets the code
 * after the await, including OnResponse, run off the caller's synchronization context.
 */
using System;

using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels
{
    public partial class Api
    {
        public async Task<GetFieldBossMastersResponse> GetFieldBossMastersAsync(GetFieldBossMastersRequest arg, CancellationToken ct = default, IProgress<float> progress = null)
        {
            OnRequest("GetFieldBossMasters", arg);
            // Starting at null is what OnResponse receives if Post throws before an assignment.
            GetFieldBossMastersResponse res = null;

            try
            {
                // The first argument is the operation name and the second is the route; the
                // cancellation token and progress reporter are passed straight through.
                res = await _client.Post<GetFieldBossMastersRequest, GetFieldBossMastersResponse>("GetFieldBossMasters", "/Master/getFieldBossMasters", arg, false, ct, progress).ConfigureAwait(false);

                return res;
            }
            finally
            {
                // This runs after the return value is set on success, and during unwinding on
                // failure, so the hook sees either the real response or null.
                OnResponse("GetFieldBossMasters", res);
            }
        }
        /// <summary>
        /// Same hook-around-post sequence, with one operation name written in three places; editing
        /// one copy without the others makes the hooks and the post disagree.
        /// </summary>
        public async Task<GetFieldResourceMastersResponse> GetFieldResourceMastersAsync(GetFieldResourceMastersRequest arg, CancellationToken ct = default, IProgress<float> progress = null)
        {
            OnRequest("GetFieldResourceMasters", arg);
            GetFieldResourceMastersResponse res = null;

            try
            {
                res = await _client.Post<GetFieldResourceMastersRequest, GetFieldResourceMastersResponse>("GetFieldResourceMasters", "/Master/getFieldResourceMasters", arg, false, ct, progress).ConfigureAwait(false);

                return res;
            }
            finally
            {
                OnResponse("GetFieldResourceMasters", res);
            }
        }
        /// <summary>
        /// Follows the same sequence; any response, or null on failure, goes to OnResponse before
        /// the task completes.
        /// </summary>
        public async Task<GetLotteryRewardDisplayMastersResponse> GetLotteryRewardDisplayMastersAsync(GetLotteryRewardDisplayMastersRequest arg, CancellationToken ct = default, IProgress<float> progress = null)
        {
            OnRequest("GetLotteryRewardDisplayMasters", arg);
            GetLotteryRewardDisplayMastersResponse res = null;

            try
            {
                res = await _client.Post<GetLotteryRewardDisplayMastersRequest, GetLotteryRewardDisplayMastersResponse>("GetLotteryRewardDisplayMasters", "/Master/getLotteryRewardDisplayMasters", arg, false, ct, progress).ConfigureAwait(false);

                return res;
            }
            finally
            {
                OnResponse("GetLotteryRewardDisplayMasters", res);
            }
        }
        /// <summary>
        /// Same pattern for drama masters; the route casing matches the operation name with a
        /// lowercase first letter.
        /// </summary>
        public async Task<GetDramaMastersResponse> GetDramaMastersAsync(GetDramaMastersRequest arg, CancellationToken ct = default, IProgress<float> progress = null)
        {
            OnRequest("GetDramaMasters", arg);
            GetDramaMastersResponse res = null;

            try
            {
                res = await _client.Post<GetDramaMastersRequest, GetDramaMastersResponse>("GetDramaMasters", "/Master/getDramaMasters", arg, false, ct, progress).ConfigureAwait(false);

                return res;
            }
            finally
            {
                OnResponse("GetDramaMasters", res);
            }
        }
        /// <summary>
        /// Same pattern; a cancelled token surfaces as an exception from Post, after OnResponse
        /// gets null.
        /// </summary>
        public async Task<GetEffectiveTitleMastersResponse> GetEffectiveTitleMastersAsync(GetEffectiveTitleMastersRequest arg, CancellationToken ct = default, IProgress<float> progress = null)
        {
            OnRequest("GetEffectiveTitleMasters", arg);
            GetEffectiveTitleMastersResponse res = null;

            try
            {
                res = await _client.Post<GetEffectiveTitleMastersRequest, GetEffectiveTitleMastersResponse>("GetEffectiveTitleMasters", "/Master/getEffectiveTitleMasters", arg, false, ct, progress).ConfigureAwait(false);

                return res;
            }
            finally
            {
                OnResponse("GetEffectiveTitleMasters", res);
            }
        }
        /// <summary>
        /// Same pattern as the other five methods.
        /// </summary>
        public async Task<GetHintMastersResponse> GetHintMastersAsync(GetHintMastersRequest arg, CancellationToken ct = default, IProgress<float> progress = null)
        {
            OnRequest("GetHintMasters", arg);
            GetHintMastersResponse res = null;

            try
            {
                res = await _client.Post<GetHintMastersRequest, GetHintMastersResponse>("GetHintMasters", "/Master/getHintMasters", arg, false, ct, progress).ConfigureAwait(false);

                return res;
            }
            finally
            {
                // This is the final hook for the last method.
                OnResponse("GetHintMasters", res);
            }
        }
    }
}
