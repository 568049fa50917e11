/*
 * Drives the report list screen by loading report outlines for a box type into row models. It
 * keeps a running count of checked rows and whether all checked rows are protected. Read, protect
 * and delete requests for rows go to the group model, and the rows are updated only after each
 * request succeeds. Badge counters are filled once the view first attaches, first from the current
 * badges and then from every change notification. Row events reach this class through the handler
 * hooked in the Items setter, so Items must be replaced through that setter for the counts to stay
 * in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.Reports
{
    public class ReportViewModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// Event args are created once and reused for every change notification.
        /// </summary>
        private static readonly PropertyChangedEventArgs ViewPositionProperty = new PropertyChangedEventArgs("ViewPosition");
        private static readonly PropertyChangedEventArgs IsAllProtectedProperty = new PropertyChangedEventArgs("IsAllProtected");
        private static readonly PropertyChangedEventArgs SelectedCountProperty = new PropertyChangedEventArgs("SelectedCount");
        private static readonly PropertyChangedEventArgs ReportBadgeCountProperty = new PropertyChangedEventArgs("ReportBadgeCount");
        private static readonly PropertyChangedEventArgs MailReportBadgeCountProperty = new PropertyChangedEventArgs("MailReportBadgeCount");
        private static readonly PropertyChangedEventArgs ProtectedReportBadgeCountProperty = new PropertyChangedEventArgs("ProtectedReportBadgeCount");
        private static readonly PropertyChangedEventArgs NoticeReportBadgeCountProperty = new PropertyChangedEventArgs("NoticeReportBadgeCount");

        /// <summary>
        /// Holds the backing fields of all notifying properties; because _value is a field,
        /// SetProperty can take a ref straight into the struct's members.
        /// </summary>
        private struct NotifyRecord
        {
            public float? ViewPosition;
            public bool IsAllProtected;
            public int SelectedCount;
            public int ReportBadgeCount;
            public int MailReportBadgeCount;
            public int ProtectedReportBadgeCount;
            public int NoticeReportBadgeCount;
        }

        private NotifyRecord _value;
        private readonly Models.BadgeModel _badge;
        private ReportGroupModel _groupModel;

        public ReportViewModel(ReportGroupModel groupModel)
        {
            _groupModel = groupModel;
            _badge = _groupModel.BadgeModel;
            // The screen starts at the scroll position held by the group model.
            ViewPosition = _groupModel.ViewPosition;
        }

        public float? ViewPosition
        {
            get { return _value.ViewPosition; }
            set { SetProperty(ref _value.ViewPosition, value, ViewPositionProperty); }
        }

        public bool IsAllProtected
        {
            get { return _value.IsAllProtected; }
            set { SetProperty(ref _value.IsAllProtected, value, IsAllProtectedProperty); }
        }

        public int SelectedCount
        {
            get { return _value.SelectedCount; }
            set { SetProperty(ref _value.SelectedCount, value, SelectedCountProperty); }
        }

        public int ReportBadgeCount
        {
            get { return _value.ReportBadgeCount; }
            set { SetProperty(ref _value.ReportBadgeCount, value, ReportBadgeCountProperty); }
        }

        public int MailReportBadgeCount
        {
            get { return _value.MailReportBadgeCount; }
            set { SetProperty(ref _value.MailReportBadgeCount, value, MailReportBadgeCountProperty); }
        }

        public int ProtectedReportBadgeCount
        {
            get { return _value.ProtectedReportBadgeCount; }
            set { SetProperty(ref _value.ProtectedReportBadgeCount, value, ProtectedReportBadgeCountProperty); }
        }

        public int NoticeReportBadgeCount
        {
            get { return _value.NoticeReportBadgeCount; }
            set { SetProperty(ref _value.NoticeReportBadgeCount, value, NoticeReportBadgeCountProperty); }
        }

        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();
            // The subscription goes into Disposables, and the current badges are then replayed, so
            // the counters are right before the first change arrives.
            Disposables.Add(_badge.BadgeChanged.Subscribe(r => OnBadgeChanged(r)));
            foreach (var badge in _badge.Badges)
            {
                OnBadgeChanged(badge);
            }
        }

        private ReportContentModel[] _items;

        public ReportContentModel[] Items
        {
            get { return _items; }
            private set
            {
                // Handlers are removed from the old rows before the swap and added to the new
                // ones, so dropped rows no longer move SelectedCount.
                if (_items != null)
                {
                    foreach (var item in _items)
                    {
                        item.PropertyChanged -= CheckChanged;
                    }
                }
                SetProperty(ref _items, value, "Items");
                if (_items != null)
                {
                    foreach (var item in _items)
                    {
                        item.PropertyChanged += CheckChanged;
                    }
                }
            }
        }

        private void CheckChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsChecked")
            {
                var target = (ReportContentModel)sender;
                // The count is adjusted by one per event rather than recounted: checking a row
                // adds 1 and unchecking subtracts 1. It stays right only while each event follows
                // a real toggle of a hooked row.
                SelectedCount += target.IsChecked ? 1 : -1;
                IsAllProtected = SelectedItemsIsAllProtected();
            }
            else if (e.PropertyName == "IsProtected")
            {
                IsAllProtected = SelectedItemsIsAllProtected();
            }
        }

        public void SelectAll()
        {
            SelectAll(true);
            // Per-row events have already adjusted the count, so the total is set outright
            // afterwards to equal the row count, whatever those events added.
            SelectedCount = Items.Count();
            IsAllProtected = SelectedItemsIsAllProtected();
        }

        public void DeselectAll()
        {
            SelectAll(false);
            SelectedCount = 0;
            IsAllProtected = false;
        }

        private void SelectAll(bool isChecked)
        {
            foreach (var item in Items)
            {
                item.IsChecked = isChecked;
            }
        }

        private bool HasNotSelectedItem()
        {
            return Items.Any(x => !x.IsChecked);
        }

        private bool SelectedItemsIsAllProtected()
        {
            // With no checked rows the answer is false, not the vacuous true of All; with three
            // checked rows of which two are protected, it is also false.
            var selectedItems = Items.Where(x => x.IsChecked).ToArray();
            if (!selectedItems.Any())
            {
                return false;
            }
            return selectedItems.All(x => x.IsProtected);
        }

        public Task LoadAsync(ViewReportboxType type, bool isResetViewPosition, CancellationToken ct)
        {
            return _groupModel.Cache.GetOutlinesAsync(type, ct)
                .OnSuccess(outlines => {
                    if (isResetViewPosition)
                    {
                        // A reset puts ViewPosition at 1; otherwise the current position is kept.
                        ViewPosition = 1;
                    }
                    // New rows go through the Items setter, which unhooks the old rows and hooks
                    // these.
                    Items = outlines.Select(x => new ReportContentModel(_groupModel, x)).ToArray();
                });
        }

        public Task ReadAsync(IEnumerable<ReportContentModel> selects, CancellationToken ct)
        {
            // Only unread rows are sent; if none remain, no request is made and a finished task is
            // returned.
            var filteredItems = selects.Where(r => !r.IsRead).ToArray();
            var ids = filteredItems.Select(r => r.ReportId).ToArray();
            if (!ids.Any())
            {
                return Task.CompletedTask;
            }
            return _groupModel.ReadReportsAsync(ids, ct)
                .OnSuccess(() => {
                    foreach (var item in filteredItems)
                    {
                        // Rows are marked read only after the request succeeds.
                        item.IsRead = true;
                    }
                });
        }

        public Task ProtectAsync(IEnumerable<ReportContentModel> reports, bool isProtect, CancellationToken ct)
        {
            // Rows already in the requested state are skipped; for example, protecting three rows
            // of which one is already protected sends two ids.
            var filteredItems = reports
                .Where(r => r.IsProtected != isProtect)
                .ToArray();
            var ids = filteredItems
                .Select(r => r.ReportId)
                .ToArray();
            if (!ids.Any())
            {
                return Task.CompletedTask;
            }
            return _groupModel.ProtectReportsAsync(ids, isProtect, ct)
                .OnSuccess(() => {
                    foreach (var item in filteredItems)
                    {
                        item.IsProtected = isProtect;
                    }
                    // Recomputed after all flags are set, so it reflects the final selection.
                    IsAllProtected = SelectedItemsIsAllProtected();
                });
        }

        public Task DeleteAsync(IEnumerable<ReportContentModel> reports, CancellationToken ct)
        {
            // Every row is unchecked first, and protected reports are left out of the request:
            // deleting A (protected), B and C sends only B and C.
            SelectAll(false);
            var ids = reports
                .Where(r => !r.IsProtected)
                .Select(r => r.ReportId)
                .ToArray();
            if (!ids.Any())
            {
                return Task.CompletedTask;
            }
            return _groupModel.DeleteReportsAsync(ids, ct)
                .OnSuccess(() => {
                    // Deleted ids are filtered out locally instead of reloading, and the setter
                    // rehooks the remaining rows.
                    Items = Items.Where(x => !ids.Contains(x.ReportId)).ToArray();
                });
        }

        public ViewReportboxType SelectedMailboxType
        {
            get { return _groupModel.SelectedBoxType; }
        }

        public Task ChangeTabAsync(ViewReportboxType type, CancellationToken ct)
        {
            // Rows are unchecked while still hooked, so any IsChecked events they raise bring
            // SelectedCount down before LoadAsync replaces them.
            SelectAll(false);
            _groupModel.SelectedBoxType = type;
            return LoadAsync(type, isResetViewPosition: true, ct: ct);
        }

        private void OnBadgeChanged(Badge badge)
        {
            // Badge types other than these four are ignored.
            switch (badge.Type)
            {
                case BadgeType.Report:
                    ReportBadgeCount = badge.Count;
                    break;
                case BadgeType.MailReport:
                    MailReportBadgeCount = badge.Count;
                    break;
                case BadgeType.ProtectedReport:
                    ProtectedReportBadgeCount = badge.Count;
                    break;
                case BadgeType.NoticeReport:
                    NoticeReportBadgeCount = badge.Count;
                    break;
            }
        }
    }
}
