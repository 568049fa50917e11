namespace Belsavio
{
    /// <summary>
    /// Fixed settings of the client.
    /// </summary>
    public static class Config
    {
        /// <summary>The share of the movie volume a cutscene plays at: 0.8 gives 0.4.</summary>
        public const float SceCutsceneVolumeRate = 0.5f;
    }
}
