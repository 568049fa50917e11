namespace Belsavio.Pages.Field
{
    /// <summary>
    /// How a map dialog is closed when its selection is cancelled.
    /// </summary>
    public enum DialogCloseMode
    {
        Cancel,
        Close,
    }
}
