/*
 * Hub page of the city summary. During initialization it gives its summary view a new view model
 * from the group model. Its public await methods pass through the view's return and button-click
 * tasks, and the navigator races them to choose the next state.
 */
namespace Belsavio.Pages.CitySummary
{
    using System.Collections;
    using System.Threading;
    using System.Threading.Tasks;
    using GeneratedCommon.Data;
    using Belsavio.DataModels;
    using Belsavio.Pages.City;
    using Belsavio.ResourceModel;
    using WelneLio;
    using WelneLio.UI.Controls;
    using WelneLio.UI.Controls.BindingTarget;
    using TaskNavigation.Behaviours;
    using UnityEngine;
    using UnityEngine.UI;

    public class CitySummaryPage : PageViewBase<MainScene>, IComposite, IAssetConsumer, IAudioConsumer
    {
        [SerializeField]
        private CitySummaryView _citySummaryView;

        /// <summary>
        /// Completes without yielding. DataContext must be a CitySummaryPageModel, or the cast
        /// throws.
        /// </summary>
        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            var vm = (CitySummaryPageModel)DataContext;
            var groupModel = vm.GroupModel;
            _citySummaryView.DataContext = groupModel.CreateCitySummaryViewModel();
            yield break;
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            return _citySummaryView.AwaitReturn(ct);
        }

        /// <summary>
        /// The offense and defense await methods are separate so the navigator can set
        /// SoldierPageMode differently before both open the soldier page.
        /// </summary>
        public Task AwaitSoldierDetail(CancellationToken ct)
        {
            return _citySummaryView.AwaitSoldierDetailButtonClick(ct);
        }

        public Task AwaitDefenseSoldierDetail(CancellationToken ct)
        {
            return _citySummaryView.AwaitDefenseSoldierDetailButtonClick(ct);
        }

        public Task AwaitResourceDetail(CancellationToken ct)
        {
            return _citySummaryView.AwaitResourceDetailButtonClick(ct);
        }

        public Task AwaitExpeditionDetail(CancellationToken ct)
        {
            return _citySummaryView.AwaitExpeditionDetailButtonClick(ct);
        }

        public Task AwaitBuildingList(CancellationToken ct)
        {
            return _citySummaryView.AwaitBuildingListButtonClick(ct);
        }
    }
}
