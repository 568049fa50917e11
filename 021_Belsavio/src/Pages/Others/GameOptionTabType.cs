namespace Belsavio.Pages.Others
{
    /// <summary>
    /// Tabs of the game option page; the values index the view's tab toggles.
    /// </summary>
    public enum GameOptionTabType
    {
        Playing,
        Environment,
        Notification,
        General
    }
}
