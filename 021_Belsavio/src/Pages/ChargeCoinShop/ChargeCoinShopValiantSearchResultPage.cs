/*
 * Search result view of the valiant charge coin shop: it shows matching heroes in a virtualized
 * grid, can reopen the filter dialog or open a hero's detail dialog, and turns the back button
 * into a task. StartInternal sets the localized title and the back button, takes the dialog
 * factory from the data bag, then calls OnStart, which binds the current model and follows data
 * context and ContentModels changes. A new search only writes the condition and a cleared scroll
 * position to the model; unlike the main valiant page there is no subject for callers to await.
 * Dispose saves the scroll position back to the model.
 */
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI;
using WelneLio.UI.Controls;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using System;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using TaskNavigation.Behaviours;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.ChargeCoinShop
{
	/// <summary>
	/// チャージコインショップ_勇者 検索結果ページ
	/// </summary>
	[DataContextType(typeof(ChargeCoinShopValiantSearchResultPageModel))]
	public class ChargeCoinShopValiantSearchResultPage : PageViewBase<MainScene>, IDisposable, IComposite, IDataContextType, IDialogUser
	{
		/// <summary>
		/// タイトル
		/// </summary>
		[SerializeField]
		private Text _title;

		/// <summary>
		/// 検索ボタン
		/// </summary>
		[SerializeField]
		private CommonButton _searchButton;

		/// <summary>
		/// スクロールビュー
		/// </summary>
		[SerializeField]
		private ScrollRectManager _scrollManager;

		/// <summary>
		/// アコーディオンリスト
		/// </summary>
		[SerializeField]
		private VirtualizingGridListView _contentListView;

		/// <summary>
		/// もどるボタン
		/// </summary>
		[SerializeField]
		private CommonButton _returnButton;

		/// <summary>
		/// DialogModelFactory
		/// </summary>
		private DialogModelFactory _dialogModelFactory;

		#region OnStart

		/// <summary>
		/// Explicit interface member that reports the same model type as the DataContextType
		/// attribute on the class.
		/// </summary>
		Type IDataContextType.DataContextType
		{
			get { return typeof(ChargeCoinShopValiantSearchResultPageModel); }
		}

		/// <summary>
		/// ViewModel
		/// </summary>
		public ChargeCoinShopValiantSearchResultPageModel ViewModel
		{
			// Null while no data context is set; a non-null context of another type makes the cast
			// throw.
			get { return (ChargeCoinShopValiantSearchResultPageModel)DataContext; }
		}

		/// <summary>
		/// 開始時
		/// </summary>
		private void OnStart()
		{
			// Rebinds and refreshes the grid for each new non-null data context; a null context
			// leaves the current grid in place.
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null)
				{
					return;
				}

				SetBindingThis(ViewModel);
				SetContentModels(ViewModel == null ? null : ViewModel.ContentModels);
			});
			// Only ContentModels refreshes the grid; Condition and other property names are
			// ignored here.
			SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
					case ("ContentModels"):
						SetContentModels(ViewModel == null ? null : ViewModel.ContentModels);
						break;
					case ("Condition"):
						break;
					default:
						break;
				}
			});

			// Covers a model that is already assigned when the page starts, which the subscription
			// above does not replay.
			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
				SetContentModels(ViewModel == null ? null : ViewModel.ContentModels);
			}
		}

		#endregion

		/// <summary>
		/// 開始時
		/// </summary>
		protected override void StartInternal()
		{
			_title.text = ScriptLocalization.TermDefinition_Common.SearchResults;
			_returnButton.Sound = SoundEffectNames.Cancel;
			_returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;

			// Must run before OnStart, because both dialog iterators use _dialogModelFactory.
			_dialogModelFactory = this.GetDataBagValue<DialogModelFactory>();

			OnStart();
		}

		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="value"></param>
		private void SetBindingThis(ChargeCoinShopValiantSearchResultPageModel value)
		{
			// スクロール状態復元
			_scrollManager.SetVerticalNormalizedPosition(value.ViewPosition);

			// These subscriptions go to Disposables, not DataContextDisposables; both lambdas
			// capture the model passed in.
			Disposables.Add(
				// 検索ボタンクリック
				_searchButton.Click.Subscribe(_ =>
					{
						TaskHelper.StartCoroutine(ShowSearchDialogIterator(value, NavigationToken), null).FireAndForget();
					}),
				// 所有勇者詳細のクリック
				_contentListView.ItemClicked.Subscribe<ChargeCoinShopHeroContentModel>(x =>
					{
						TaskHelper.StartCoroutine(ShowDialogIterator(value, x, NavigationToken), null).FireAndForget();
					})
			);
		}

		#region View処理

		/// <summary>
		/// ダイアログ表示
		/// </summary>
		/// <param name="value">検索結果ページモデル</param>
		/// <param name="contentModel">コンテンツモデル</param>
		/// <param name="ct">キャンセルトークン</param>
		/// <returns>コルーチン</returns>
		private IEnumerator ShowDialogIterator(ChargeCoinShopValiantSearchResultPageModel value, ChargeCoinShopHeroContentModel contentModel, CancellationToken ct)
		{
			// The detail dialog gets this page's list state (scroll position, sort item, order and
			// filter condition) plus the clicked hero's ID.
			var viewModel = new ChargeCoinShopValiantDetailDialogModel(_dialogModelFactory, value.GetChargeCoinDelegate, value.ViewPosition, value.SortItem, value.IsDesc, value.Condition, contentModel.ID);
			yield return this._dialogModelFactory.ToRefHolder(viewModel).OpenChargeCoinShopValiantDetailDialogIterator(ct);
		}

		/// <summary>
		/// 検索ダイアログ表示
		/// </summary>
		/// <param name="viewModel">検索結果ページモデル</param>
		/// <param name="ct">キャンセルトークン</param>
		/// <returns>コルーチン</returns>
		private IEnumerator ShowSearchDialogIterator(ChargeCoinShopValiantSearchResultPageModel viewModel, CancellationToken ct)
		{
			// viewPositionを直接更新するとスクロールが戻るのでコピーして渡す
			var viewModelCopy = new ChargeCoinShopHeroAbilityFilterDialogModel(_dialogModelFactory, false, false);
			// Starts the filter dialog from the current condition, placed in a separate dialog
			// model.
			viewModelCopy.Condition.Value = viewModel.Condition;
			yield return _dialogModelFactory.ToRefHolder(viewModelCopy).OpenChargeCoinShopHeroAbilityFilterDialogIterator(ScriptLocalization.TermDefinition.HeroFilterTypeValiant, ScriptLocalization.TermDefinition_ChargeCoinShopValiantPage.Title, ct);
			// After the dialog has finished, the first condition from OnSearch is taken as a task,
			// and its Result is read at once.
			var task = TaskRxInterop.ToFirstTask(viewModelCopy.FilterModel.OnSearch, ct, false);
			// The new condition goes only to the model, and the stored scroll position is cleared;
			// any list refresh has to come from a ContentModels change.
			viewModel.FilterdCondition = task.Result;
			viewModel.ViewPosition = null;
		}

		/// <summary>
		/// コンテンツモデル値を設定
		/// </summary>
		/// <param name="value"></param>
		private void SetContentModels(ChargeCoinShopHeroContentModel[] value)
		{
			// Each assignment replaces the whole grid content; null comes only from the null-model
			// branches of the callers.
			_contentListView.DataContext = value;
		}

		#endregion

		#region 戻り値

		/// <summary>
		/// 戻る
		/// </summary>
		/// <param name="ct">キャンセルトークン</param>
		/// <returns>タスク</returns>
		public Task AwaitReturn(CancellationToken ct)
		{
			// Completes on the first back button click after the call; ct is handed to
			// ToFirstTask.
			return _returnButton.Click.ToFirstTask(ct, false);
		}

		#endregion

		/// <summary>
		/// 破棄
		/// </summary>
		public void Dispose()
		{
			// Without a model there is nowhere to store the scroll position, so nothing is done.
			if (ViewModel == null)
			{
				return;
			}

			// スクロール状態更新
			ViewModel.ViewPosition = _scrollManager.VerticalNormalizedPosition;
		}
	}
}
