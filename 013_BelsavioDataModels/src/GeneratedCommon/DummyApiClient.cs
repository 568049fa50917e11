using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization.Json;

namespace GeneratedCommon.Api
{
    /// <summary>
    /// A client that answers each call from the logic registered under the call's name
    /// (the API method name without "Async"), as Api.Register*Mock registers it, or else from
    /// the stored JSON response of that name.
    /// </summary>
    public class DummyApiClient : ApiClientBase
    {
        readonly Dictionary<string, Func<object, bool, Task>> _logics = new Dictionary<string, Func<object, bool, Task>>();
        readonly IDictionary<string, string> _jsons;

        public DummyApiClient(IDictionary<string, string> jsons) { _jsons = jsons; }

        public void AddDummyLogic(string name, Func<object, Task> logic) => _logics[name] = (arg, isAsync) => logic(arg);

        public void AddDummyLogic(string name, Func<object, bool, Task> logic) => _logics[name] = logic;

        /// <summary>
        /// The stored response of that name.
        /// </summary>
        public T GetDummy<T>(string name) => JsonSerializerFactory.Deserialize<T>(_jsons[name]);

        public override Task<TRes> Post<TReq, TRes>(string methodName, string relativeUrl, TReq arg, bool isSecure, CancellationToken ct, IProgress<float> progress) =>
            Invoke<TRes>(methodName, arg, true);

        async Task<T> Invoke<T>(string name, object arg, bool isAsync)
        {
            if (!_logics.TryGetValue(name, out var logic))
                return _jsons.ContainsKey(name) ? GetDummy<T>(name) : throw new InvalidOperationException($"no dummy logic for {name}");
            // As over the wire, the caller and the logic never share a record: each gets its own copy.
            var task = logic(arg.DeepClone(), isAsync);
            await task;
            return ((Task<T>)task).Result.DeepClone();
        }
    }
}
