/*
 * Opens the detail of a shared report. It either hands the report to the report page already on
 * screen, or builds a shared-report group model and navigates to the "Report" page. The work runs
 * as a coroutine wrapped in a Task<bool>. The result is true after navigating and false when the
 * fetch was canceled or had not completed.
 */
using System.Threading;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages;
using Belsavio.Pages.Reports;
using WelneLio;
using GeneratedCommon.Tasks;

namespace Belsavio.Common
{
    // 共有された報告書の詳細画面へ遷移する場合に使用
    public class ReportDetailNavigator
    {
        private MainScene _main;
        private GameModel _game;

        public ReportDetailNavigator(MainScene main, GameModel game)
        {
            _main = main;
            _game = game;
        }

        public Task<bool> NavigateAsync(ReportReferenceKey key, CancellationToken ct)
        {
            return TaskHelper.StartCoroutine<bool>(result => NavigateInternal(result, key, ct));
        }

        private System.Collections.IEnumerator NavigateInternal(System.Action<bool> setResult, ReportReferenceKey key, CancellationToken ct)
        {
            // 報告詳細読み込み
            var getReport = _game.Report.GetSharedReport((ChatId)key.Id.Key, ct);
            yield return getReport;
            // Checked before the cancel test, so a failed fetch surfaces as an exception instead
            // of a false result.
            getReport.ThrowIfException();
            if (getReport.IsCanceled || !getReport.IsCompleted)
            {
                setResult(false);
                yield break;
            }
                
            // 報告書画面を表示中かどうかで処理内容変更
            var page = _main.GroupNavigator.CurrentPage as IReportPage;
            // A page that implements IReportPage shows the detail in place, with no page change.
            if (page != null)
            {
                yield return page.NavigateToDetailAsync(key, getReport.Result.Report, ct);
            }
            else
            {
                // The model is filled before navigating, so the Report page opens with the shared
                // report already set.
                var groupModel = _main.GroupModelFactory.CreateReport(Mode.SharedReportDetail);
                yield return groupModel.SetSharedReportAsync(key, getReport.Result.Report, ct);
                yield return _main.GroupNavigator.NavigateAsync("Report", groupModel);
            }

            setResult(true);
        }
    }
}
