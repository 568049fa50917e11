/*
 * A pair of hooks called when an object is attached or detached.
 */
namespace WelneLio.ComponentModel
{
    public interface IAttachable
    {
        void OnAttaching();
        void OnDetaching();
    }
}
