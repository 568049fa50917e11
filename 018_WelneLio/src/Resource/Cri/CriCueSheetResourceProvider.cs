using System.Collections.Generic;
using System.Threading.Tasks;

namespace WelneLio.Resource.Cri
{
    /// <summary>
    /// Holds the cue sheets written to it (by a ResourceFinder), under the root path plus the name.
    /// </summary>
    public class CriCueSheetResourceProvider : IWritableResourceProvider
    {
        readonly string _rootPath;

        readonly MemoryResourceProvider _cueSheets = new MemoryResourceProvider();

        public CriCueSheetResourceProvider(string rootPath = "")
        {
            _rootPath = rootPath;
        }

        public Task<T> LoadAsync<T>(string path) => _cueSheets.LoadAsync<T>(_rootPath + path);

        public Task<IEnumerable<T>> LoadAllAsync<T>(string path) => _cueSheets.LoadAllAsync<T>(_rootPath + path);

        public Task WriteAsync(string path, object obj) => _cueSheets.WriteAsync(_rootPath + path, obj);

        public void Dispose() => _cueSheets.Dispose();
    }
}
