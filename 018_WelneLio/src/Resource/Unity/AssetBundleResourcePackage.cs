/*
 * Adapts a loader that yields a Unity AssetBundle into a resource package. Each call loads the
 * bundle through the loader and pulls out one asset, or all assets, of the requested type. It then
 * schedules the bundle to be unloaded one frame later with Unload(false), which leaves the
 * extracted assets usable.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace WelneLio.Resource.Unity
{
    public class AssetBundleResourcePackage : IResourcePackage
    {
        private WelneLio.Loader.IResourceLoader _loader;

        public AssetBundleResourcePackage(WelneLio.Loader.IResourceLoader loader)
        {
            _loader = loader;
        }

        public Task<object> LoadAsync(string name, System.Type type) => LoadAsset(name, type);

        public Task<IEnumerable<object>> LoadAllAsync(System.Type type) => LoadAllAssets(type);

        private async Task<object> LoadAsset(string name, System.Type type)
        {
            var loaded = await _loader.LoadAsync();
            var assetBundle = loaded as UnityEngine.AssetBundle;
            // A loader result that is not an AssetBundle, null included, is returned as the asset
            // itself.
            if (assetBundle == null) return loaded;
            // A null or empty name picks the first entry of GetAllAssetNames.
            var asset = (string.IsNullOrEmpty(name))
                        ? assetBundle.LoadAsset(assetBundle.GetAllAssetNames()[0], type)
                        : assetBundle.LoadAsset(name, type);
            // Unloading waits one frame and passes false, so the returned asset stays valid while
            // the bundle itself is released.
            TaskHelper.DelayFrame(1).GetAwaiter().OnCompleted(() => assetBundle.Unload(false));
            return asset;
        }

        private async Task<IEnumerable<object>> LoadAllAssets(System.Type type)
        {
            // A non-null result is cast straight to AssetBundle, and a null result returns null
            // rather than an empty sequence.
            var assetBundle = (UnityEngine.AssetBundle)await _loader.LoadAsync();
            if (assetBundle == null) return null;
            var assets = assetBundle.LoadAllAssets(type);
            TaskHelper.DelayFrame(1).GetAwaiter().OnCompleted(() => assetBundle.Unload(false));
            return assets.Cast<object>();
        }
    }
}
