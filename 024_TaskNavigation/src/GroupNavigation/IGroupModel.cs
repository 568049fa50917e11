/*
 * Declares asynchronous setup and teardown hooks for a group model.
 */
using System.Threading.Tasks;

namespace TaskNavigation.GroupNavigation
{
    public interface IGroupModel
    {
        Task InitializeGroupAsync();
        Task TerminateGroupAsync();
    }
}
