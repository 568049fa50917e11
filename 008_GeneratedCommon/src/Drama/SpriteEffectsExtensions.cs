/*
 * Flag tests on an optional SpriteEffects value. Null counts as no flip, and each test ignores the
 * other flag, so both can be true.
 */
namespace GeneratedCommon.Drama
{
    public static class SpriteEffectsExtensions
    {
        public static bool IsFlipHorizontally(this SpriteEffects? effets)
        {
            return effets != null && (effets.Value & SpriteEffects.FlipHorizontally) != 0;
        }

        public static bool IsFlipVertically(this SpriteEffects? effets)
        {
            return effets != null && (effets.Value & SpriteEffects.FlipVertically) != 0;
        }
    }
}
