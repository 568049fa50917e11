namespace Belsavio.Pages.Others
{
    /// <summary>
    /// The button pressed on the others page, and the screen the group opens on.
    /// </summary>
    public enum OthersState
    {
        Top,
        Ranking,
        Logout,
        WorldSelection,
        SystemGift,
        Blacklist,
        GameOption,
        Event,
        Announcement,
        Profile,
        Help,
        Account,
        Support
    }
}
