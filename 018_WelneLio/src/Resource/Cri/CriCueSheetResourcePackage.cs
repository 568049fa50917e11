using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using WelneLio.Loader;

namespace WelneLio.Resource.Cri
{
    /// <summary>
    /// A cue sheet (.acb) whose loader gives its file path below basePath; it loads as that full path.
    /// </summary>
    public class CriCueSheetResourcePackage : IResourcePackage
    {
        readonly string _basePath;
        readonly IResourceLoader<string> _acbLoader;

        public string CueSheetName { get; }

        public CriCueSheetResourcePackage(string basePath, IResourceLoader<string> acbLoader, string cueSheetName)
        {
            _basePath = basePath;
            _acbLoader = acbLoader;
            CueSheetName = cueSheetName;
        }

        public async Task<object> LoadAsync(string name, Type type)
        {
            var acbPath = await _acbLoader.LoadAsync();
            return string.IsNullOrEmpty(_basePath) ? acbPath : _basePath + "/" + acbPath;
        }

        public async Task<IEnumerable<object>> LoadAllAsync(Type type) => new[] { await LoadAsync(null, type) };
    }
}
