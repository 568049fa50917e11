/*
 * Deduplicates loads by path: while a load for a path is in flight, later requests for that path
 * share its task. On a miss, a provider group is tried, cache first and then the wrapped provider.
 * Only after that is a package fetched through GetPackageAsync, and its result is written to the
 * cache when it completes. Each in-flight entry is removed after its task, and all table access is
 * serialised on the lock over _loadingTasks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon;
using GeneratedCommon.Tasks;
using WelneLio.Loader;

namespace WelneLio.Resource
{
	/// <summary>
	/// ロード中リソースを検索し、結果を共有するリソースプロバイダです。
	/// </summary>
	/// <remarks>
	/// リソースのロード時間分だけ結果が格納されます。ロードが完了すれば、他のプロバイダ経由でロードしたリソースを参照できます。
	/// </remarks>
	public class ResourceFinder : IResourceProvider, IDisposable
	{
		public IResourceProvider ResourceProvider { get; }

		/// <summary>
		/// ResourceInfo を含んだ IPackageInfo を取得する非同期関数を取得します。
		/// </summary>
		public Func<string, Task<IResourcePackage>> GetPackageAsync { get; }

		/// <summary>
		/// Defaults the cache to an in-memory provider constructed with int.MaxValue.
		/// </summary>
		public ResourceFinder(IResourceProvider provider, Func<string, Task<IResourcePackage>> getPackageAsync)
			: this(provider, new MemoryResourceProvider(int.MaxValue), getPackageAsync)
		{ }

		ResourceProviderGroup _resourceProviderGroup = new ResourceProviderGroup();

		private readonly IWritableResourceProvider _cacheProvider;

		Dictionary<string, Task<object>> _loadingTasks = new Dictionary<string, Task<object>>();

		public ResourceFinder(IResourceProvider provider, IWritableResourceProvider cacheProvider, Func<string, Task<IResourcePackage>> getPackageAsync)
		{
			this.ResourceProvider = provider;
			this.GetPackageAsync = getPackageAsync;

			_cacheProvider = cacheProvider;

			// The cache is added first, so a cached copy wins over the wrapped provider; a null
			// cache leaves only the provider in the group.
			if (_cacheProvider != null)
				_resourceProviderGroup.Children.Add(_cacheProvider);
			_resourceProviderGroup.Children.Add(provider);
		}

		/// <summary>
		/// パスからリソースを読み込みます。
		/// </summary>
		/// <typeparam name="T">リソースの型</typeparam>
		/// <param name="path">リソースまでのパス</param>
		/// <returns>リソース</returns>
		/// <exception cref="ResourceLoaderException"></exception>
		public Task<T> LoadAsync<T>(string path)
		{
			lock (_loadingTasks)
			{
				// ロード中か？
				var task = GetLoadingTask(path);
				// ロード中
				if (task != null)
				{
					// The shared task holds a boxed value, so it is cast back to this caller's T.
					return task.OnSuccess(item => (T)item);
				}

				// 子プロバイダ（キャッシュ）にあるか？
				var cachedTask = _resourceProviderGroup.LoadAsync<T>(path);
				if (cachedTask != null)
				{
					// Provider hits are registered as in flight too, but without OnLoaded, since
					// the value already came from the group.
					AddLoadingTask(path, cachedTask.OnSuccess(r => (object)r));
					return cachedTask;
				}
				else
				{
					// キャッシュになかった場合
					// ロードに挑戦する
					var loaderTask = LoadFromLoader(path, typeof(T));
					// Only loads that go through a package pass OnLoaded, so only their results
					// are copied into the cache.
					AddLoadingTask(path, loaderTask, OnLoaded);
					return loaderTask.OnSuccess(item => (T)item);
				}
			}
		}

		public Task<IEnumerable<T>> LoadAllAsync<T>(string path)
		{
			lock (_loadingTasks)
			{
				// ロード中か？
				var task = GetLoadingTask(path);
				// ロード中
				if (task != null)
				{
					return task.OnSuccess(r => (IEnumerable<T>)r);
				}

				// 子プロバイダ（キャッシュ）にあるか？
				var cachedTask = _resourceProviderGroup.LoadAllAsync<T>(path);
				if (cachedTask != null)
				{
					AddLoadingTask(path, cachedTask.OnSuccess(result => (object)result));
					return cachedTask;
				}
				else
				{
					// キャッシュになかった場合
					// ロードに挑戦する
					var loaderTask = LoadAllFromLoader<T>(path);
					AddLoadingTask(path, loaderTask.OnSuccess(result => (object)result), OnLoaded);
					return loaderTask;
				}

			}
		}

		/// <summary>
		/// Loader と IResourcePackage から 指定したデータ型でリソースを読み込む。
		/// </summary>
		/// <param name="path"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		private async Task<object> LoadFromLoader(string path, Type type)
		{
			// A null package means no source exists for this path, so the task faults with
			// ResourceLoaderException.
			var package = await GetPackageAsync(path);
			if (package == null)
			{
				throw new ResourceLoaderException("該当する IResourceInfo が見つかりませんでした。", path);
			}

			var result = await package.LoadAsync(null, type);
			return result;
		}

		private async Task<IEnumerable<T>> LoadAllFromLoader<T>(string path)
		{
			var package = await GetPackageAsync(path);
			if (package == null)
			{
				throw new ResourceLoaderException("該当する IResourceInfo が見つかりませんでした。", path);
			}

			// OfType silently drops elements that are not T, while a null result set faults the
			// task.
			var result = await package.LoadAllAsync(type: typeof(T)).OnSuccess(results =>
			{
				if (results != null)
					return results.OfType<T>();
				else
					throw new ResourceLoaderException("該当リソースの読み込みに失敗しました。", path);
			});
			return result;
		}

		/// <summary>
		/// パス情報とロード中のタスクの組を <see cref="_loadingTasks"/> に追加します。
		/// ロードが完了したときに組を取り除くための関数もここで登録する。
		/// </summary>
		/// <param name="path"></param>
		/// <param name="loadingTask"></param>
		private void AddLoadingTask(string path, Task<object> loadingTask, Action<string, object> onLoaded = null)
		{
			// Dictionary.Add throws on a duplicate path; both callers first check GetLoadingTask
			// under the same lock.
			_loadingTasks.Add(path, loadingTask);
			if (onLoaded != null)
				loadingTask.FireNoThrow(resource => onLoaded(path, resource.Result));

			// Removal is chained after the task, so the entry lasts only as long as the load
			// itself.
			loadingTask.Then(a =>
			{
				RemoveLoadingTask(path);
			}).FireAndForget();
		}

		/// <summary>
		/// パス情報を指定して Loading タスクを取得します。
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		private Task<object> GetLoadingTask(string path)
		{
			Task<object> task;
			_loadingTasks.TryGetValue(path, out task);
			return task;
		}

		/// <summary>
		/// 指定したパスの情報を Loading タスクと組で取り除きます。
		/// </summary>
		/// <param name="path"></param>
		private void RemoveLoadingTask(string path)
		{
			// Takes the lock itself because it runs from a task continuation, outside the caller's
			// lock.
			lock (_loadingTasks)
			{
				_loadingTasks.Remove(path);
			}
		}

		private void OnLoaded(string path, object resource)
		{
			lock (_loadingTasks)
			{
				// The cache write is started but not awaited.
				this._cacheProvider?.WriteAsync(path, resource).FireAndForget();
			}
		}

		public void Dispose()
		{
			lock (_loadingTasks)
			{
				// Clears the in-flight entries and disposes the cache and the wrapped provider
				// through the group; loads already running are not cancelled here.
				_loadingTasks.Clear();
				_resourceProviderGroup.Dispose();
			}
		}
	}
}
