/*
 * Singly linked node holding a class item and a settable Next link.
 */
namespace WelneLio.Collections
{
    public interface INode<T>
        where T : class
    {
        T Item { get; }

        INode<T> Next { get; set; }
    }
}
