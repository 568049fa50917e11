using System.Threading.Tasks;
using Belsavio.Dialog;

namespace Belsavio.Views.Ranking
{
    /// <summary>
    /// A ranking dialog to show: Push shows it through the dialog group of the view that pushes it.
    /// </summary>
    public class RankingDialogParameter
    {
        public RankingDialogModel DataItems { get; set; }

        public Task Push(IDialogUser user)
        {
            return user.GetDialogGroup().ShowDialogAsync(DataItems);
        }
    }
}
