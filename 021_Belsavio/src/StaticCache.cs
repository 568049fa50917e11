using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using GeneratedCommon.Tasks;
using Belsavio.Pages;
using Belsavio.ResourceModel;

namespace Belsavio
{
    /// <summary>
    /// Hero textures downloaded by image id and kept, so that effects can show them by id alone.
    /// </summary>
    public static class StaticCache
    {
        static readonly Dictionary<int, Texture2D> Textures = new Dictionary<int, Texture2D>();

        public static Task DownloadAsync(int imageId)
        {
            return MainScene.Current.AssetManager.GetHeroHeaderTextureAsync(imageId).OnSuccess(texture => { Textures[imageId] = texture; });
        }

        /// <summary>
        /// Null until the texture of that id has been downloaded.
        /// </summary>
        public static Texture2D GetTexture(int imageId)
        {
            return Textures.TryGetValue(imageId, out var texture) ? texture : null;
        }
    }
}
