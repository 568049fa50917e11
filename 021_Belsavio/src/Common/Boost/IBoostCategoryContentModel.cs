namespace Belsavio.Common.Boost
{
    /// <summary>
    /// Display model of one category row of the boost dialog.
    /// </summary>
    public interface IBoostCategoryContentModel
    {
    }
}
