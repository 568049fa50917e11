/*
 * One-way converter that loads a Texture2D by relative path from the "Textures/" folder under
 * Resources; ConvertBack is not supported.
 */
using UnityEngine;
using System;

namespace WelneLio.UI.Converters
{
    public static class LoadTexture2D
    {
        public static Texture2D Convert(string path)
        {
            return Resources.Load<Texture2D>($"Textures/{path}");
        }

        public static string ConvertBack(Texture2D dummy)
        {
            throw new NotSupportedException();
        }
    }
}
