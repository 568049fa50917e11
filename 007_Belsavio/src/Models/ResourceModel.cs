/*
 * Keeps a dictionary of resource information that Resolve rebuilds, and resolves asset paths
 * against it. Resolve skips infos with no content type. It builds each URL from the root, the
 * version and the relative URL, and keys the entry by the lower-cased file name without extension.
 * Lookups turn a path into a key by replacing '/' with '~' and lower-casing it. GetResourceInfos
 * returns the exact match followed by its split parts, found by matching keys with a ".part"
 * suffix. ResourcesVersion holds the version passed to the last Resolve.
 */
using GeneratedCommon;
using WelneLio.Loader;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Belsavio.Models
{
    /// <summary>
    /// リソース管理クラス
    /// </summary>
    public class ResourceModel
    {
        /// <summary>
        /// Keys are lower-case file names without extension, as produced by GetResourcePath.
        /// </summary>
        Dictionary<string, IResourceInfo> _resourceDictionary { get; }

        /// <summary>
        /// リソース情報を列挙する。
        /// </summary>
        public IEnumerable<IResourceInfo> ResourceInfos => _resourceDictionary.Values.Cast<IResourceInfo>();

        /// <summary>
        /// IResourceInfo の URL から拡張子を除いたファイル名を小文字で返します。
        /// </summary>
        public static string GetResourcePath(IResourceInfo info) => Path.GetFileNameWithoutExtension(info.Url).ToLower();

        public string ResourcesVersion { get; private set; }

        internal ResourceModel()
        {
            _resourceDictionary = new Dictionary<string, IResourceInfo>();
        }

        /// <summary>
        /// アセットのパスを解決して IResourceInfo を取得する。
        /// </summary>
        /// <param name="path">リソースパス(例:Extra/Section_point)</param>
        /// <returns>IResourceInfo 未ロードであれば null</returns>
        public IResourceInfo GetResourceInfo(string path)
        {
            IResourceInfo info;
            // On a miss, TryGetValue leaves info null, and that null is returned.
            _resourceDictionary.TryGetValue(ResourcePathToName(path), out info);
            return info;
        }

        /// <summary>
        /// アセットのパスを解決して、アセット情報を取得する＋分割されたアセットも取得する。
        /// </summary>
        /// <param name="path">リソースパス(例:Extra/Section_point)</param>
        /// <returns>ResourceInfo の配列</returns>
        public IEnumerable<IResourceInfo> GetResourceInfos(string path)
        {
            var info = GetResourceInfo(path);
            if (info != null)
            {
                yield return info;
            }

            // Split parts are yielded even when no unsplit entry exists under the exact name.
            foreach (var item in GetSplitedResourceInfos(path))
            {
                yield return item;
            }
        }
        
        /// <summary>
        /// 分割されたリソースのパスから、マージファイルの名前を取得する。
        /// </summary>
        /// <param name="splitedFilePath"></param>
        /// <returns></returns>
        public static string ToMergedFilePath(string splitedFilePath)
        {
            // umu.part1u4.sqplk → umu.sqplk
            return Regex.Replace(splitedFilePath, "(.*\\.)(part\\d*\\.)(.*)", "$1$3");
        }

        /// <summary>
        /// 分割されたアセットのパスを解決して、アセット情報を取得する
        /// </summary>
        /// <param name="path">リソースパス(例:Extra/Section_point)</param>
        /// <returns>分割されたアセットの IResourceInfo</returns>
        internal IEnumerable<IResourceInfo> GetSplitedResourceInfos(string path) =>
               _resourceDictionary.Keys
                .Select(x => Regex.Match(x, string.Format(@"{0}\.part(\d*)", ResourcePathToName(path))))
                .Where(x => x.Success)
                .OrderBy(x => x.Value)
                .Select(x => GetResourceInfo(x.Value));

        /// <summary>
        /// リソースの情報を調べる。
        /// </summary>
        internal void Resolve(string assetRootUrl, IResourceInfo[] infos, string resourcesVersion)
        {
            ResourcesVersion = resourcesVersion;
            // Cleared first so that entries from an earlier Resolve do not survive.
            _resourceDictionary.Clear();
            foreach (var info in infos.Where(x=> !string.IsNullOrEmpty(x.ContentType)))
            {
                // For example, root R, version 3 and url a/b.bin give R/3/a/b.bin.
                var url = assetRootUrl + "/" + info.Version + "/" + info.Url;
                // Only the file name is used as the key, so a later info with the same file name
                // replaces an earlier one.
                _resourceDictionary[GetResourcePath(info)] = new WelneLio.Loader.ResourceInfo(info.Version, url, info.ContentType);
            }
        }


        /// <summary>
        /// リソースパスを名前(辞書のキー)に変換する。
        /// 一緒にしているのはロード後のリソース解決が辞書を引くことで行われているため。
        /// </summary>
        /// <param name="path">リソースパス</param>
        /// <returns></returns>
        internal static string ResourcePathToName(string path)
        {
            // For example, "Extra/Section_point" becomes "extra~section_point".
            return path.Replace('/', '~').ToLower();
        }
    }
}
