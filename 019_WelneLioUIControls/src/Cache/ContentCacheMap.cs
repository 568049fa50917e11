using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SystemAsync;
using UnityEngine;

namespace WelneLio.UI.Cache
{
    /// <summary>
    /// Copies of loaded prefabs reused per key: a released copy waits inactive under the cache layer until
    /// GetContentAsync hands it out again for the same key; otherwise the key's prefab is loaded and copied.
    /// </summary>
    public class ContentCacheMap<TKey, T> : IAsyncDisposable where T : Component
    {
        readonly AsyncFunc<TKey, T> _prefabLoader;
        readonly Transform _cacheLayer;
        readonly Dictionary<TKey, Stack<T>> _released = new Dictionary<TKey, Stack<T>>();

        public ContentCacheMap(AsyncFunc<TKey, T> prefabLoader, Transform cacheLayer)
        {
            _prefabLoader = prefabLoader;
            _cacheLayer = cacheLayer;
        }

        public async Task<T> GetContentAsync(TKey key, GameObject parent, CancellationToken ct)
        {
            T content;
            if (_released.TryGetValue(key, out var released) && released.Count > 0)
            {
                content = released.Pop();
                content.transform.SetParent(parent.transform, false);
            }
            else
            {
                content = Object.Instantiate(await _prefabLoader(key, ct), parent.transform, false);
            }
            content.gameObject.SetActive(true);
            return content;
        }

        public void ReleaseContent(TKey key, T content)
        {
            content.gameObject.SetActive(false);
            content.transform.SetParent(_cacheLayer, false);
            if (!_released.TryGetValue(key, out var released))
                _released[key] = released = new Stack<T>();
            released.Push(content);
        }

        /// <summary>Destroys the released copies; copies still handed out stay with their holders.</summary>
        public Task DisposeAsync()
        {
            foreach (var released in _released.Values)
                foreach (var content in released)
                    Object.Destroy(content.gameObject);
            _released.Clear();
            return Task.CompletedTask;
        }
    }
}
