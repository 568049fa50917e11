using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SystemAsync;
using UnityEngine;

namespace Belsavio.Pages.Field
{
    /// <summary>
    /// Per key: the prefab, loaded once by the loader, and the released contents kept inactive
    /// under the cache layer until the same key is asked for again.
    /// </summary>
    public class ContentCacheMap<TKey, TContent> where TContent : Component
    {
        readonly AsyncFunc<TKey, TContent> _prefabLoader;
        readonly Transform _cacheLayer;
        readonly Dictionary<TKey, TContent> _prefabs = new Dictionary<TKey, TContent>();
        readonly Dictionary<TKey, Stack<TContent>> _released = new Dictionary<TKey, Stack<TContent>>();

        public ContentCacheMap(AsyncFunc<TKey, TContent> prefabLoader, Transform cacheLayer)
        {
            _prefabLoader = prefabLoader;
            _cacheLayer = cacheLayer;
        }

        public async Task<TContent> GetContentAsync(TKey key, GameObject parent, CancellationToken ct)
        {
            Stack<TContent> released;
            if (_released.TryGetValue(key, out released) && released.Count > 0)
            {
                var content = released.Pop();
                content.transform.SetParent(parent.transform, false);
                content.gameObject.SetActive(true);
                return content;
            }

            TContent prefab;
            if (!_prefabs.TryGetValue(key, out prefab))
            {
                prefab = await _prefabLoader(key, ct);
                _prefabs[key] = prefab;
            }
            return Object.Instantiate(prefab, parent.transform);
        }

        public void ReleaseContent(TKey key, TContent content)
        {
            content.gameObject.SetActive(false);
            content.transform.SetParent(_cacheLayer, false);
            Stack<TContent> released;
            if (!_released.TryGetValue(key, out released))
            {
                _released[key] = released = new Stack<TContent>();
            }
            released.Push(content);
        }

        /// <summary>
        /// Destroys the released contents; the prefabs belong to the loader.
        /// </summary>
        public Task DisposeAsync()
        {
            foreach (var released in _released.Values)
            {
                foreach (var content in released)
                {
                    Object.Destroy(content.gameObject);
                }
            }
            _released.Clear();
            _prefabs.Clear();
            return Task.CompletedTask;
        }
    }
}
