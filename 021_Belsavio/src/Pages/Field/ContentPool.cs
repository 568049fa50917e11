/*
 * Pools content objects keyed by an id of type T by wrapping a ContentCacheMap whose entries are
 * Transforms loaded through the given loader and kept under the cache layer. Callers work with
 * GameObjects, and the pool converts to and from their Transforms at each call.
 */
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.ResourceModel;
using WelneLio.UI.Cache;
using SystemAsync;
using UnityEngine;

namespace Belsavio.Pages.Field
{
    public class ContentPool<T> : SystemAsync.IAsyncDisposable
    {
        private ContentCacheMap<T, Transform> _cache;

        /// <summary>
        /// The constructor is protected, so only a subclass can create a pool and supply the loader
        /// and cache layer.
        /// </summary>
        protected ContentPool(
            AsyncFunc<T, Transform> prefabLoader, Transform cacheLayer)
        {
            _cache = new ContentCacheMap<T, Transform>(prefabLoader, cacheLayer);
        }

        public Task<GameObject> GetContentAsync(T imageId, GameObject parent, CancellationToken ct)
        {
            return _cache.GetContentAsync(imageId, parent, ct)
                .OnSuccess(x => x.gameObject);
        }

        /// <summary>
        /// The same id used to get the content should be passed back, because the map is keyed by
        /// it together with the content's transform.
        /// </summary>
        public void ReleaseContent(T imageId, GameObject content)
        {
            _cache.ReleaseContent(imageId, content.transform);
        }

        public Task DisposeAsync()
        {
            return _cache.DisposeAsync();
        }
    }
}
