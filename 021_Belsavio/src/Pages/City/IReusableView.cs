namespace Belsavio.Pages.City
{
    /// <summary>
    /// Marks a city view that is kept and handed a new data context instead of being made anew.
    /// </summary>
    public interface IReusableView
    {
    }
}
