/*
 * Picks a loader for a described resource from its content type. A download loader, wrapped by a
 * storage-backed loader when storage is given, is built first and then wrapped by an asset-bundle
 * or texture loader, or returned as is for raw binary.
 */
using WelneLio.Storage;
using System;

namespace WelneLio.Loader.Unity
{
    public static class IResourceInfoExtensions
    {
        public static IResourceLoader GetLoader(this IResourceInfo info, IStorage storage)
        {
            // The byte loader is built before the switch, so the recognized types share one
            // download and storage path.
            var loader = info.GetBytesLoader(storage);

            switch (info.ContentType)
            {
                case "application/vnd.unity":
                    {
                        return new AssetBundleLoader(loader, info, storage);
                    }

                case "image/png":
                case "image/jpeg":
                case "image/gif":
                    {
                        return new Texture2DLoader(loader, info, storage);
                    }

                case "application/octet-stream":
                    {
                        return loader;
                    }

                // Any other content type, including null, yields null, so callers must check the
                // result.
                default:
                    {
                        return null;
                    }
            }
        }

        public static IResourceLoader<byte[]> GetBytesLoader(this IResourceInfo info, IStorage storage)
        {
            var innerLoader = new WWWLoader(info) { Timeout = TimeSpan.FromSeconds(60) };

            // With no storage, the download loader is returned directly.
            var loader = storage != null
                ? new StoragedResourceLoader<byte[]>(innerLoader, storage, new ThroughBinarySerializer())
                : (IResourceLoader<byte[]>)innerLoader;

            return loader;
        }
    }
}
