/*
 * Loads a resource into storage once and returns the path of the cached file. LoadAsync checks
 * whether the file exists; if not, it clears the resource's folder, loads through the wrapped
 * loader, and writes the bytes under a per-path semaphore. Raw byte arrays are written as-is and
 * other values are serialized first. The written file is read back, and its MD5 hex must match the
 * version unless the URL ends in ".png". On failure the file is deleted and the error is rethrown,
 * wrapped with diagnostics.
 */
using GeneratedCommon.Tasks;
using WelneLio.Storage;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;

namespace WelneLio.Loader
{
    public class StoragedPathResourceLoader<T> : FilterResourceLoader<T, string>
    {
        private readonly string FolderPath;
        /// <summary>
        /// One semaphore per file path, guarded by locking the dictionary itself; as a static of a
        /// generic class it is shared only among loaders with the same T.
        /// </summary>
        static Dictionary<string, SemaphoreSlim> _lockByFile = new Dictionary<string, SemaphoreSlim>();

        public IStorage Storage { get; }
        public IBinarySerializer<T> Serializer { get; set; }
        /// <summary>
        /// Checks existence only; content is verified when the file is written, not here.
        /// </summary>
        public bool IsCached => this.Storage.Exists(FilePath);
        public string FilePath { get; }



        public StoragedPathResourceLoader(IResourceLoader<T> loader, IStorage storage, IBinarySerializer<T> serializer) : this(loader, storage, serializer, loader.ResourceInfo.ToFilePath()) { }

        public StoragedPathResourceLoader(IResourceLoader<T> loader, IStorage storage, IBinarySerializer<T> serializer, string filePath) : base(loader) {
            this.Storage = storage;
            this.Serializer = serializer;
            this.FilePath = filePath;
            // Folder of the cache file; RemoveOldCaches empties it before a fresh load, so other
            // cached versions of the resource are discarded.
            this.FolderPath = Path.GetDirectoryName(this.FilePath);
        }

        async override public Task<string> LoadAsync() {
            // An existing file is reused without revalidation; the returned path is the same
            // either way.
            if (!IsCached) {
                await LoadAndCache();
            }
            return FilePath;
        }
        async private Task<T> LoadAndCache() {
            // Clearing comes first, so a failed load leaves the folder empty and the next call
            // retries.
            RemoveOldCaches();

            var result = await Loader.LoadAsync();

            await SaveToStorage(result);

            return result;
        }
        private void RemoveOldCaches() {
            var targetFolder = Storage.OpenFolder(FolderPath);
            targetFolder.DeleteAll();
        }


        async private Task SaveToStorage(T data) {
            Exception error = null;
            byte[] savedBuffer = null;
            var isLocked = false;

            var writeLockSemaphore = GetFileLockSemaphore(this.FilePath);

            try {

                if (data == null) throw new ArgumentException("data is must.", nameof(data));

                // A byte[] result is written unchanged; anything else goes through Serializer on a
                // pool thread.
                var buffer = data as byte[] ??  await Task.Run(() => Serializer.Serialize(data));
                savedBuffer = buffer;
                buffer = null;

                if (savedBuffer == null) throw new ArgumentException("buffer is must.", nameof(buffer));

                //  lock
                await writeLockSemaphore.WaitAsync();
                // Recorded so that finally releases only a semaphore actually acquired; errors
                // before WaitAsync skip the release.
                isLocked = true;

                using (var s = Storage.OpenWrite(FilePath)) {
                    await s.WriteAsync(savedBuffer, 0, savedBuffer.Length);
                }

                // Reads back what was just written and checks it against the version, so a bad
                // write counts as a failure.
                ValidateFromFile(FilePath);
            }
            catch (Exception ex) {
                error = ex;
                // Removes any partial or rejected file so that IsCached reports false for it
                // afterwards.
                Storage.Delete(FilePath);
            }
            finally {
                // release lock
                if (isLocked) writeLockSemaphore.Release();
            }

            // Thrown after the lock is released, with the original error as the inner exception
            // and a note of which inputs were null.
            if (error != null) { throw new Exception($"\r\nFilePath: '{FilePath}'\r\nStorage is not null: '{Storage != null}'\r\nStorage type is: '{Storage}'\r\nSerializer is not null: '{Serializer != null}'\r\nSerializer type is: '{Serializer}'\r\nData is not null: '{data != null}'\r\nBuffer is not null: '{savedBuffer != null}'\r\n", error); }

        }

        private SemaphoreSlim GetFileLockSemaphore(string filePath) {
            SemaphoreSlim writeLockSemaphore = null;
            lock (_lockByFile) {
                {
                    if (!_lockByFile.TryGetValue(filePath, out writeLockSemaphore)) {
                        // Created with count one on first use of a path, so it acts as a mutex for
                        // that file.
                        _lockByFile.Add(FilePath, writeLockSemaphore = new SemaphoreSlim(1));
                    }
                }
            }
            return writeLockSemaphore;
        }

        private void ValidateFromFile(string filePath) {
            using (var stream = Storage.OpenRead(filePath)) {
                var buffer = new byte[stream.Length];
                stream.Read(buffer, 0, buffer.Length);
                Validate(buffer);
            }
        }
        private void Validate(byte[] buffer) {
            // Resources whose URL ends in ".png" skip the hash check.
            if (this.Loader.ResourceInfo.Url.EndsWith(".png")) return;

            var md5 = MD5.Create();
            var hash = md5.ComputeHash(buffer);
            // Lowercase hex, two characters per byte, giving 32 characters for MD5; the comparison
            // ignores case, so an uppercase version also matches.
            var computedHash = string.Concat(hash.Select(b => b.ToString("x2")).ToArray());
            if (!string.Equals(computedHash, this.ResourceInfo.Version, StringComparison.CurrentCultureIgnoreCase)) {
                // Clears the whole resource folder before throwing; the catch in SaveToStorage
                // then also deletes the file.
                new StoragedResourceDeleter(this.ResourceInfo, this.Storage).Delete();
                throw new ResourceLoaderException($"ダウンロードしたリソースのバージョンが異なります。\r\n  ResourceInfo.Version: '{this.Loader.ResourceInfo.Version}'\r\n  ComputedHash: '{computedHash}'", this.ResourceInfo.Url);
            }
        }
    }
    internal static class StreamExtensions {
        /// <summary>
        /// Wraps the Begin/End asynchronous pattern in a Task: the TaskCompletionSource travels as
        /// state, is recovered from AsyncState in the callback, and faults if EndWrite throws.
        /// </summary>
        public static Task WriteAsync(this Stream s, byte[] buffer, int offset, int count) {
            var tcs = new TaskCompletionSource<object>();
            s.BeginWrite(buffer, offset, count, x => {
                var otcs = (TaskCompletionSource<object>)x.AsyncState;
                try {
                    s.EndWrite(x);
                    otcs.TrySetResult(null);
                }
                catch (Exception ex) {
                    otcs.TrySetException(ex);
                }
            }, tcs);
            return tcs.Task;
        }
    }
}
