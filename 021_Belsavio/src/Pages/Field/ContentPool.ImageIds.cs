/*
 * Pools image content per image id on top of a ContentCacheMap, which loads prefabs through the
 * supplied loader and keeps them under the cache layer. Callers get and release GameObjects,
 * converted from and to the cached Transforms, and dispose the pool to dispose the cache.
 */
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using WelneLio;
using WelneLio.UI.Cache;
using WelneLio.UI.Controls;
using SystemAsync;
using TaskNavigation;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.Field
{
	public class ContentPool : IAsyncDisposable
	{
		ContentCacheMap<int, Transform> _cache;

		/// <summary>
		/// The constructor is protected, so only derived pools choose the loader and the cache
		/// layer.
		/// </summary>
		protected ContentPool(AsyncFunc<int, Transform> prefabLoader, Transform cacheLayer)
		{
			_cache = new ContentCacheMap<int, Transform>(prefabLoader, cacheLayer);
		}

		public Task<GameObject> GetContentAsync(int imageId, GameObject parent, CancellationToken ct)
		{
			return _cache.GetContentAsync(imageId, parent, ct)
				.OnSuccess(x => x.gameObject);
		}

		public void ReleaseContent(int imageId, GameObject content)
		{
			_cache.ReleaseContent(imageId, content.transform);
		}

		public Task DisposeAsync()
		{
			return _cache.DisposeAsync();
		}
	}
}
