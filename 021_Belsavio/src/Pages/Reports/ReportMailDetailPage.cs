/*
 * Shows a mail from the shared ReportGroupModel's cache and follows the cache as the selection
 * moves. When the data context arrives, the page first restores the normal box if a shared report
 * was on top, then subscribes to item changes and to next and previous taps. Changed items that
 * are not mail are ignored.
 */
using System;
using System.Collections;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using WelneLio.UI.Controls;
using Belsavio.DataModels;
using GeneratedCommon.Tasks;
using TaskStateMachine;
using UnityEngine;

namespace Belsavio.Pages.Reports
{
	/// <summary>
	/// メールページ
	/// </summary>
	public class ReportMailDetailPage : CustomPageBase, IReportPage
	{
		ReportGroupModel _data;

		[SerializeField]
		ReportMailDetailView _reportMailDetailView;

		protected override void OnDataContextChanged()
		{
			_data = (ReportGroupModel)DataContext;

			InitializeData();
		}

		protected override CommonView View
		{
			get { return _reportMailDetailView; }
		}

		void InitializeData()
		{
			_data.UndoBoxTypeIfReturnFromSharedReport();

			Disposables.Add(_data.Cache.ItemChanged.Subscribe(report =>
			{
				if (report == null)
				{
					// While reports remain, a null item is ignored and the page stays open. This
					// differs from the report detail page, which warns and goes back.
					if (!_data.Cache.Items.Any())
					{
						// アイテムがないのにItemChangedが発生し続けたら、無限にPageBackが発生し続けて無限ループ
						NavigateTo(TransitionKey.PageBack);
					}
					return;
				}
				else if (!report.IsMail)
				{
					return;
				}

				_reportMailDetailView.DataContext = new ReportMailDetailViewModel(_data, report as IReportMail, _data.ReportModel);
			}));

			Disposables.Add(_reportMailDetailView.NextTapped.Subscribe(_ => { _data.Cache.MoveNext(); }));

			Disposables.Add(_reportMailDetailView.PreviousTapped.Subscribe(_ => { _data.Cache.MovePrevious(); }));
		}

		protected override IEnumerator LoadedIterator
		{
			get { return UpdateViewIterator(NavigationToken); }
		}

		IEnumerator UpdateViewIterator(CancellationToken ct)
		{
			// The current item is cast directly, so it must be a mail or null when this page
			// loads; any other item throws here.
			var viewModel = new ReportMailDetailViewModel(_data, (IReportMail)_data.Cache.Item, _data.ReportModel);
			_reportMailDetailView.DataContext = viewModel;
			yield break;
		}

		public Task<ReportMailCreationInfo> AwaitReply(CancellationToken ct)
		{
			return _reportMailDetailView.AwaitReply(ct);
		}
		
		public Task AwaitReturn(CancellationToken ct)
		{
			return _reportMailDetailView.AwaitReturn(ct);
		}

		public Task<AllianceOutline> AwaitShowAlliance(CancellationToken ct)
		{
			return _reportMailDetailView.AwaitShowAlliance(ct);
		}
		public Task NavigateToDetailAsync(ReportReferenceKey key, Report report, CancellationToken ct)
		{
			return _data.SetSharedReportAsync(key, report, ct)
				.OnSuccess(() =>
				{
					NavigateTo(new TransitionKey((int)State.ReportDetail));
				});
		}
	}
}
