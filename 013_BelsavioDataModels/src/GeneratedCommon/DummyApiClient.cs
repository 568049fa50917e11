using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace GeneratedCommon.Api
{
    /// <summary>
    /// A client that answers each call from the logic registered under the call's name
    /// (the API method name without "Async"), as Api.Register*Mock registers it.
    /// </summary>
    public class DummyApiClient : ApiClientBase
    {
        readonly Dictionary<string, Func<object, bool, Task>> _logics = new Dictionary<string, Func<object, bool, Task>>();

        public void AddDummyLogic(string name, Func<object, Task> logic) => _logics[name] = (arg, isAsync) => logic(arg);

        public void AddDummyLogic(string name, Func<object, bool, Task> logic) => _logics[name] = logic;

        /// <summary>
        /// The registered answer to a call without a request.
        /// </summary>
        public T GetDummy<T>(string name) => Invoke<T>(name, null, false).GetAwaiter().GetResult();

        public override Task<TRes> Post<TReq, TRes>(string methodName, string relativeUrl, TReq arg, bool isSecure, CancellationToken ct, IProgress<float> progress) =>
            Invoke<TRes>(methodName, arg, true);

        async Task<T> Invoke<T>(string name, object arg, bool isAsync)
        {
            if (!_logics.TryGetValue(name, out var logic))
                throw new InvalidOperationException($"no dummy logic for {name}");
            var task = logic(arg, isAsync);
            await task;
            return ((Task<T>)task).Result;
        }
    }
}
