using System.Collections.Generic;
using System.Threading.Tasks;

namespace WelneLio.Resource
{
    /// <summary>
    /// Data resource filter.
    /// </summary>
    public abstract class FilterResourceProvider : IResourceProvider
    {
        /// <summary>
        /// Inner data resource provider.
        /// </summary>
        public IResourceProvider Inner { get; }

        /// <summary>
        /// Initialize resource filter.
        /// </summary>
        /// <param name="provider">Inner data resource provider.</param>
        public FilterResourceProvider(IResourceProvider provider)
        {
            Inner = provider;
        }

        /// <summary>
        /// Load resource.
        /// </summary>
        /// <typeparam name="T">Type of each items.</typeparam>
        /// <param name="path">Load path.</param>
        /// <returns>Loaded resource.</returns>
        public virtual Task<T> LoadAsync<T>(string path) => Load(path, Inner.LoadAsync<T>(path));

        /// <summary>
        /// Load all resource.
        /// </summary>
        /// <typeparam name="T">Type of each items.</typeparam>
        /// <param name="path">Load path.</param>
        /// <returns>Loaded resource.</returns>
        public virtual Task<IEnumerable<T>> LoadAllAsync<T>(string path) => Load(path, Inner.LoadAllAsync<T>(path));

        /// <summary>
        /// Null passes through unchanged so callers can tell "not found" from a failed or pending
        /// load.
        /// </summary>
        protected Task<T> Load<T>(string path, Task<T> loadingTask)
        {
            if (loadingTask == null) return null;
            return LoadInternal(path, loadingTask);
        }

        /// <summary>
        /// Order: the BeginLoad delay, then the inner task, both wrapped by OnLoading, then EndLoad
        /// on the result.
        /// </summary>
        async Task<T> LoadInternal<T>(string path, Task<T> loadingTask)
        {
            var result = await OnLoading(path, BeginLoad(path, loadingTask));
            return await EndLoad(path, result);
        }

        /// <summary>
        /// The inner task was started by the caller, so this delays only when its result is
        /// observed, not the load itself.
        /// </summary>
        async Task<T> BeginLoad<T>(string path, Task<T> loadingTask)
        {
            await BeginLoad(path);
            return await loadingTask;
        }

        protected virtual Task BeginLoad(string path) => Task.CompletedTask;

        protected virtual Task<T> OnLoading<T>(string path, Task<T> t) => t;

        protected virtual Task<T> EndLoad<T>(string path, T result) => Task.FromResult(result);

        public virtual void Dispose()
        {
            Inner.Dispose();
        }
    }
}
