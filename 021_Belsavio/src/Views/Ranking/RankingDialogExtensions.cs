using System.Threading;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Pages;
using TaskNavigation.Navigatables.Dialogs;
using WelneLio.UI.Controls;

namespace Belsavio.Views.Ranking
{
    public static class RankingDialogExtensions
    {
        /// <summary>
        /// Shows the ranking dialog with the model's ranking until it is closed.
        /// </summary>
        public static Task ShowRankingDialogAsync(this DialogGroup group, AlternativeRankingDialogModel model, CancellationToken ct)
        {
            return group.ShowDialogAsync(model.Ranking, ct);
        }

        /// <summary>
        /// Asks the server for the NPC empire attack ranking of the request.
        /// </summary>
        public static Task<GetAttackNpcEmpireRankingsResponse> GetAllAttackNpcEmpireRankingsTask(this IComposite view, GetAttackNpcEmpireRankingsRequest request, CancellationToken ct)
        {
            return MainScene.Current.DialogModelFactory.Game.Api.GetAttackNpcEmpireRankingsAsync(request, ct);
        }
    }
}
