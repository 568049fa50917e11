/*
 * Combines a persistent and a cache IStorage into a single storage. Reads prefer the persistent
 * store and fall back to the cache, and existence checks and deletions look at both stores.
 * Writes, file listings and folder listings use only the persistent store. OpenFolder pairs the
 * same subfolder of both stores, so these rules hold at every depth. Migrate moves cache files
 * into the persistent store for known folders outside a skip list, deleting each cache copy once
 * it is copied or found already present.
 */
namespace Belsavio.Storage {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using WelneLio.Storage;
    using Belsavio.Models;

    public class RedundantStorage : IStorage {
        IStorage _persistentStorage;
        IStorage _cacheStorage;

        public RedundantStorage(IStorage persistentStorage, IStorage cacheStorage) {
            _persistentStorage = persistentStorage;
            _cacheStorage = cacheStorage;
        }

        /// <summary>
        /// Folders whose cache files Migrate leaves untouched.
        /// </summary>
        static readonly HashSet<string> IgnoreMigrationStorageFolders = new HashSet<string> {
            "AssetBundle",
            "Development/DebugInfo",
            "Development/ForceLogin",
            "Metaps",
            "Payment",
        };

        public IStorage OpenFolder(string path) {
            // Both stores open the same relative path, so the new instance keeps the same pairing
            // one level down.
            RedundantStorage storage = new RedundantStorage(_persistentStorage.OpenFolder(path), _cacheStorage.OpenFolder(path));
            return storage;
        }

        public Stream OpenRead(string path) {
            // The persistent copy wins when a path exists in both stores.
            if (_persistentStorage.Exists(path)) {
                return _persistentStorage.OpenRead(path);
            }
            return _cacheStorage.OpenRead(path);
        }

        public Stream OpenWrite(string path) {
            // Writes never go to the cache, so new data lands only in persistent storage.
            return _persistentStorage.OpenWrite(path);
        }

        public void Delete() {
            _persistentStorage.Delete();
            _cacheStorage.Delete();
        }

        public void Delete(string path) {
            // Each store is checked first, so a path missing from one store is simply skipped.
            if (_persistentStorage.Exists(path)) {
                _persistentStorage.Delete(path);
            }
            if (_cacheStorage.Exists(path)) {
                _cacheStorage.Delete(path);
            }
        }

        public bool Exists(string path) {
            return _persistentStorage.Exists(path) || _cacheStorage.Exists(path);
        }

        public void Move(string sourceFileName, string destFileName) {
            // Move and Copy always throw NotSupportedException for this combined storage.
            throw new NotSupportedException();
        }

        public void Copy(string sourceFileName, string destFileName, bool overwrite) {
            throw new NotSupportedException();
        }

        public IEnumerable<string> GetFiles() {
            // Files that exist only in the cache are not listed, even though Exists and OpenRead
            // find them.
            return _persistentStorage.GetFiles();
        }

        public IEnumerable<string> GetFolders() {
            return _persistentStorage.GetFolders();
        }

        public void Migrate() {
            // Iterates the keys of StorageFolderNames, minus the ignore list.
            foreach (var folderName in StorageFolderNames.Keys.Where(x => !IgnoreMigrationStorageFolders.Contains(x))) {
                var cacheFolder = _cacheStorage.OpenFolder(folderName);
                var persistentFolder = _persistentStorage.OpenFolder(folderName);
                foreach (var file in cacheFolder.GetFiles()) {
                    // The try wraps one file at a time, so a failure leaves that file in the cache
                    // while the loop goes on to the next file.
                    try {
                        var fileName = Path.GetFileName(file);
                        // An existing persistent file is kept; the cache copy is then deleted
                        // without overwriting it.
                        if (!persistentFolder.Exists(fileName)) {
                            persistentFolder.Write(fileName, cacheFolder.ReadBytes(fileName));
                        }

                        // cacheFolder からは削除する。
                        cacheFolder.Delete(fileName);
                    } catch (Exception) {
                        // cacheFolder からコピーできなかった場合は消さない (別プロセスで開いているかもしれない)
                    }
                }
            }
        }
    }
}
