/*
 * Keeps one table of items in memory and finds items by identity. Load looks in memory first, then
 * in storage, then asks the fetch. Set is the only place that replaces the items, the identity
 * table and the current version, and it replaces all three together, so they always describe the
 * same load. The stored copy lives under the given name, and its version is kept in a second entry
 * beside it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Serialization;
using SystemAsync;
using WelneLio.Inventories;
using WelneLio.Storage;

namespace GeneratedCommon
{
    /// <summary>
    /// One table held in memory. Load keeps what memory holds of the asked version, else reads the
    /// stored copy of that version, else fetches it and stores it. Without a fetch it reads
    /// whatever is stored.
    /// </summary>
    public class CacheManager<T> : IInventory<T>
    {
        readonly AsyncFunc<string, T[]> _fetch;
        readonly ISerializerFactory _serializer;
        readonly Func<T, T> _with;
        readonly IStorage _storage;
        readonly string _name;
        T[] _items = new T[0];
        /// <summary>
        /// Only items that implement IIdentifiable go in here. Other items still count in Count and
        /// are enumerated, but GetItem never finds them.
        /// </summary>
        Dictionary<Identity, T> _table = new Dictionary<Identity, T>();
        string _version;

        public CacheManager(AsyncFunc<string, T[]> fetch, ISerializerFactory serializer, Func<T, T> with, IStorage storage, string name)
        {
            _fetch = fetch;
            _serializer = serializer;
            _with = with;
            _storage = storage;
            _name = name;
        }

        /// <summary>
        /// This instance has no storage and no fetch, so Load on it returns without doing anything.
        /// </summary>
        public CacheManager(T[] items)
        {
            Set(items, null);
        }

        string VersionPath => _name + ".version";

        public async Task Load(string version, CancellationToken ct = default(CancellationToken))
        {
            // A null version never matches here. A load after ClearMemory, or a load asking for a
            // null version, always goes on to storage or the fetch.
            if (_version != null && _version == version) return;
            if (_storage != null && _storage.Exists(_name) && (_fetch == null || (_storage.Exists(VersionPath) && _storage.ReadString(VersionPath) == version)))
            {
                Set(((T[])_serializer.DeserializeFromBytes(_storage.ReadBytes(_name), typeof(T[]))).Select(_with).ToArray(), version);
                return;
            }
            if (_fetch == null) return;
            var items = await _fetch(version, ct);
            if (_storage != null)
            {
                // Items are stored as fetched, before _with is applied; _with runs again each time
                // they are read back. A null version is stored as empty text.
                _storage.Write(_name, _serializer.SerializeToBytes(items));
                _storage.Write(VersionPath, version ?? "");
            }
            Set(items.Select(_with).ToArray(), version);
        }

        void Set(T[] items, string version)
        {
            // When items share an Id, the last one wins: if A and then B both have Id 5, GetItem
            // of 5 gives B.
            _table = items.OfType<IIdentifiable>().GroupBy(x => x.Id).ToDictionary(x => x.Key, x => (T)x.Last());
            _items = items;
            _version = version;
        }

        public void ClearStorage()
        {
            if (_storage == null) return;
            // Memory is left as it is, so a following Load of the version already held still
            // returns at once.
            if (_storage.Exists(_name)) _storage.Delete(_name);
            if (_storage.Exists(VersionPath)) _storage.Delete(VersionPath);
        }

        public void ClearMemory() => Set(new T[0], null);

        public int Count => _items.Length;
        public IEnumerable<T> Items => _items;

        public T GetItem(Identity id)
        {
            T item;
            return _table.TryGetValue(id, out item) ? item : default(T);
        }

        public IEnumerator<T> GetEnumerator() => ((IEnumerable<T>)_items).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
