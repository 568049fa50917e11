/*
 * Adds two endpoint calls to the Api client, each posting an empty body to a fixed path and
 * returning the typed response. Both follow the same sequence: raise OnRequest, await the shared
 * _lock, send the post through _client, and then, in finally, release the lock and raise
 * OnResponse. The finally block runs even when the wait or the post throws.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public partial class Api : IDisposable,
        IApi, ILoginApi, IPortableAccountApi, ISocialAccountApi, IAdminToolsApi,
        IStartupApi, ColosseumApi, IAllianceApi, IAnnouncementApi, IApiVip, IBlacklistApi, IBookmarkApi, IChatApi, ICityApi, ICollaborationApi, ITorvatraPaymentApi, IFieldApi, IHeroApi, IInvitationApi, IItemApi, IJobApi, ILoginBonusApi, IMasterApi, IOptionApi, IPaymentApi, IPointShopApi, IProfileApi, IQuestApi, IRankingApi, IRankingEventApi, IReportApi, IResearchApi, ISerialCodeApi, IShopApi, ISoldierApi, IUpdateApi, IWarEventApi, IWorldApi
    {
        public async Task<UpdateWarEventResponse> UpdateWarEvent(CancellationToken ct, IProgress<float> progress = null)
        {
            OnRequest("UpdateWarEvent", null);
            UpdateWarEventResponse response = null;
            // This flag is set only after WaitAsync returns, so a cancelled wait never releases a
            // lock this call did not take.
            bool acquired = false;
            try
            {
                await _lock.WaitAsync(ct);
                acquired = true;
                response = await _client.Post<Null, UpdateWarEventResponse>("UpdateWarEvent", "/WarEvent/updateWarEvent", null, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (acquired && _lock.CurrentCount == 0) _lock.Release();
                // This also runs after failures, so handlers may receive a null response.
                OnResponse("UpdateWarEvent", response);
            }
            return response;
        }

        public async Task<GetWorldsResponse> GetWorlds(CancellationToken ct, IProgress<float> progress = null)
        {
            OnRequest("GetWorlds", null);
            GetWorldsResponse response = null;
            bool acquired = false;
            try
            {
                await _lock.WaitAsync(ct);
                acquired = true;
                response = await _client.Post<Null, GetWorldsResponse>("GetWorlds", "/World/getWorlds", null, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                // The release depends both on this call having acquired the lock and on
                // CurrentCount still being 0.
                if (acquired && _lock.CurrentCount == 0) _lock.Release();
                OnResponse("GetWorlds", response);
            }
            return response;
        }
    }
}
