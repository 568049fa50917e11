namespace Belsavio.Pages.Field
{
    /// <summary>
    /// Marks a model that a content view of the field shows.
    /// </summary>
    public interface IContentModel
    {
    }
}
