/*
 * Holds a fixed list of relative .acb paths: one main-theme BGM file, three sound effects and six
 * title-call voice files.
 */
namespace Belsavio.ResourceModel {
    public static class StreamingAssetsFiles {
        /// <summary>
        /// The array is public and not readonly, so both the field and its entries can be replaced
        /// at run time.
        /// </summary>
        public static string[] EmbeddedFiles = new string[] {
            "Sounds/BGM/MainTheme.acb",
            "Sounds/SE/Cancel.acb",
            "Sounds/SE/Ok.acb",
            "Sounds/SE/OkSmall.acb",
            "Voice/TitleCall/B.acb",
            "Voice/TitleCall/C.acb",
            "Voice/TitleCall/H.acb",
            "Voice/TitleCall/J.acb",
            "Voice/TitleCall/K.acb",
            "Voice/TitleCall/T.acb"
        };
    }
}
