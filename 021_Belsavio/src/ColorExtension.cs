/*
 * Converts data-model colours to Unity colours and wraps strings in Unity rich-text color or size
 * tags. ToRichText with a colour relies on ToHex for the code inside the tag.
 */
namespace Belsavio {
    using System.Linq;
    using UnityEngine;

    public static class ColorExtension {
        public static Color ToUnityColor(this DataModels.Color col) {

            // Channels run 0–255 and are divided by 255f, and a missing alpha means fully opaque.
            // For example, R=255, G=0, B=0 with no A gives (1, 0, 0, 1).
            return new Color (col.R/255f, col.G/255f, col.B/255f, col.A.HasValue ==true ? col.A.Value/255f: 1f);
        }

        public static string ToHex(this Color color) {
            // Convert from float RGB values between 0 and 1 to integer values between 0 and 255.
            var c32 = (Color32)color;
            // The Color32 cast gives bytes, and X2 pads each to two uppercase hex digits; alpha is
            // dropped, so pure red gives "#FF0000".
            return "#" + c32.r.ToString("X2") + c32.g.ToString("X2") + c32.b.ToString("X2");
        }

        public static string ToRichText(this string text, Color color) {
            return "<color=" + color.ToHex() + ">" + text + "</color>";
        }

        public static string ToRichText(this string text, float size) {
            // The float is inserted through its own ToString, so size 24 on "Hi" gives
            // "<size=24>Hi</size>".
            return "<size=" + size + ">" + text + "</size>";
        }
    }
}
