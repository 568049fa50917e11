using System.Threading.Tasks;
using TaskNavigation.Behaviours;
using WelneLio.UI.Controls;

namespace Belsavio.Pages
{
    /// <summary>
    /// What a modal progress stands for.
    /// </summary>
    public enum ModalProgressFormMode
    {
        RequestingOrBeingProcessed,
    }

    /// <summary>
    /// The icon a modal progress shows.
    /// </summary>
    public enum ProgressIcon
    {
        WaitProcessing,
    }

    public static class ModalProgressExtensions
    {
        /// <summary>
        /// Holds the scene's loading indicator over the screen until the task ends.
        /// </summary>
        public static Task ShowModalProgress(this PageViewBase x, ModalProgressFormMode mode, ProgressIcon icon, Task task)
        {
            return x.GetDataBagValue<ILoading>().LoadingOn(_ => task, x.NavigationToken);
        }
    }
}
