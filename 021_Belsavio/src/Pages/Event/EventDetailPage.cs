/*
 * Shows one event's details by initializing its EventDetailPageModel and handing it to an embedded
 * view, which also supplies the return signal the navigator awaits.
 */
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using WelneLio.UI.Controls;
using TaskNavigation.Behaviours;
using UnityEngine;
using Belsavio.Dialog;

namespace Belsavio.Pages.Event
{
	public class EventDetailPage : PageViewBase<MainScene>, IComposite, IDialogUser
	{
		[SerializeField]
		private EventDetailView _eventDetailView;

		public EventDetailPage ()
		{

		}

		protected override IEnumerator InitializeIterator (CancellationToken ct)
		{
			EventDetailPageModel viewModel = this.DataContext as EventDetailPageModel;
			yield return viewModel.InitializeIterator (ct);

			// Assigned only after the model's initialization finishes, so the view binds to data
			// that is already loaded.
			_eventDetailView.DataContext = viewModel;
		}

		public Task AwaitReturn (CancellationToken ct)
		{
			return _eventDetailView.AwaitReturn (ct);
		}
	}
}
