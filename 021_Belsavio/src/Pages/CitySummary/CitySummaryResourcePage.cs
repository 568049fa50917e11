/*
 * Hosts the resource detail view as a navigation page. Initialization passes it a new resource
 * view model built by the shared group model. The navigator waits on AwaitReturn to go back.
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

    public class CitySummaryResourcePage : PageViewBase<MainScene>
    {
        [SerializeField]
        private CitySummaryResourceView _cityInformationResourceDetailView;

        /// <summary>
        /// Runs synchronously. A DataContext that is not a CitySummaryResourcePageModel makes the
        /// cast throw.
        /// </summary>
        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            var vm = (CitySummaryResourcePageModel)DataContext;
            var groupModel = vm.GroupModel;
            _cityInformationResourceDetailView.DataContext = groupModel.CreateCitySummaryResourceViewModel();
            yield break;
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            return _cityInformationResourceDetailView.AwaitReturn(ct);
        }
    }
}
