using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;

namespace WelneLio.Resource
{
    /// <summary>
    /// Bufferring data resource.
    /// </summary>
    public class BufferedResourceProvider : FilterResourceProvider
    {
        /// <summary>
        /// Overflowed item removing count.
        /// </summary>
        public int OverflowedItemsRemoveCount { get; }

        /// <summary>
        /// Container capacity.
        /// </summary>
        public int Capacity { get; }

        // simple cache strategy: FIFO
        Queue<string> _loadedPathQueue = new Queue<string>();
        /// <summary>
        /// Holds the pending tasks, so concurrent loads of one path share a single inner load.
        /// Entries are keyed by path only, so a later call with another T casts the cached object
        /// and may throw on cast.
        /// </summary>
        Dictionary<string, Task<object>> _loadedObjects = new Dictionary<string, Task<object>>();

        /// <summary>
        /// Initiailze buffered resource provider.
        /// </summary>
        /// <param name="provider"></param>
        /// <param name="capacity">Capacity of buffer. Default value is 1.</param>
        /// <param name="removeCount">
        /// If buffer size exceed capacity, 
        /// default resource provider will remove resource one by one.
        /// If 'removeCount' greater than 1, it will remove all overflowed items from buffer when buffer size exceed capacity.
        /// Default value is 1.</param>
        public BufferedResourceProvider(IResourceProvider provider,
            int capacity = 1, int removeCount = 1)
            : base(provider)
        {
            Capacity = capacity;
            OverflowedItemsRemoveCount = removeCount;
        }

        /// <summary>
        /// Load resource.
        /// </summary>
        /// <typeparam name="T">Type of each items</typeparam>
        /// <param name="path">Load path.</param>
        /// <returns>New buffered resource.</returns>
        public override Task<T> LoadAsync<T>(string path)
        {
            if (_loadedObjects.ContainsKey(path))
            {
                // A hit still goes through Load, so the BeginLoad, OnLoading and EndLoad hooks run
                // on every call.
                return Load(path, _loadedObjects[path])
                    .OnSuccess(x => (T)x);
            }
            else
            {
                var task = base.LoadAsync<T>(path);
                // Null means the inner provider has no resource. Nothing is cached, so the next
                // call asks the inner provider again.
                if (task == null) return null;
                return LoadAndCache(path, task);
            }
        }

        /// <summary>
        /// Load all resource.
        /// </summary>
        /// <typeparam name="T">Type of each items</typeparam>
        /// <param name="path">Load path</param>
        /// <returns>New buffered data resource.</returns>
        public override Task<IEnumerable<T>> LoadAllAsync<T>(string path)
        {
            if (_loadedObjects.ContainsKey(path))
            {
                return Load(path, _loadedObjects[path])
                    .OnSuccess(x => (IEnumerable<T>)x);
            }
            else
            {
                var task = base.LoadAllAsync<T>(path);
                if (task == null) return null;
                return LoadAndCache(path, task);
            }
        }

        /// <summary>
        /// Dispose all buffered object and queue.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            _loadedPathQueue.Clear();
            _loadedObjects.Clear();
        }

        async Task<T> LoadAndCache<T>(string path, Task<T> loadingTask)
        {
            _loadedPathQueue.Enqueue(path);
            // Add throws if path is already cached. Lookup and insert happen with no await between
            // them, so this holds only with single-threaded callers.
            _loadedObjects.Add(path, loadingTask.OnSuccess(r => (object)r));

            // remove overflowed items.
            CheckCapacity();
            // A failed task stays cached until evicted, so later calls for that path also fail.
            return await loadingTask;
        }

        void CheckCapacity()
        {
            // if over capacity
            if (_loadedPathQueue.Count <= Capacity) return;
            // Removes at least one item and always keeps the newest. Example: Capacity 2,
            // removeCount 5, queue count 3 gives min(5, 2) = 2 removed, leaving 1.
            var removeCount = Math.Min(
                Math.Max(1, OverflowedItemsRemoveCount),
                _loadedPathQueue.Count - 1);

            for (int i = 0; i < removeCount; i++)
            {
                var removingPath = _loadedPathQueue.Dequeue();
                _loadedObjects.Remove(removingPath);
            }
        }
    }
}
