using System.Threading;
using System.Threading.Tasks;
using Belsavio.Dialog;
using Belsavio.Pages.Startup;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using TaskNavigation.Behaviours;

namespace Belsavio.Pages.Valiant
{
    /// <summary>
    /// Page that plays the summon movie after a hero change.
    /// </summary>
    [DataContextType(typeof(ValiantSummonPageModel))]
    public class ValiantSummonPage : PageViewBase<MainScene>, IDialogUser
    {
        public ValiantSummonPageModel ViewModel => (ValiantSummonPageModel)DataContext;

        /// <summary>
        /// Completes when the movie dialog has played and closed.
        /// </summary>
        public Task AwaitEndMovie(CancellationToken ct)
        {
            var groupModel = ViewModel.GroupModel;
            var movie = new MoviePlayerDialogModel(groupModel.OptionModel, AssetManagerExtensions.SummonedMovieName, groupModel.QuestModel.MovieVolume);
            return this.GetDialogGroup().ShowModalDialogAsync(movie, ct);
        }
    }
}
