/*
 * Displays one report from the shared ReportGroupModel's cache and keeps the view in step with the
 * cache's current item. Subscriptions made when the data context arrives rebuild the view model
 * whenever the selected item changes. They also move the cache forward or back when the view is
 * tapped. The loaded coroutine draws whichever item is selected at that moment. A null item sends
 * the page back, with a warning first if the cache still holds reports.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Dialog;
using Belsavio.DataModels;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;

using static Belsavio.Dialog.DialogExtensions;
using GeneratedCommon.Tasks;
using TaskStateMachine;

namespace Belsavio.Pages.Reports
{
	/// <summary>
	/// 戦闘レポート一覧ページ
	/// </summary>
	public class ReportDetailPage : CustomPageBase, IComposite, IReportPage, IDialogUser
	{
		ReportGroupModel _data;

		[SerializeField]
		ReportDetailView _reportDetailView;

		protected override void OnDataContextChanged()
		{
			_data = (ReportGroupModel)DataContext;

			InitializeData();
		}

		protected override CommonView View
		{
			get { return _reportDetailView; }
		}

		protected override void OnInitialized(CancellationToken ct)
		{
		}

		void InitializeData()
		{
			Disposables.Add(_data.Cache.ItemChanged.Subscribe(report =>
			{
				if (report == null)
				{
					// If reports remain, a warning dialog is shown and the page goes back once the
					// dialog completes. If the cache is empty, the page goes back at once with no
					// dialog.
					if (_data.Cache.Items.Any())
					{
						this.GetDialogGroup()
							.ShowWarningMessageAsync(ScriptLocalization.TermDefinition_ReportDetailPage.PageBackByError,
								CommonDialogMode.OkOnly)
							.Fire(_ => { NavigateTo(TransitionKey.PageBack); });
					}
					else
					{
						// アイテムがないのにItemChangedが発生し続けたら、無限にPageBackが発生し続けて無限ループ
						NavigateTo(TransitionKey.PageBack);
					}

					return;
				}

				_reportDetailView.DataContext = new ReportDetailViewModel(_data, report, _data.ReportModel);
			}));

			Disposables.Add(_reportDetailView.NextTapped.Subscribe(_ => { _data.Cache.MoveNext(); }));

			Disposables.Add(_reportDetailView.PreviousTapped.Subscribe(_ => { _data.Cache.MovePrevious(); }));
		}

		protected override IEnumerator LoadedIterator
		{
			get { return UpdateViewIterator(NavigationToken); }
		}

		IEnumerator UpdateViewIterator(CancellationToken ct)
		{
			_reportDetailView.DataContext = new ReportDetailViewModel(_data, _data.Cache.Item, _data.ReportModel);
			yield break;
		}

		public Task AwaitReturn(CancellationToken ct)
		{
			return _reportDetailView.AwaitReturn(ct);
		}

		public Task<BattleReportDetailMode> AwaitTransitReportBattleDetail(CancellationToken ct)
		{
			return _reportDetailView.AwaitTransitReportBattleDetail(ct);
		}

		public Task<string> AwaitPageGroupKey(CancellationToken ct)
		{
			return _reportDetailView.AwaitPageGroupKey(ct);
		}

		public Task NavigateToDetailAsync(ReportReferenceKey key, Report report, CancellationToken ct)
		{
			return _data.SetSharedReportAsync(key, report, ct).OnSuccess(() =>
			{
				var loading = this.GetDataBagValue<ILoading>();
				// After the shared report is selected, this page stays where it is and redraws its
				// view under the loading indicator. The other report pages navigate away at this
				// point instead.
				loading.LoadingOn(_ => TaskHelper.StartCoroutine(UpdateViewIterator(ct)), ct).FireAndForget();
			});
		}
	}
}
