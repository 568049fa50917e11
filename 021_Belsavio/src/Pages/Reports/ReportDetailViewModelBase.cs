/*
 * Holds the shared state of a report detail: the report, its protected flag, navigation
 * availability and type checks. It also performs read, protect and delete requests through the
 * group model. Construction starts a background read request when the report is the player's own
 * unread report and the box is not the shared one. The local IsRead is set inside the success
 * callback. IsProtected goes through SetProperty, so the view can react to changes. HasNext and
 * HasPrevious are computed on each read from the group cache, and both are always false in the
 * protected box.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using GeneratedCommon.Api;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using ReportType = Belsavio.DataModels.ReportType;
using Belsavio.Models;

namespace Belsavio.Pages.Reports
{
    public class ReportDetailViewModelBase : DisposeOnDetachingBindableBase
    {
        protected readonly ReportModel _model;
        protected readonly ReportGroupModel _groupModel;
        private Report _report;
        private bool _isProtected;

        public ReportDetailViewModelBase(ReportGroupModel groupModel, Report report, ReportModel reportModel)
        {
            _report = report;
            _model = reportModel;
            _groupModel = groupModel;

            if (groupModel.SelectedBoxType != ViewReportboxType.SharedReport)
            {
                var isSelfReport = _groupModel.Player.Id == _report.UserId;
                // A null IsRead counts as unread.
                var isUnread = _report.IsRead == null || _report.IsRead.Value == false;
                if (isSelfReport && isUnread)
                {
                    _groupModel
                        .ReadReportsAsync(new ReportId[] { _report.ReportId }, CancellationToken.None)
                        .OnSuccess(() => _report.IsRead = true)
                        .FireAndForget();
                }
            }

            // A null protected state is treated as unprotected.
            IsProtected = _report.IsProtected == null ? false : _report.IsProtected.Value;
        }

        public Report Report
        {
            get
            {
                return _report;
            }
        }

        public bool IsProtected
        {
            get
            {
                return _isProtected;
            }
            set
            {
                SetProperty(ref _isProtected, value);
            }
        }

        public bool HasNext => _groupModel.Cache.HasNext() && CanNavigateAnotherReport;
        public bool HasPrevious => _groupModel.Cache.HasPrevious() && CanNavigateAnotherReport;

        public bool IsFieldBossKilledReport
        {
            get
            {
                // Because && short-circuits, the cast in GetReport only runs for FieldBoss
                // reports, and that object must then be a ReportFieldBoss.
                return _report.Discriminator == ReportType.FieldBoss && GetReport<Belsavio.DataModels.ReportFieldBoss>().IsVictory;
            }
        }

        public ReportType Type
        {
            get
            {
                return _report.Discriminator;
            }
        }

        public bool CanNavigateAnotherReport => !(_groupModel.SelectedBoxType == ViewReportboxType.Protected);

        internal T GetReport<T>() where T : Belsavio.DataModels.Report
        {
            // This is a direct cast, so it throws InvalidCastException when the report is not a T.
            return (T)_report;
        }

        public Task ProtectAsync(CancellationToken ct)
        {
            // Requests the opposite of the stored state, and a null state requests protection. For
            // example, false requests true, null requests true and true requests false.
            var protect = _report.IsProtected == null ?
                (bool?)null :
                !_report.IsProtected.Value;
            var isProtect = protect == null ? true : protect.Value;

            return _groupModel
                .ProtectReportsAsync(new ReportId[] { _report.ReportId }, isProtect, ct)
                .ThenWithTask(t =>
                {
                    // On success, both the report and the bindable property take the new value. On
                    // failure they are set to the opposite value, and PropertyChanged is raised
                    // explicitly so the toggle is refreshed even if SetProperty raised nothing.
                    if (t.IsFaulted == false)
                    {
                        _report.IsProtected = isProtect;
                        IsProtected = isProtect;
                    }
                    else
                    {
                        _report.IsProtected = !isProtect;
                        IsProtected = !isProtect;
                        OnPropertyChanged(nameof(IsProtected));
                    }

                    // Returns the original task, so callers still observe its fault.
                    return t;
                });
        }

        public Task<bool> DeleteReportsAsync(CancellationToken ct)
        {
            // The result is whether the cache still holds items after deletion. The view uses it
            // to choose between raising DeleteReport and closing.
            return _groupModel
                .DeleteReportsAsync(new ReportId[] { _report.ReportId }, ct)
                .OnSuccess(() => _groupModel.Cache.Items.Any());
        }
    }
}
