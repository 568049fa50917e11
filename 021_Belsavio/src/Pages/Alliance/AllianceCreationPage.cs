/*
 * Page for founding an alliance: it first waits for its page model to load, then binds the
 * creation view. It passes three of the view's signals on as tasks: return, alliance creation, and
 * symbol change.
 */
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio.UI.Controls;
using TaskNavigation.Behaviours;
using UnityEngine;

namespace Belsavio.Pages.Alliance
{
	public class AllianceCreationPage : PageViewBase<MainScene>
	{
		[SerializeField]
		private AllianceCreationView _view;

		protected override IEnumerator InitializeIterator(CancellationToken ct)
		{
			AllianceCreationPageModel pageModel = (DataContext as AllianceCreationPageModel)!;

			// The view is bound only after this load task finishes, so binding cannot happen
			// before the model has loaded.
			yield return pageModel.LoadAsync();

			_view.DataContext = DataContext;
		}

		public Task AwaitReturn(CancellationToken ct)
		{
			return _view.AwaitReturn(ct);
		}

		public Task AwaitAllianceCreation(CancellationToken ct)
		{
			return _view.AwaitAllianceCreation(ct);
		}

		public Task AwaitSymbolImage(CancellationToken ct)
		{
			return _view.AwaitSymbolChanging(ct);
		}
	}
}
