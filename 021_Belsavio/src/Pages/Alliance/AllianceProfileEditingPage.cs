/*
 * Page for editing an alliance profile: it binds its data context to the editing view at once,
 * with no load step, and passes three view signals on as tasks: return, icon update, and memorial
 * title change.
 */
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.Pages.Alliance;
using WelneLio.UI.Controls;
using TaskNavigation.Behaviours;
using UnityEngine;

namespace Belsavio.Pages.Alliance
{
	public class AllianceProfileEditingPage : PageViewBase<MainScene>
	{
		[SerializeField]
		private AllianceProfileEditingView _allianceProfileEditingView;

		protected override IEnumerator InitializeIterator(CancellationToken ct)
		{
			_allianceProfileEditingView.DataContext = DataContext;

			yield break;
		}

		public Task AwaitReturn(CancellationToken ct)
		{
			return _allianceProfileEditingView.AwaitReturn(ct);
		}

		public Task AwaitUpdateAllianceIcon(CancellationToken ct)
		{
			return _allianceProfileEditingView.AwaitUpdateAllianceIcon(ct);
		}

		/// <summary>
		/// Waits on the view's AwaitMemorialTitleChange and passes its completion through.
		/// </summary>
		public Task AwaitMemorialTitle(CancellationToken ct)
		{
			return _allianceProfileEditingView.AwaitMemorialTitleChange(ct);
		}
	}
}
