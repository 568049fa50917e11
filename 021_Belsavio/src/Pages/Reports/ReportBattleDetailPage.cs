/*
 * Shows the battle detail for the report selected in a shared ReportGroupModel. The model arrives
 * as the page's DataContext, and the initialize coroutine waits for the model to build a view
 * model, then hands it to the view. Opening another shared report stores that report in the model
 * and then goes back a page.
 */
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using TaskStateMachine;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using UnityEngine;

namespace Belsavio.Pages.Reports
{
	/// <summary>
	/// 戦闘ログ一覧ページ
	/// </summary>
	public class ReportBattleDetailPage : CustomPageBase, IReportPage
	{
		ReportGroupModel _data;

		[SerializeField]
		ReportBattleDetailView _reportBattleDetailView;

		protected override void OnDataContextChanged()
		{
			_data = (ReportGroupModel)DataContext;
		}

		protected override CommonView View
		{
			get { return _reportBattleDetailView; }
		}

		protected override IEnumerator InitializeIterator(CancellationToken ct)
		{
			var vm = _data.CreateReportBattleDetailViewModelAsync();
			// Yielding the task makes the coroutine wait for it to finish before Result is read.
			yield return vm;

			var reportBattleDetail = vm.Result;
			_reportBattleDetailView.DataContext = reportBattleDetail;
		}

		public Task AwaitReturn(CancellationToken ct)
		{
			return _reportBattleDetailView.AwaitReturn(ct);
		}

		public Task NavigateToDetailAsync(ReportReferenceKey key, Report report, CancellationToken ct)
		{
			return _data.SetSharedReportAsync(key, report, ct).OnSuccess(() =>
			{
				NavigateTo(TransitionKey.PageBack);
			});
		}
	}
}
