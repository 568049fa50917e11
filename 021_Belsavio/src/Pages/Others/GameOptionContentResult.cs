namespace Belsavio.Pages.Others
{
    /// <summary>
    /// What a game option content asks its page to do.
    /// </summary>
    public enum GameOptionContentResult
    {
        None,
        PreloadAsset,
        ChangeLanguageAndLogout
    }
}
