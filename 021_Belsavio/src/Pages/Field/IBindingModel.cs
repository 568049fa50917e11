namespace Belsavio.Pages.Field
{
    /// <summary>
    /// Marks a model that a view binds to as its data context.
    /// </summary>
    public interface IBindingModel
    {
    }
}
