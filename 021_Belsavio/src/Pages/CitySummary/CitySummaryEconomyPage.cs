/*
 * Page that creates its economy view's view model from the CitySummaryGroupModel held by its
 * CitySummaryEconomyPageModel data context. It forwards return awaiting to that view.
 */
using System.Collections;
using System.Threading;
using System.Threading.Tasks;

using TaskNavigation;
using TaskNavigation.Behaviours;
using UnityEngine;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.CitySummary
{
	public class CitySummaryEconomyPage: PageViewBase<MainScene>
	{
		[SerializeField]
		private CitySummaryEconomyView _cityInformationCityDetailView = default(CitySummaryEconomyView);

		protected override IEnumerator InitializeIterator(CancellationToken ct)
		{
			// The cast throws if DataContext is any other type.
			var model = (CitySummaryEconomyPageModel)DataContext;
			CitySummaryGroupModel group = model.GroupModel;
			_cityInformationCityDetailView.DataContext = group.CreateCitySummaryEconomyViewModel();

			// The iterator ends at once; setup needs no extra frames.
			yield break;
		}
		
		public Task AwaitReturn(CancellationToken ct)
		{
			return _cityInformationCityDetailView.AwaitReturn(ct);
		}
	}
}
