/*
 * Declares synchronous page setup and teardown hooks, unlike the asynchronous group pair.
 */
namespace TaskNavigation.Navigation
{
    public interface IPageModel
    {
        void InitializePage();
        void TerminatePage();
    }
}
