namespace Belsavio.Common
{
    /// <summary>
    /// Display model of one announcement document entry.
    /// </summary>
    public interface IDocumentItemContentModel
    {
    }
}
