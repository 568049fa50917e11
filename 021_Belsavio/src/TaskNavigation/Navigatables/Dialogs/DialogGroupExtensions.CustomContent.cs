using System.Threading;
using System.Threading.Tasks;
using Belsavio.Views.Ranking;

namespace TaskNavigation.Navigatables.Dialogs
{
    public static partial class DialogGroupExtensions
    {
        /// <summary>
        /// Shows the ranking dialog of the content under the title, beside any modal dialog; completes
        /// when it is closed.
        /// </summary>
        public static Task ShowCustomContentDialogAsync(this DialogGroup group, string title, RankingDialogModel content, CancellationToken ct)
        {
            content.Title = title;
            return group.ShowDialogAsync(content, ct);
        }
    }
}
