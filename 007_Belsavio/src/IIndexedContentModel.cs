/*
 * Lets a content model carry a settable integer position index.
 */
namespace Belsavio
{
    public interface IIndexedContentModel
    {
        int Index { get; set; }
    }
}
