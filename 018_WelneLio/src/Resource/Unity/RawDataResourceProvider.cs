/*
 * Decorates a resource provider so that requests for byte[] are served by loading a TextAsset and
 * returning its bytes. Every other type passes straight through to the inner provider.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;

namespace WelneLio.Resource.Unity
{
    public class RawDataResourceProvider : IResourceProvider
    {
        private readonly IResourceProvider _inner;

        public RawDataResourceProvider(IResourceProvider inner)
        {
            _inner = inner;
        }

        /// <summary>
        /// Disposal is forwarded, so disposing this wrapper disposes the inner provider too.
        /// </summary>
        public void Dispose()
        {
            _inner.Dispose();
        }

        public Task<IEnumerable<T>> LoadAllAsync<T>(string path)
        {
            if (typeof(T) == typeof(byte[]))
            {
                // The ?. keeps a null task from the inner provider as null. Otherwise each
                // TextAsset in the result is mapped to its bytes array.
                return _inner.LoadAllAsync<UnityEngine.TextAsset>(path)?.OnSuccess(x => x.Select(y => (T)(object)y.bytes));
            }
            return _inner.LoadAllAsync<T>(path);
        }

        public Task<T> LoadAsync<T>(string path)
        {
            if (typeof(T) == typeof(byte[]))
            {
                return _inner.LoadAsync<UnityEngine.TextAsset>(path)?.OnSuccess(x => (T)(object)x.bytes);
            }
            return _inner.LoadAsync<T>(path);
        }
    }
}
