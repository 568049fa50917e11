namespace Belsavio
{
    /// <summary>
    /// Where the effect prefabs lie among the hero assets.
    /// </summary>
    public static class VfxPaths
    {
        /// <summary>The level-up effect that shows the hero's portrait and name.</summary>
        public const string ValiantLevelup = "Levelup/ValiantLevelup";

        /// <summary>The level-up effect for a unit with no portrait.</summary>
        public const string UnitLevelup = "Levelup/UnitLevelup";
    }
}
