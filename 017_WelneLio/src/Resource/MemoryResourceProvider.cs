/*
 * Keeps written objects in a dictionary keyed by path and hands them back as already completed
 * tasks. When a finite capacity is given, each new path is queued in insertion order, and the
 * oldest one is evicted once the count goes over capacity.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WelneLio.Resource
{
    public class MemoryResourceProvider : IWritableResourceProvider
    {
        readonly int _inMemoryObjectCapacity;

        public MemoryResourceProvider(int inMemoryObjectCapacity = int.MaxValue)
        {
            _inMemoryObjectCapacity = inMemoryObjectCapacity;
        }

        Queue<string> _loadedPathQueue = new Queue<string>();
        Dictionary<string, object> _bufferDic = new Dictionary<string, object>();

        public Task<T> LoadAsync<T>(string path)
        {
            // An unknown path gives null rather than a task, which FilterResourceProvider.Load
            // also passes on as null.
            if (!_bufferDic.ContainsKey(path)) return null;
            else if (_bufferDic[path] is T == false)
            {
                // An object of another type is dropped, so a later load of that path also gives
                // null.
                _bufferDic.Remove(path);
                return null;
            }
            else return Task.FromResult((T)_bufferDic[path]);
        }

        /// <summary>
        /// Uses the same lookup with the type widened, so a List&lt;int&gt; written at a path is
        /// found by LoadAllAsync&lt;int&gt;.
        /// </summary>
        public Task<IEnumerable<T>> LoadAllAsync<T>(string path) => LoadAsync<IEnumerable<T>>(path);

        public async Task WriteAsync(string path, object obj)
        {
            if (obj == null) return;

            // The count grows only when the path is new; an overwrite keeps its place in the
            // queue.
            var old = _bufferDic.Count;
            _bufferDic[path] = obj;

            // new inserted.
            if (old < _bufferDic.Count)
            {
                CheckCapacity(path);
            }
        }

        void CheckCapacity(string path)
        {
            // The default capacity means unbounded, so no path is queued at all.
            if (_inMemoryObjectCapacity == int.MaxValue) return;

            _loadedPathQueue.Enqueue(path);

            // Only the earliest queued path is removed, one per write: with capacity 2, writing a,
            // b and then c evicts a.
            if (_bufferDic.Count > _inMemoryObjectCapacity)
            {
                var removePath = _loadedPathQueue.Dequeue();
                _bufferDic.Remove(removePath);
            }
        }

        public void Dispose()
        {
            _loadedPathQueue.Clear();
            _bufferDic.Clear();
        }
    }
}
