/*
 * Page that recommends alliances: it creates its dialog group, binds the view with no load step,
 * and passes four view signals on as tasks, one of which carries an integer result.
 */
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.Dialog;
using WelneLio.UI.Controls;
using TaskNavigation.Behaviours;
using UnityEngine;

namespace Belsavio.Pages.Alliance
{
	public class AllianceRecommendationPage : PageViewBase<MainScene>
	{
		[SerializeField]
		private AllianceRecommendationView _view;

		protected override IEnumerator InitializeIterator(CancellationToken ct)
		{
			this.CreateDialogGroup();
			_view.DataContext = DataContext;

			yield break;
		}

		public Task AwaitReturn(CancellationToken ct)
		{
			return _view.AwaitReturn(ct);
		}

		public Task AwaitClickAllianceCreationButton(CancellationToken ct)
		{
			return _view.AwaitClickAllianceCreationButton(ct);
		}

		/// <summary>
		/// The integer is the view's AwaitShowAlliance result, passed on unchanged.
		/// </summary>
		public Task<int> AwaitShowAlliance(CancellationToken ct)
		{
			return _view.AwaitShowAlliance(ct);
		}

		public Task AwaitJoinAlliance(CancellationToken ct)
		{
			return _view.AwaitJoinAlliance(ct);
		}
	}
}
