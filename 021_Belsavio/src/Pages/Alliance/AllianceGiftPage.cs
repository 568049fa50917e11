/*
 * Page for alliance gifts: it waits for its page model to load, then binds the gift view and
 * passes that view's return signal on as a task that callers can await.
 */
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using WelneLio.UI.Controls;
using TaskNavigation.Behaviours;
using UnityEngine;

namespace Belsavio.Pages.Alliance
{
	public class AllianceGiftPage : PageViewBase<MainScene>
	{
		[SerializeField]
		private AllianceGiftView _allianceGiftView;

		protected override IEnumerator InitializeIterator(CancellationToken ct)
		{
			AllianceGiftPageModel pageModel = (DataContext as AllianceGiftPageModel)!;

			yield return pageModel.LoadAsync();

			_allianceGiftView.DataContext = DataContext;
		}

		public Task AwaitReturn(CancellationToken ct)
		{
			return _allianceGiftView.AwaitReturn(ct);
		}
	}
}
