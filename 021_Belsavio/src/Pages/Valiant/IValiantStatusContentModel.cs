namespace Belsavio.Pages.Valiant
{
    /// <summary>
    /// An entry of the status page's content list (profile, bonus category or core ability).
    /// </summary>
    public interface IValiantStatusContentModel
    {
    }
}
