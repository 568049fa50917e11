/*
 * Returns the resource itself rather than its path. It hands caching to an inner
 * StoragedPathResourceLoader built on the same loader, storage and serializer, then reads the
 * cached file back and deserializes it. Every call therefore reads from storage, even right after
 * a download.
 */
using WelneLio.Storage;
using System;
using System.Threading.Tasks;

namespace WelneLio.Loader
{
    public class StoragedResourceLoader<T> : FilterResourceLoader<T, T>
    {
        private readonly StoragedPathResourceLoader<T> _storagePathLoader;

        public StoragedResourceLoader(IResourceLoader<T> loader, IStorage storage, IBinarySerializer<T> serializer) : base(loader)
        {
            this._storagePathLoader = new StoragedPathResourceLoader<T>(loader, storage, serializer);
        }

        async public override Task<T> LoadAsync() {
            var path = await this._storagePathLoader.LoadAsync();
            var result = await LoadFromStorage(path);
            return result;
        }

        async private Task<T> LoadFromStorage(string path) {
            // Fails if the file disappeared between caching and reading.
            if (!_storagePathLoader.IsCached) throw new ResourceLoaderException("リソースの保存に失敗しました。", ResourceInfo.Url);

            using (var s = _storagePathLoader.Storage.OpenRead(path)) {
                var buffer = new byte[s.Length];
                s.Read(buffer, 0, buffer.Length);
                // Deserialize runs synchronously; Task.FromResult only wraps its value.
                var result = await Task.FromResult(_storagePathLoader.Serializer.Deserialize(buffer));
                return result;
            }
        }
    }
}
