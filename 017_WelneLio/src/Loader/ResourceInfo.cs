/*
 * Holds a resource's version, URL and content type, set once by the constructor and exposed
 * read-only through GeneratedCommon.IResourceInfo.
 */
using System;

namespace WelneLio.Loader {
    public class ResourceInfo : GeneratedCommon.IResourceInfo {
        public ResourceInfo(string version, string url, string contentType) {
            Version = version;
            Url = url;
            ContentType = contentType;
        }

        public string Version { get; }
        public string Url { get; }
        public string ContentType { get; }
    }
}
