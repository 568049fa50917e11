namespace Belsavio.Pages.Valiant
{
    /// <summary>
    /// The status page's tabs, in the order of its toggles.
    /// </summary>
    public enum ValiantStatusTabType
    {
        Info,
        Bonus,
        Ability,
    }
}
