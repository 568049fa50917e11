using System;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;

namespace GeneratedCommon.Api
{
    /// <summary>
    /// Sends the calls of an API through its client: exclusive calls one at a time (by the semaphore,
    /// a single slot when none is given), each one told to Requesting before and to Responded after,
    /// also when it fails. A response naming a server moves the following calls there.
    /// </summary>
    public class ApiCore : IDisposable
    {
        readonly SemaphoreSlim _lock;
        readonly bool _usesAsyncEvent;
        readonly Subject<ApiClientMessage> _requesting = new Subject<ApiClientMessage>();
        readonly Subject<ApiClientMessage> _responded = new Subject<ApiClientMessage>();

        public ApiCore(ApiClientBase client, SemaphoreSlim semaphoreSlim, bool usesAsyncEvent)
        {
            Client = client;
            _lock = semaphoreSlim ?? new SemaphoreSlim(1);
            _usesAsyncEvent = usesAsyncEvent;
        }

        public ApiClientBase Client { get; }
        public IObservable<ApiClientMessage> Requesting => _requesting;
        public IObservable<ApiClientMessage> Responded => _responded;

        public async Task<TRes> Post<TReq, TRes>(string methodName, string relativeUrl, TReq arg, bool isSecure, bool exclusive, CancellationToken ct)
        {
            Raise(_requesting, new ApiClientMessage(methodName, arg, null));
            var res = default(TRes);
            var locked = false;
            try
            {
                if (exclusive)
                {
                    await _lock.WaitAsync(ct);
                    locked = true;
                }
                res = await Client.Post<TReq, TRes>(methodName, relativeUrl, arg, isSecure, ct, null);
                var baseUrl = (res as IBaseUrlResponse)?.BaseUrl;
                if (baseUrl != null) (Client as ApiClient)?.SetBaseUrl(baseUrl);
            }
            finally
            {
                if (locked) _lock.Release();
                Raise(_responded, new ApiClientMessage(methodName, arg, res));
            }
            return res;
        }

        void Raise(Subject<ApiClientMessage> subject, ApiClientMessage message)
        {
            if (_usesAsyncEvent) Task.Run(() => subject.OnNext(message));
            else subject.OnNext(message);
        }

        public void Dispose()
        {
            _requesting.Dispose();
            _responded.Dispose();
        }
    }
}
