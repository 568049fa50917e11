using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.Pages.City
{
    /// <summary>
    /// Shows the building dialogs opened from the building menu on the current page's dialog group,
    /// beside the menu that stays open under them.
    /// </summary>
    public static class CityBuildingDialogExtensions
    {
        public static Task<CityBuildingDialogResult> StartUpgradeDialogAsync(this CityBuildingUpgradeDialogModel model, CancellationToken ct)
        {
            return MainScene.Current.GetCurrentPageDialogGroup().ShowResultDialogAsync<CityBuildingDialogResult>(model, ct);
        }

        public static Task<CityBuildingGradeListDialogModel.MenuType> StartGradeListDialogAsync(this CityBuildingGradeListDialogModel model, CancellationToken ct)
        {
            return MainScene.Current.GetCurrentPageDialogGroup().ShowResultDialogAsync<CityBuildingGradeListDialogModel.MenuType>(model, ct);
        }
    }
}
