/*
 * Fixed 8-bit RGBA colors at full opacity, shared as static readonly Color32 values.
 */
using UnityEngine;

namespace Belsavio
{
    public static class ColorConstants
    {
        /// <summary>
        /// Black and Gray are not neutral tones, so choose a color by its channel values rather
        /// than its name.
        /// </summary>
        public static readonly Color32 Black = new Color32(54, 42, 21, 255);
        public static readonly Color32 Red = new Color32(205, 0, 0, 255);
        public static readonly Color32 LightRed = new Color32(255, 36, 36, 255);
        public static readonly Color32 Green = new Color32(20, 139, 22, 255);
        public static readonly Color32 Gray = new Color32(0, 102, 153, 255);
        public static readonly Color32 White = new Color32(255, 255, 255, 255);
    }
}
