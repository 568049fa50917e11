/*
 * Each pair of methods forwards one server endpoint call. An untyped adapter casts an object
 * request to its concrete type and calls a typed method, which posts through the shared _client
 * and hands back the typed response. Every typed method waits on the same _lock before posting and
 * releases it afterwards, so all these posts pass through one shared gate. The hooks OnRequest and
 * OnResponse bracket each call, keyed by the same route name that Post receives.
 */
namespace Belsavio.DataModels
{
    using global::System;

    public partial class Api : IApi
        , ILoginApi, IPortableAccountApi, ISocialAccountApi, IAdminToolsApi, IStartupApi, ColosseumApi, IAllianceApi, IAnnouncementApi, IApiVip, IBlacklistApi, IBookmarkApi, IChatApi, ICityApi, ICollaborationApi, ITorvatraPaymentApi, IFieldApi, IHeroApi, IInvitationApi, IItemApi, IJobApi, ILoginBonusApi, IMasterApi, IOptionApi, IPaymentApi, IPointShopApi, IProfileApi, IQuestApi, IRankingApi, IRankingEventApi, IReportApi, IResearchApi, ISerialCodeApi, IShopApi, ISoldierApi, IUpdateApi, IWarEventApi, IWorldApi, global::System.IDisposable
    {
        /// <summary>
        /// Partial hook called with the route name before each request; if no part of this class
        /// gives it a body, the language drops these calls, including the evaluation of their
        /// arguments.
        /// </summary>
        partial void OnRequest<T>(string route, T arg);
        /// <summary>
        /// Counterpart hook called from each finally block, so it fires after a successful Post and
        /// after a failed one, in the latter case with the response variable still at its default
        /// value.
        /// </summary>
        partial void OnResponse<T>(string route, T response);

        /// <summary>
        /// Untyped entry point for the item listing; tReq and tRes are accepted to fit the common
        /// object-based signature, while the real types are fixed by the lambdas below.
        /// </summary>
        global::System.Threading.Tasks.Task<object> PointShopGetPointShopItemsAsync(object req, Type tReq, Type tRes)
        {
            global::System.Func<global::System.Null, global::System.Threading.Tasks.Task<GetPointShopItemsResponse>> f = __arg => this.__PointShopGetPointShopItemsAsync(__arg);
            // The async lambda awaits the typed task and returns its result as object, which is
            // needed because a Task<GetPointShopItemsResponse> cannot be returned as a
            // Task<object> directly; a failed cast inside it faults the returned task instead of
            // throwing from this method.
            global::System.Func<object, Type, Type, global::System.Threading.Tasks.Task<object>> call = async (__req, __tReq, __tRes) => await f((global::System.Null)__req);

            // No cancellation token or progress reporter is passed on, so the typed method runs
            // with its defaults of none.
            return call(req, tReq, tRes);
        }
        async global::System.Threading.Tasks.Task<GetPointShopItemsResponse> __PointShopGetPointShopItemsAsync(global::System.Null arg, global::System.Threading.CancellationToken ct = default, global::System.IProgress<float> progress = null)
        {
            // Endpoints whose argument type is global::System.Null give the request hook a literal
            // null rather than the argument.
            this.OnRequest<global::System.Null>("PointShopGetPointShopItems", null);
            GetPointShopItemsResponse ____retres = default;
            // The wait sits outside the try, so if ct cancels it, the exception leaves before the
            // finally block, and neither Release nor OnResponse runs for that call.
            await _lock.WaitAsync(ct);
            try
            {
                // Post receives a logical route name, the URL path, the argument, a flag (false
                // here), the token and the progress reporter; ConfigureAwait(false) lets the rest
                // of the method, the finally block included, continue without the captured
                // synchronization context.
                ____retres = await _client.Post<global::System.Null, GetPointShopItemsResponse>("PointShopGetPointShopItems", "/PointShop/getPointShopItems", arg, false, ct, progress).ConfigureAwait(false);
                return ____retres;
            }
            finally
            {
                // Release runs only when CurrentCount reads zero, so this line never lifts the
                // count above one: a count of 0 after the wait becomes 1 here, while a count
                // already at 1 is left alone.
                if (_lock.CurrentCount == 0) _lock.Release();
                this.OnResponse("PointShopGetPointShopItems", ____retres);
            }
        }

        /// <summary>
        /// Same adapter shape as the item listing, for the rotation banner endpoint, which also
        /// takes a global::System.Null request.
        /// </summary>
        global::System.Threading.Tasks.Task<object> PointShopGetPointShopRotationBannersAsync(object req, Type tReq, Type tRes)
        {
            global::System.Func<global::System.Null, global::System.Threading.Tasks.Task<GetPointShopRotationBannersResponse>> f = __arg => this.__PointShopGetPointShopRotationBannersAsync(__arg);
            global::System.Func<object, Type, Type, global::System.Threading.Tasks.Task<object>> call = async (__req, __tReq, __tRes) => await f((global::System.Null)__req);

            return call(req, tReq, tRes);
        }
        async global::System.Threading.Tasks.Task<GetPointShopRotationBannersResponse> __PointShopGetPointShopRotationBannersAsync(global::System.Null arg, global::System.Threading.CancellationToken ct = default, global::System.IProgress<float> progress = null)
        {
            this.OnRequest<global::System.Null>("PointShopGetPointShopRotationBanners", null);
            GetPointShopRotationBannersResponse ____retres = default;
            await _lock.WaitAsync(ct);
            try
            {
                ____retres = await _client.Post<global::System.Null, GetPointShopRotationBannersResponse>("PointShopGetPointShopRotationBanners", "/PointShop/getPointShopRotationBanners", arg, false, ct, progress).ConfigureAwait(false);
                return ____retres;
            }
            finally
            {
                if (_lock.CurrentCount == 0) _lock.Release();
                this.OnResponse("PointShopGetPointShopRotationBanners", ____retres);
            }
        }

        /// <summary>
        /// This endpoint needs a real BuyPointShopItemsRequest, so req must be of that type or the
        /// returned task faults on the cast.
        /// </summary>
        global::System.Threading.Tasks.Task<object> PointShopBuyPointShopItemsAsync(object req, Type tReq, Type tRes)
        {
            global::System.Func<BuyPointShopItemsRequest, global::System.Threading.Tasks.Task<BuyPointShopItemsResponse>> f = __arg => this.__PointShopBuyPointShopItemsAsync(__arg);
            global::System.Func<object, Type, Type, global::System.Threading.Tasks.Task<object>> call = async (__req, __tReq, __tRes) => await f((BuyPointShopItemsRequest)__req);

            return call(req, tReq, tRes);
        }
        async global::System.Threading.Tasks.Task<BuyPointShopItemsResponse> __PointShopBuyPointShopItemsAsync(BuyPointShopItemsRequest arg, global::System.Threading.CancellationToken ct = default, global::System.IProgress<float> progress = null)
        {
            // The typed argument itself goes to the request hook, so a hook sees the purchase
            // request before the lock is taken.
            this.OnRequest("PointShopBuyPointShopItems", arg);
            BuyPointShopItemsResponse ____retres = default;
            await _lock.WaitAsync(ct);
            try
            {
                ____retres = await _client.Post<BuyPointShopItemsRequest, BuyPointShopItemsResponse>("PointShopBuyPointShopItems", "/PointShop/buyPointShopItems", arg, false, ct, progress).ConfigureAwait(false);
                return ____retres;
            }
            finally
            {
                if (_lock.CurrentCount == 0) _lock.Release();
                this.OnResponse("PointShopBuyPointShopItems", ____retres);
            }
        }

        global::System.Threading.Tasks.Task<object> PortableAccountLoginPortableAccountAsync(object req, Type tReq, Type tRes)
        {
            global::System.Func<LoginPortableAccountRequest, global::System.Threading.Tasks.Task<LoginPortableAccountResponse>> f = __arg => this.__PortableAccountLoginPortableAccountAsync(__arg);
            global::System.Func<object, Type, Type, global::System.Threading.Tasks.Task<object>> call = async (__req, __tReq, __tRes) => await f((LoginPortableAccountRequest)__req);

            return call(req, tReq, tRes);
        }
        async global::System.Threading.Tasks.Task<LoginPortableAccountResponse> __PortableAccountLoginPortableAccountAsync(LoginPortableAccountRequest arg, global::System.Threading.CancellationToken ct = default, global::System.IProgress<float> progress = null)
        {
            this.OnRequest("PortableAccountLoginPortableAccount", arg);
            LoginPortableAccountResponse ____retres = default;
            await _lock.WaitAsync(ct);
            try
            {
                // This is the only Post in the file called with true as the fourth argument; every
                // other endpoint here passes false.
                ____retres = await _client.Post<LoginPortableAccountRequest, LoginPortableAccountResponse>("PortableAccountLoginPortableAccount", "/PortableAccount/loginPortableAccount", arg, true, ct, progress).ConfigureAwait(false);
                return ____retres;
            }
            finally
            {
                if (_lock.CurrentCount == 0) _lock.Release();
                this.OnResponse("PortableAccountLoginPortableAccount", ____retres);
            }
        }

        global::System.Threading.Tasks.Task<object> PortableAccountRegisterPortableAccountAsync(object req, Type tReq, Type tRes)
        {
            global::System.Func<RegisterPortableAccountRequest, global::System.Threading.Tasks.Task<RegisterPortableAccountResponse>> f = __arg => this.__PortableAccountRegisterPortableAccountAsync(__arg);
            global::System.Func<object, Type, Type, global::System.Threading.Tasks.Task<object>> call = async (__req, __tReq, __tRes) => await f((RegisterPortableAccountRequest)__req);

            return call(req, tReq, tRes);
        }
        async global::System.Threading.Tasks.Task<RegisterPortableAccountResponse> __PortableAccountRegisterPortableAccountAsync(RegisterPortableAccountRequest arg, global::System.Threading.CancellationToken ct = default, global::System.IProgress<float> progress = null)
        {
            this.OnRequest("PortableAccountRegisterPortableAccount", arg);
            RegisterPortableAccountResponse ____retres = default;
            await _lock.WaitAsync(ct);
            try
            {
                // Registration uses the same locked post path as login, but with the flag false,
                // and its response reaches OnResponse from the finally block whether or not Post
                // succeeded.
                ____retres = await _client.Post<RegisterPortableAccountRequest, RegisterPortableAccountResponse>("PortableAccountRegisterPortableAccount", "/PortableAccount/registerPortableAccount", arg, false, ct, progress).ConfigureAwait(false);
                return ____retres;
            }
            finally
            {
                if (_lock.CurrentCount == 0) _lock.Release();
                this.OnResponse("PortableAccountRegisterPortableAccount", ____retres);
            }
        }
    }
}
