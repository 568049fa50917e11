/*
 * Hosts the building list as a navigation page. During initialization it takes the shared group
 * model from its page model and gives the list view a newly built building view model. The
 * navigator waits on AwaitReturn to know when the user leaves.
 */
namespace Belsavio.Pages.CitySummary
{
    using System.Collections;
    using System.Threading;
    using System.Threading.Tasks;
    using GeneratedCommon.Data;
    using WelneLio.UI.Controls;
    using TaskNavigation.Behaviours;
    using UnityEngine;
    using UnityEngine.UI;

    public class CitySummaryBuildingPage : PageViewBase<MainScene>
    {
        [SerializeField]
        private CitySummaryBuildingView _cityInformationBuildingListView;

        /// <summary>
        /// Runs synchronously and yields nothing. DataContext must already be a
        /// CitySummaryBuildingPageModel, or the cast throws.
        /// </summary>
        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            var vm = (CitySummaryBuildingPageModel)DataContext;
            var groupModel = vm.GroupModel;
            _cityInformationBuildingListView.DataContext = groupModel.CreateCitySummaryBuildingViewModel();
            yield break;
        }

        /// <summary>
        /// Passes the list view's own return task through, so the page finishes when that view's
        /// return completes.
        /// </summary>
        public Task AwaitReturn(CancellationToken ct)
        {
            return _cityInformationBuildingListView.AwaitReturn(ct);
        }
    }
}
