// Stand-in for the game engine: text layout and scrollbars of the UI.
// No font is measured: as Text does, a character is taken as fontSize wide and a line as fontSize * lineSpacing high.
using System;

namespace UnityEngine
{
    public struct TextGenerationSettings
    {
        public int fontSize;
        public float lineSpacing;
        public Vector2 generationExtents;
        public bool generateOutOfBounds;
    }

    public class TextGenerator
    {
        public int characterCountVisible { get; private set; }

        /// <summary>Lays the text out in the extents: characterCountVisible is how many characters fit.</summary>
        public bool Populate(string str, TextGenerationSettings settings)
        {
            var text = str ?? "";
            var fit = settings.generateOutOfBounds ? text.Length : LinesThatFit(settings) * CharactersPerLine(settings);
            characterCountVisible = Math.Min(text.Length, fit);
            return true;
        }

        public float GetPreferredHeight(string str, TextGenerationSettings settings)
        {
            var perLine = CharactersPerLine(settings);
            var lines = 0;
            foreach (var line in (str ?? "").Split('\n'))
                lines += Math.Max(1, (line.Length + perLine - 1) / perLine);
            return lines * LineHeight(settings);
        }

        static float LineHeight(TextGenerationSettings s) => s.fontSize * (s.lineSpacing > 0 ? s.lineSpacing : 1f);
        static int CharactersPerLine(TextGenerationSettings s) => Math.Max(1, (int)(s.generationExtents.x / Math.Max(1, s.fontSize)));
        static int LinesThatFit(TextGenerationSettings s) => Math.Max(1, (int)(s.generationExtents.y / Math.Max(1f, LineHeight(s))));
    }
}

namespace UnityEngine.UI
{
    public class Scrollbar : Selectable
    {
        public float value { get; set; }
        public float size { get; set; } = 1f;
    }
}
