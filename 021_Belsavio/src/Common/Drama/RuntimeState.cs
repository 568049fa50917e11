namespace Belsavio.Common.Drama
{
    /// <summary>
    /// How the dramas run: played in the game, or previewed, where a drama scene is not shown.
    /// </summary>
    public enum RuntimeState
    {
        PLAY,
        PREVIEW
    }
}
