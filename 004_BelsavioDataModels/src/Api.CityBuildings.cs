/*
 * Sends city building requests (create, upgrade, delete, move) and a city-walker read to the
 * server, one "/City/..." POST per method through the shared _client. Each method runs the same
 * sequence: it calls OnRequest with the argument, waits on the shared _lock so these calls run one
 * at a time, posts, releases the lock and reports to OnResponse. OnResponse is reached whether the
 * post succeeds, fails or is cancelled. In the failure and cancellation cases it receives null
 * while the exception still propagates to the caller.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels
{
    public partial class Api : IApi, ILoginApi, IPortableAccountApi, ISocialAccountApi, IAdminToolsApi, IStartupApi, ColosseumApi, IAllianceApi, IAnnouncementApi, Belsavio.DataModels.IApiVip, IBlacklistApi, IBookmarkApi, IChatApi, ICityApi, ICollaborationApi, ITorvatraPaymentApi, IFieldApi, IHeroApi, IInvitationApi, IItemApi, IJobApi, ILoginBonusApi, IMasterApi, IOptionApi, IPaymentApi, IPointShopApi, IProfileApi, IQuestApi, IRankingApi, IRankingEventApi, IReportApi, IResearchApi, ISerialCodeApi, IShopApi, ISoldierApi, IUpdateApi, IWarEventApi, IWorldApi, IDisposable
    {
        /// <summary>
        /// This is an explicit interface implementation, so it can be called only through an
        /// ICityApi reference. The token ct cancels both the wait for the lock and the post, and
        /// progress is passed on to _client.
        /// </summary>
        async Task<CreateBuildingResponse> ICityApi.CreateBuilding(CreateBuildingRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            // This fires before any waiting, so it is raised even when the call is later cancelled
            // while queued behind another request.
            OnRequest("CreateBuilding", arg);
            CreateBuildingResponse result = null;
            // This tracks whether WaitAsync completed, since a cancelled wait throws before this
            // flag becomes true.
            bool locked = false;
            try
            {
                await _lock.WaitAsync(ct);
                locked = true;

                // The first string is a name passed to the client and the second is the relative
                // endpoint path. After this await the code may resume without the caller's
                // synchronization context, so the finally block and OnResponse may run on a
                // thread-pool thread.
                result = await _client.Post<CreateBuildingRequest, CreateBuildingResponse>("CreateBuilding", "/City/createBuilding", arg, false, ct, progress)
                    .ConfigureAwait(false);
            }
            finally
            {
                // The lock is released here only when this call took it, because a cancelled wait
                // never takes it.
                if (locked) _lock.Release();

                // This runs after the lock is released, so a slow handler here does not hold up
                // the next queued request, though it still delays this call's return.
                OnResponse("CreateBuilding", result);
            }

            return result;
        }

        /// <summary>
        /// This uses the same locked sequence as CreateBuilding but posts to
        /// "/City/upgradeBuilding".
        /// </summary>
        async Task<UpgradeBuildingResponse> ICityApi.UpgradeBuilding(UpgradeBuildingRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            OnRequest("UpgradeBuilding", arg);
            UpgradeBuildingResponse result = null;
            bool locked = false;
            try
            {
                await _lock.WaitAsync(ct);
                locked = true;

                result = await _client.Post<UpgradeBuildingRequest, UpgradeBuildingResponse>("UpgradeBuilding", "/City/upgradeBuilding", arg, false, ct, progress)
                    .ConfigureAwait(false);
            }
            finally
            {
                if (locked) _lock.Release();

                OnResponse("UpgradeBuilding", result);
            }

            return result;
        }

        /// <summary>
        /// This uses the same locked sequence but posts to "/City/deleteBuilding".
        /// </summary>
        async Task<DeleteBuildingResponse> ICityApi.DeleteBuilding(DeleteBuildingRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            OnRequest("DeleteBuilding", arg);
            DeleteBuildingResponse result = null;
            bool locked = false;
            try
            {
                await _lock.WaitAsync(ct);
                locked = true;

                result = await _client.Post<DeleteBuildingRequest, DeleteBuildingResponse>("DeleteBuilding", "/City/deleteBuilding", arg, false, ct, progress)
                    .ConfigureAwait(false);
            }
            finally
            {
                if (locked) _lock.Release();

                OnResponse("DeleteBuilding", result);
            }

            return result;
        }

        /// <summary>
        /// This uses the same locked sequence but posts to "/City/moveBuilding".
        /// </summary>
        async Task<MoveBuildingResponse> ICityApi.MoveBuilding(MoveBuildingRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            OnRequest("MoveBuilding", arg);
            MoveBuildingResponse result = null;
            bool locked = false;
            try
            {
                await _lock.WaitAsync(ct);
                locked = true;

                result = await _client.Post<MoveBuildingRequest, MoveBuildingResponse>("MoveBuilding", "/City/moveBuilding", arg, false, ct, progress)
                    .ConfigureAwait(false);
            }
            finally
            {
                if (locked) _lock.Release();

                OnResponse("MoveBuilding", result);
            }

            return result;
        }

        /// <summary>
        /// This is a read, yet it is still serialized behind _lock like the building changes and
        /// posts to "/City/readCityWalker".
        /// </summary>
        async Task<ReadCityWalkerResponse> ICityApi.ReadCityWalker(ReadCityWalkerRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            OnRequest("ReadCityWalker", arg);
            ReadCityWalkerResponse result = null;
            bool locked = false;
            try
            {
                await _lock.WaitAsync(ct);
                locked = true;

                result = await _client.Post<ReadCityWalkerRequest, ReadCityWalkerResponse>("ReadCityWalker", "/City/readCityWalker", arg, false, ct, progress)
                    .ConfigureAwait(false);
            }
            finally
            {
                if (locked) _lock.Release();

                OnResponse("ReadCityWalker", result);
            }

            // This line is reached only when the post completed without throwing, and it returns
            // whatever _client produced.
            return result;
        }
    }
}
