namespace Belsavio.Pages.Valiant
{
    /// <summary>
    /// What the hero list is opened for: changing the current hero or choosing a story to read.
    /// </summary>
    public enum ValiantSelectionMode
    {
        None,
        Change,
        Story,
    }
}
