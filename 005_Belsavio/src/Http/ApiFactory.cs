/*
 * Builds the shared HTTP client, the JSON ApiClient and the Api wrapper, and on request builds
 * separate realtime field APIs that each get their own HTTP client. The constructor sets up the
 * adaptive timeout first, because the default HTTP client and every later field client are built
 * from it. The error handler made from confirmRetryAsync is shared by the ApiClient and every
 * field client. Field clients turn retryable HttpClientException errors into a fresh update
 * request and suspend themselves; all other errors go to onError.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Api;
using GeneratedCommon.Rts;
using GeneratedCommon.Serialization;
using GeneratedCommon.Serialization.Binary;
using GeneratedCommon.Serialization.Json;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.Field.DataModels;
using UniRx;

namespace Belsavio.Http
{

    /// <summary>各種APIインスタンスの生成と管理を担当する。</summary>
    public class ApiFactory : IApiFactory
    {
        Action<NetworkClient.ErrorEventArgs> _onError;
        readonly ApplicationErrorHandler _errorHandler;
        readonly AdaptiveInterval _timeout;

        /// <summary>
        /// Called from the constructor when no client is injected, and again on each CreateFieldApi
        /// call. An override therefore runs before a subclass's own constructor body, so it must
        /// not depend on fields that body sets.
        /// </summary>
        protected virtual HttpClientBase CreateHttpClient(AdaptiveInterval timeout)
        {
            return new WwwHttpClient(timeout);
        }

        public HttpClientBase Http { get; }
        HttpClientBase IApiFactory.HttpClient => Http;
        public ApiClient Client { get; }

        /// <summary>状態更新用のAPIインスタンスを生成する。</summary>
        /// <remarks>
        /// RTSの仕様上アクセスするごとに新しいAPIインスタンスが必要だが、今はApiFactoryを介したシングルトン。
        /// </remarks>
        public IFieldRealtimeApi CreateFieldApi(string serverUrl, int sessionToken, SerializationMode serialization)
        {
            // Each call makes its own HTTP client, using the factory's timeout and the serializer
            // of the given mode (the regular ApiClient always uses JSON).
            var serializer = serialization == SerializationMode.Json ? JsonSerializerFactory.Instance : (ISerializerFactory)MessagePackSerializerFactory.Instance;
            var client = new HttpPollingNetworkClient(serverUrl, CreateHttpClient(_timeout), serializer)
            {
                ErrorHandler = _errorHandler,
                SessionToken = sessionToken
            };

            var api = new PropertyFieldRealtimeApi(client);

            // With no onError callback nothing subscribes to Error, so the automatic retry update
            // below is also never issued.
            if (_onError != null)
            {
                client
                    .Error
                    .Subscribe(args =>
                    {
                        // Errors that are not HttpClientException, or that cannot be retried, fall
                        // through to onError.
                        var httpClientException = args.Exception as HttpClientException;
                        if (httpClientException != null && httpClientException.CanRetry)
                        {
                            // The update uses PositionIndex.Invalid and is not awaited. The
                            // handler marks the error as Suspend right away and does not wait for
                            // the update's result.
                            api.UpdateAsync(new UpdateRequest(PositionIndex.Invalid, true), default(CancellationToken)).FireAndForget();
                            args.HandlingMethod = NetworkClient.ErrorHandlingMethod.Suspend;
                        }
                        else
                        {
                            _onError(args);
                        }
                    });
            }

            return api;
        }

        public Api Api { get; }

        IApi IApiFactory.Api
        {
            get { return Api; }
        }

        ApiClientBase IApiFactory.Client
        {
            get { return Client; }
        }

        public ApiFactory(string baseUrl, bool isSecure, Func<ConfirmRetryArg, Task<bool>> confirmRetryAsync, Action<NetworkClient.ErrorEventArgs> onError, HttpClientBase client = null, SemaphoreSlim semaphoreSlim = null, AdaptiveInterval timeout = null)
        {
            // Without an explicit timeout, a new AdaptiveInterval is built from 10, 10 and 60
            // seconds. The default WwwHttpClient keeps this same instance, so a timeout grown by
            // one client also lengthens the wait of every other client made here.
            _timeout = timeout ?? new AdaptiveInterval(TimeSpan.FromSeconds(10), TimeSpan.FromSeconds(10), TimeSpan.FromSeconds(60));

            // An injected client is used as it is, and its timeout is not tied to _timeout.
            Http = client ?? CreateHttpClient(_timeout);
            _onError = onError;
            _errorHandler = ErrorContainerHandler.GetHandler(confirmRetryAsync);

            Client = new ApiClient(baseUrl, Http, JsonSerializerFactory.Instance)
            {
                ErrorHandler = _errorHandler,
                RetryHashKey = "rhash"
            };
            Client.IsSecure = isSecure;

            Api = new Api(Client, semaphoreSlim);
        }
    }
}
