/*
 * Wraps the colosseum teleport and return endpoints and the admin force-login endpoints as async
 * calls. Each call posts its argument to a fixed path through _client and brackets the post with
 * OnRequest and OnResponse. The three colosseum calls first wait on the shared _lock, so each
 * queues behind any other holder of that semaphore. The two admin calls post without taking it.
 * The Create...Filter helpers turn a typed handler into an untyped delegate that casts the request
 * object and ignores both Type arguments.
 */
#pragma warning disable 618
#pragma warning disable 612

using System;
using System.Threading;
using System.Threading.Tasks;
using UniRx;


namespace Belsavio.DataModels
{
	public partial class Api : IApi, ILoginApi, IPortableAccountApi, ISocialAccountApi, IAdminToolsApi, IStartupApi, ColosseumApi, IAllianceApi, IAnnouncementApi, IApiVip, IBlacklistApi, IBookmarkApi, IChatApi, ICityApi, ICollaborationApi, ITorvatraPaymentApi, IFieldApi, IHeroApi, IInvitationApi, IItemApi, IJobApi, ILoginBonusApi, IMasterApi, IOptionApi, IPaymentApi, IPointShopApi, IProfileApi, IQuestApi, IRankingApi, IRankingEventApi, IReportApi, IResearchApi, ISerialCodeApi, IShopApi, ISoldierApi, IUpdateApi, IWarEventApi, IWorldApi, IDisposable
	{
    public async Task<SynchronizeColosseumTeleportResponse> SynchronizeColosseumTeleport(SynchronizeColosseumTeleportRequest arg, CancellationToken ct, IProgress<float> progress = null)
    {
        // result stays null if the wait or the post throws, so in that case OnResponse reports
        // null.
        SynchronizeColosseumTeleportResponse result = null;
        bool lockTaken = false;
        OnRequest("SynchronizeColosseumTeleport", arg);
        try
        {
            await _lock.WaitAsync(ct);
            lockTaken = true;
            // forcedSynchronize is true here, as it is for CancelColosseumTeleport and ForceLogin,
            // while ReturnFromColosseum and GetForceLoginUser pass false. Because of
            // ConfigureAwait(false), the finally block may run off the caller's captured context.
            result = await _client.Post<SynchronizeColosseumTeleportRequest, SynchronizeColosseumTeleportResponse>("SynchronizeColosseumTeleport", "/Colosseum/synchronizeColosseumTeleport", arg, forcedSynchronize: true, ct: ct, progress: progress).ConfigureAwait(continueOnCapturedContext: false);
        }
        finally
        {
            // WaitAsync can throw before the lock is taken, for example when ct is cancelled, so
            // this only releases when this call actually took the lock.
            if (lockTaken) _lock.Release();
            // This runs after the release and on every path, including exceptions, which still
            // propagate to the caller once the finally block ends.
            OnResponse("SynchronizeColosseumTeleport", result);
        }
        return result;
    }
    public async Task<CancelColosseumTeleportResponse> CancelColosseumTeleport(CancelColosseumTeleportRequest arg, CancellationToken ct, IProgress<float> progress = null)
    {
        CancelColosseumTeleportResponse result = null;
        bool lockTaken = false;
        OnRequest("CancelColosseumTeleport", arg);
        try
        {
            await _lock.WaitAsync(ct);
            lockTaken = true;
            result = await _client.Post<CancelColosseumTeleportRequest, CancelColosseumTeleportResponse>("CancelColosseumTeleport", "/Colosseum/cancelColosseumTeleport", arg, forcedSynchronize: true, ct: ct, progress: progress).ConfigureAwait(continueOnCapturedContext: false);
        }
        finally
        {
            // The lock is released before OnResponse runs, so a slow response handler does not
            // hold up the next queued colosseum call.
            if (lockTaken) _lock.Release();
            OnResponse("CancelColosseumTeleport", result);
        }
        return result;
    }
    internal static Func<object, Type, Type, Task<object>> CreateCancelColosseumTeleportFilter(Func<CancelColosseumTeleportRequest, Task<CancelColosseumTeleportResponse>> f)
    {
        // The cast throws InvalidCastException when req is some other type, while a null req is
        // passed on as null.
        return async (req, tReq, tRes) => await f((CancelColosseumTeleportRequest) req);
    }
    public async Task<ReturnFromColosseumResponse> ReturnFromColosseum(CancellationToken ct, IProgress<float> progress = null)
    {
        ReturnFromColosseumResponse result = null;
        bool lockTaken = false;
        // This endpoint has no request body, so OnRequest gets null and the post sends null typed
        // as Null.
        OnRequest("ReturnFromColosseum", null);
        try
        {
            await _lock.WaitAsync(ct);
            lockTaken = true;
            result = await _client.Post<Null, ReturnFromColosseumResponse>("ReturnFromColosseum", "/Colosseum/returnFromColosseum", null, forcedSynchronize: false, ct: ct, progress: progress).ConfigureAwait(continueOnCapturedContext: false);
        }
        finally
        {
            if (lockTaken) _lock.Release();
            OnResponse("ReturnFromColosseum", result);
        }
        return result;
    }
    internal static Func<object, Type, Type, Task<object>> CreateReturnFromColosseumFilter(Func<Null, Task<ReturnFromColosseumResponse>> f)
    {
        // A cast to Null accepts the null request that ReturnFromColosseum sends.
        return async (req, tReq, tRes) => await f((Null) req);
    }
    public async Task<GetForceLoginUserResponse> GetForceLoginUser(GetForceLoginUserRequest arg, CancellationToken ct, IProgress<float> progress = null)
    {
        GetForceLoginUserResponse result = null;
        OnRequest("GetForceLoginUser", arg);
        try
        {
            // Without _lock, this post can overlap a colosseum call that is in flight or waiting.
            result = await _client.Post<GetForceLoginUserRequest, GetForceLoginUserResponse>("GetForceLoginUser", "/AdminTools/getForceLoginUser", arg, forcedSynchronize: false, ct: ct, progress: progress).ConfigureAwait(continueOnCapturedContext: false);
        }
        finally
        {
            OnResponse("GetForceLoginUser", result);
        }
        return result;
    }
    internal static Func<object, Type, Type, Task<object>> CreateGetForceLoginUserFilter(Func<GetForceLoginUserRequest, Task<GetForceLoginUserResponse>> f)
    {
        return async (req, tReq, tRes) => await f((GetForceLoginUserRequest) req);
    }
    public async Task<ForceLoginResponse> ForceLogin(ForceLoginRequest arg, CancellationToken ct, IProgress<float> progress = null)
    {
        ForceLoginResponse result = null;
        OnRequest("ForceLogin", arg);
        try
        {
            // Like GetForceLoginUser, this skips _lock, but it passes forcedSynchronize as true.
            result = await _client.Post<ForceLoginRequest, ForceLoginResponse>("ForceLogin", "/AdminTools/forceLogin", arg, forcedSynchronize: true, ct: ct, progress: progress).ConfigureAwait(continueOnCapturedContext: false);
        }
        finally
        {
            OnResponse("ForceLogin", result);
        }
        return result;
    }
    internal static Func<object, Type, Type, Task<object>> CreateForceLoginFilter(Func<ForceLoginRequest, Task<ForceLoginResponse>> f)
    {
        return async (req, tReq, tRes) => await f((ForceLoginRequest) req);
    }
    /// <summary>
    /// LogUnexpectedExceptionRequest gets only a filter factory here, and its handler returns
    /// System.Null instead of a typed response.
    /// </summary>
    internal static Func<object, Type, Type, Task<object>> CreateLogUnexpectedExceptionFilter(Func<LogUnexpectedExceptionRequest, Task<System.Null>> f)
    {
        return async (req, tReq, tRes) => await f((LogUnexpectedExceptionRequest) req);
    }
    } // class Api
} // namespace Belsavio.DataModels


#pragma warning restore 612
#pragma warning restore 618
