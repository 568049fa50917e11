/*
 * Edits a report mail draft held by the shared ReportGroupModel. The view model is taken from the
 * model's CreationViewModel on initialize, and the draft is written back on dispose.
 */
using System;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;

using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using TaskStateMachine;
using WelneLio.UI.Controls;
using UnityEngine;

namespace Belsavio.Pages.Reports
{
	public class ReportMailCreationPage : CustomPageBase, IDisposable, IReportPage
	{
		private ReportGroupModel _data;

		[SerializeField]
		ReportMailCreationView _reportMailCreationView;

		protected override void OnDataContextChanged()
		{
			_data = (ReportGroupModel)DataContext;
		}

		protected override CommonView View
		{
			get { return _reportMailCreationView; }
		}

		protected override IEnumerator InitializeIterator(CancellationToken ct)
		{
			_reportMailCreationView.DataContext = _data.CreationViewModel;
			yield break;
		}

		public Task AwaitReturn(CancellationToken ct)
		{
			return _reportMailCreationView.AwaitReturn(ct);
		}

		public Task AwaitSendMail(CancellationToken ct)
		{
			return _reportMailCreationView.AwaitSendMail(ct);
		}

		public Task AwaitAddressSelection(CancellationToken ct)
		{
			return _reportMailCreationView.AwaitAddressSelection(ct);
		}

		public void Dispose()
		{
			// An unsent draft is rebuilt from the view and stored in the model, so reopening the
			// page restores it. A sent mail clears the draft, which also empties the selected
			// address table.
			if (!_reportMailCreationView.ViewModel.IsSent)
			{
				_data.CreationInfo = _reportMailCreationView.ViewModel.CreateReportMailCreationInfo();
			}
			else
			{
				_data.CreationInfo = null;
			}
		}

		public Task NavigateToDetailAsync(ReportReferenceKey key, Report report, CancellationToken ct)
		{
			return _data.SetSharedReportAsync(key, report, ct)
				.OnSuccess(() =>
				{
					// Opening a shared report moves to the report detail state.
					NavigateTo(new TransitionKey((int)State.ReportDetail));
				});
		}
	}
}
