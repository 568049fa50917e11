/*
 * Hosts the soldier detail view as a navigation page. Initialization builds its view model through
 * the group model, which also passes along the SoldierPageMode set by the navigator. AwaitReturn
 * passes the view's return task through.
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

    public class CitySummarySoldierPage : PageViewBase<MainScene>
    {
        [SerializeField]
        private CitySummarySoldierView _cityInformationSoldierDetailView;

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            var vm = (CitySummarySoldierPageModel)DataContext;
            var groupModel = vm.GroupModel;
            // Reads SoldierPageMode at this moment, so the mode must be set before this page
            // initializes.
            _cityInformationSoldierDetailView.DataContext = groupModel.CreateCitySummarySoldierViewModel();
            yield break;
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            return _cityInformationSoldierDetailView.AwaitReturn(ct);
        }
    }
}
