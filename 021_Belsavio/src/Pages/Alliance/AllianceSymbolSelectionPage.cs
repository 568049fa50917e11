/*
 * Page for choosing an alliance symbol: it waits for its page model to load, binds the selection
 * view, and passes on the view's return signal and the integer it decides on.
 */
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio.UI.Controls;
using TaskNavigation.Behaviours;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Alliance
{
	public class AllianceSymbolSelectionPage : PageViewBase<MainScene>
	{
		[SerializeField]
		private AllianceSymbolSelectionView _allianceSymbolSelectionView;

		protected override IEnumerator InitializeIterator(CancellationToken ct)
		{
			AllianceSymbolSelectionPageModel pageModel = (DataContext as AllianceSymbolSelectionPageModel)!;

			yield return pageModel.LoadAsync();

			_allianceSymbolSelectionView.DataContext = DataContext;
		}

		public Task AwaitReturn(CancellationToken ct)
		{
			return _allianceSymbolSelectionView.AwaitReturn(ct);
		}

		/// <summary>
		/// Passes the integer from the view's AwaitDecide on unchanged; this page does not apply
		/// any update itself.
		/// </summary>
		public Task<int> AwaitUpdateAllianceIcon(CancellationToken ct)
		{
			return _allianceSymbolSelectionView.AwaitDecide(ct);
		}
	}
}
