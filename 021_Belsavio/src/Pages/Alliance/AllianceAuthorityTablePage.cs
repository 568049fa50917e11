/*
 * Binds its own data context straight to the authority table view with no loading step, then
 * passes the view's return signal on as a task that callers can await.
 */
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using WelneLio.UI.Controls;
using TaskNavigation.Behaviours;
using UnityEngine;

namespace Belsavio.Pages.Alliance
{
	public class AllianceAuthorityTablePage : PageViewBase<MainScene>
	{
		[SerializeField]
		private AllianceAuthorityTableView _allianceAuthorityTableView;

		protected override IEnumerator InitializeIterator(CancellationToken ct)
		{
			_allianceAuthorityTableView.DataContext = DataContext;

			yield break;
		}

		public Task AwaitReturn(CancellationToken ct)
		{
			return _allianceAuthorityTableView.AwaitReturn(ct);
		}
	}
}
