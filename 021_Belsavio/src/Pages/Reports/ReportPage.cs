/*
 * Shows the report list. Initialization first undoes the box type when coming back from a shared
 * report. It then loads a ReportViewModel for the selected box and binds it to the view only after
 * loading. Clicks become a cache selection before callers see them. Dispose writes the view
 * position into the shared group model so it outlives the page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using TaskNavigation.Navigation;
using UnityEngine;
using WelneLio.UI.Controls;
using Belsavio.Pages.Reports;

namespace Belsavio.Pages.Reports
{
    public class ReportPage : CustomPageBase, IDisposable, IReportPage
    {
		ReportGroupModel _data;

		#region Assignment
		#pragma warning disable 0649
		[SerializeField]ReportView _reportView;
		#pragma warning restore 0649
		#endregion Assignment

		#region DataContext
		protected override void OnDataContextChanged() {
			// Every other member assumes DataContext is a ReportGroupModel; any other type fails
			// this cast.
			_data = (ReportGroupModel)this.DataContext;
		}

		protected override CommonView View => this._reportView;

		protected override IEnumerator InitializeIterator(CancellationToken ct) {

			// Must run before LoadAsync reads SelectedBoxType.
			this._data.UndoBoxTypeIfReturnFromSharedReport();
			
            var viewModel = new ReportViewModel(this._data);

            var loadInfo = viewModel.LoadAsync(this._data.SelectedBoxType, false, ct);
			yield return loadInfo;

			this._reportView.DataContext = viewModel;
		}
		#endregion DataContext

		public Task<ReportContentModel> AwaitItemClick(CancellationToken ct) {
			// The task completes only after SelectReportAsync succeeds, and it returns the same
			// clicked row.
			return this._reportView.AwaitItemClicked(ct)
				.OnSuccessWithTask(r=> this._data.Cache.SelectReportAsync(new ReportReferenceKey(r.ReportId), ct)
					.OnSuccess(()=>r));
		}
		
		public Task AwaitCreationMail(CancellationToken ct) {
			return this._reportView.AwaitCreationMail(ct);
		}

		public void Dispose() {
			this._data.ViewPosition = _reportView.ViewPosition;
		}

        public Task NavigateToDetailAsync(ReportReferenceKey key, Belsavio.DataModels.Report report, CancellationToken ct) {
            // Navigation to ReportDetail happens only when SetSharedReportAsync succeeds.
            return this._data.SetSharedReportAsync(key, report, ct)
                .OnSuccess(()=> {
                    this.NavigateTo((int)State.ReportDetail);
                });
        }
    }
}
