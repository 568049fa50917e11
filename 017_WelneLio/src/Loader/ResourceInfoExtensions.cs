/*
 * Derives cache locations from a resource: the folder is the last segment of its URL, the file
 * inside it is named after its version plus ".cache", and IsCached asks storage whether that file
 * exists.
 */
using WelneLio.Storage;
using System;
using System.IO;

namespace WelneLio.Loader
{
    static public class ResourceInfoExtensions
    {
        static public string ToFolderPath(this GeneratedCommon.IResourceInfo resourceInfo) => Path.GetFileName(resourceInfo.Url);
        static public string ToFilePath(this GeneratedCommon.IResourceInfo resourceInfo)
        {
            var fileName = resourceInfo.Version + ".cache";
            var filePath = Path.Combine(resourceInfo.ToFolderPath(), fileName);
            return filePath;
        }

        static public bool IsCached(this GeneratedCommon.IResourceInfo info, IStorage storage) => storage.Exists(info.ToFilePath());
    }
}
