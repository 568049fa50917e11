/*
 * Wraps five server endpoints, four under /Option and one under /Payment, as async calls on the
 * partial Api class. Each method follows the same sequence. It reports the request through
 * OnRequest and waits on the shared _lock, so calls through one Api instance run one at a time. It
 * then posts the argument to a fixed path through _client. In a finally block it releases the lock
 * and reports the result through OnResponse, using the same name as the method.
 */
using System;

namespace Belsavio.DataModels {
    public partial class Api : IApi, ILoginApi, IPortableAccountApi, ISocialAccountApi, IAdminToolsApi, IStartupApi, ColosseumApi, IAllianceApi, IAnnouncementApi, IApiVip, IBlacklistApi, IBookmarkApi, IChatApi, ICityApi, ICollaborationApi, ITorvatraPaymentApi, IFieldApi, IHeroApi, IInvitationApi, IItemApi, IJobApi, ILoginBonusApi, IMasterApi, IOptionApi, IPaymentApi, IPointShopApi, IProfileApi, IQuestApi, IRankingApi, IRankingEventApi, IReportApi, IResearchApi, ISerialCodeApi, IShopApi, ISoldierApi, IUpdateApi, IWarEventApi, IWorldApi, System.IDisposable  {
        /// <summary>
        /// Posts the request to /Option/setDailyBarrierEnabled and returns the response; any
        /// exception from the wait or the post reaches the caller after the finally block runs.
        /// </summary>
        public async System.Threading.Tasks.Task<SetDailyBarrierEnabledResponse> SetDailyBarrierEnabled(Belsavio.DataModels.SetDailyBarrierEnabledRequest arg, System.Threading.CancellationToken ct, System.IProgress<float> progress) {
            OnRequest("SetDailyBarrierEnabled", arg);
            SetDailyBarrierEnabledResponse ret = null;
            // Records whether WaitAsync completed, so a cancelled or failed wait does not release
            // a slot this call never took.
            bool locked = false;
            try {
                await _lock.WaitAsync(ct);
                locked = true;
                // ConfigureAwait(false) lets the rest of the method, including the finally block,
                // continue off the caller's synchronization context.
                ret = await _client.Post<SetDailyBarrierEnabledRequest, SetDailyBarrierEnabledResponse>("SetDailyBarrierEnabled", "/Option/setDailyBarrierEnabled", arg , false, ct, progress).ConfigureAwait(false);
            }
            finally {
                // Release runs only when this call holds the lock and the count is zero, so the
                // count is never raised above zero. OnResponse then fires even when Post threw, in
                // which case ret is still null.
                if (locked && _lock.CurrentCount == 0) _lock.Release();
                OnResponse("SetDailyBarrierEnabled", ret);
            }
            return ret;
        }
        public async System.Threading.Tasks.Task<UpdateDailyBarrierStartTimeResponse> UpdateDailyBarrierStartTime(Belsavio.DataModels.UpdateDailyBarrierStartTimeRequest arg, System.Threading.CancellationToken ct, System.IProgress<float> progress) {
            OnRequest("UpdateDailyBarrierStartTime", arg);
            UpdateDailyBarrierStartTimeResponse ret = null;
            bool locked = false;
            try {
                // Cancelling ct while waiting here throws before any request is sent, leaving
                // locked false; OnResponse still reports a null result.
                await _lock.WaitAsync(ct);
                locked = true;
                ret = await _client.Post<UpdateDailyBarrierStartTimeRequest, UpdateDailyBarrierStartTimeResponse>("UpdateDailyBarrierStartTime", "/Option/updateDailyBarrierStartTime", arg , false, ct, progress).ConfigureAwait(false);
            }
            finally {
                if (locked && _lock.CurrentCount == 0) _lock.Release();
                OnResponse("UpdateDailyBarrierStartTime", ret);
            }
            return ret;
        }
        public async System.Threading.Tasks.Task<Null> SetPlayerConfig(Belsavio.DataModels.SetPlayerConfigRequest arg, System.Threading.CancellationToken ct, System.IProgress<float> progress) {
            OnRequest("SetPlayerConfig", arg);
            Null ret = null;
            bool locked = false;
            try {
                await _lock.WaitAsync(ct);
                locked = true;
                ret = await _client.Post<SetPlayerConfigRequest, Null>("SetPlayerConfig", "/Option/setPlayerConfig", arg , false, ct, progress).ConfigureAwait(false);
            }
            finally {
                if (locked && _lock.CurrentCount == 0) _lock.Release();
                OnResponse("SetPlayerConfig", ret);
            }
            return ret;
        }
        public async System.Threading.Tasks.Task<GetPlayerConfigResponse> GetPlayerConfig(System.Threading.CancellationToken ct, System.IProgress<float> progress) {
            // With no request argument, OnRequest receives null and Post is given default(Null) as
            // its payload.
            OnRequest("GetPlayerConfig", null);
            GetPlayerConfigResponse ret = null;
            bool locked = false;
            try {
                await _lock.WaitAsync(ct);
                locked = true;
                ret = await _client.Post<Null, GetPlayerConfigResponse>("GetPlayerConfig", "/Option/getPlayerConfig", default(Null) , false, ct, progress).ConfigureAwait(false);
            }
            finally {
                if (locked && _lock.CurrentCount == 0) _lock.Release();
                OnResponse("GetPlayerConfig", ret);
            }
            return ret;
        }
        public async System.Threading.Tasks.Task<BuySkuItemResponse> BuySkuItem(Belsavio.DataModels.BuySkuItemRequest arg, System.Threading.CancellationToken ct, System.IProgress<float> progress) {
            OnRequest("BuySkuItem", arg);
            BuySkuItemResponse ret = null;
            bool locked = false;
            try {
                await _lock.WaitAsync(ct);
                locked = true;
                // Unlike the other calls this posts to the /Payment route, but it shares the same
                // _lock, so a purchase waits behind any option call in progress.
                ret = await _client.Post<BuySkuItemRequest, BuySkuItemResponse>("BuySkuItem", "/Payment/buySkuItem", arg , false, ct, progress).ConfigureAwait(false);
            }
            finally {
                if (locked && _lock.CurrentCount == 0) _lock.Release();
                OnResponse("BuySkuItem", ret);
            }
            return ret;
        }
    }
}
