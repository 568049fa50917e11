/*
 * Drives the valiant view of the charge coin shop: it shows the charge coin balance and a
 * virtualized list of hero content, and turns button clicks into tasks for navigation code.
 * StartInternal sets localized texts and sounds, hides _torvatraChargeButton, takes the dialog
 * factory from the data bag, and then calls OnStart. OnStart binds the current model and refreshes
 * the display when the data context or a watched property changes. A list item click opens a
 * detail dialog. The search button opens a filter dialog, and the condition picked there is stored
 * on the model and pushed through _search to AwaitSearch. Dispose saves the scroll position to the
 * model so that SetBindingThis can restore it.
 */
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using System;
using System.Collections;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using TaskNavigation.Behaviours;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.ChargeCoinShop
{
	/// <summary>
	/// チャージコインショップ_勇者ページ
	/// </summary>
	[DataContextType(typeof(ChargeCoinShopValiantPageModel))]
	public class ChargeCoinShopValiantPage : PageViewBase<MainScene>, IDisposable, IComposite, IDataContextType, IAssetConsumer, IDialogUser
	{
		/// <summary>
		/// バナーの画像ID
		/// </summary>
		private const int ValiantBannerImageId = 2;

		/// <summary>
		/// DMMチャージボタン
		/// </summary>
		[SerializeField]
		private CommonButton _torvatraChargeButton;

		/// <summary>
		/// 検索ボタン
		/// </summary>
		[SerializeField]
		private CommonButton _searchButton;

		/// <summary>
		/// タイトル
		/// </summary>
		[SerializeField]
		private Text _titleText;

		/// <summary>
		/// チャージコイン_ラベル
		/// </summary>
		[SerializeField]
		private Text _chargeCoinLabelText;

		/// <summary>
		/// チャージコイン_値
		/// </summary>
		[SerializeField]
		private Text _chargeCoinValueText;

		/// <summary>
		/// チャージコイン_チャージボタン
		/// </summary>
		[SerializeField]
		private CommonButton _chargeCoinButton;

		/// <summary>
		/// チャージコイン_切り替えボタン
		/// </summary>
		[SerializeField]
		private CommonButton _modeSwitchButton;

		/// <summary>
		/// チャージコイン_切り替えボタン_画像
		/// </summary>
		[SerializeField]
		private RawImage _modeSwitchButtonImage;

		/// <summary>
		/// スクロールビュー
		/// </summary>
		[SerializeField]
		private ScrollRectManager _scrollManager;

		/// <summary>
		/// アコーディオンリスト
		/// </summary>
		[SerializeField]
		private VirtualizingVerticalListView _contentListView;

		/// <summary>
		/// 閉じるボタン
		/// </summary>
		[SerializeField]
		private CommonButton _closeButton;

		/// <summary>
		/// DialogModelFactory
		/// </summary>
		private DialogModelFactory _dialogModelFactory;

		/// <summary>
		/// 検索実行サブジェクト
		/// </summary>
		private ISubject<HeroAbilityFilterCondition> _search = new Subject<HeroAbilityFilterCondition>();

		/// <summary>
		/// Explicit interface member that reports the same model type as the DataContextType
		/// attribute on the class.
		/// </summary>
		Type IDataContextType.DataContextType
		{
			get { return typeof(ChargeCoinShopValiantPageModel); }
		}

		/// <summary>
		/// ViewModel
		/// </summary>
		public ChargeCoinShopValiantPageModel ViewModel
		{
			// Null while no data context is set; a non-null context of another type makes the cast
			// throw.
			get { return (ChargeCoinShopValiantPageModel)DataContext; }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ChargeCoinShopValiantPage()
		{
		}

		/// <summary>
		/// 開始時
		/// </summary>
		private void OnStart()
		{
			// Rebinds and refreshes whenever a new data context arrives; a null context is
			// skipped, so the old texts and list stay on screen.
			DataContextChanged.Subscribe(dc =>
				{
					if (ViewModel == null)
					{
						return;
					}
					SetBindingThis(ViewModel);
					SetChargeCoin(ViewModel == null ? 0 : ViewModel.ChargeCoin);
					SetContentModels(ViewModel == null ? null : ViewModel.ContentModels);
				});

			// Only ChargeCoin and ContentModels change the display; TorvatraChargeUrl and any
			// other property name are ignored.
			SourcePropertyChangedEvent.Subscribe(value =>
				{
					switch (value.EventArgs.PropertyName)
					{
						case ("ChargeCoin"):
							SetChargeCoin(ViewModel == null ? 0 : ViewModel.ChargeCoin);
							break;
						case ("ContentModels"):
							SetContentModels(ViewModel == null ? null : ViewModel.ContentModels);
							break;
						case ("TorvatraChargeUrl"):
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
				SetChargeCoin(ViewModel == null ? 0 : ViewModel.ChargeCoin);
				SetContentModels(ViewModel == null ? null : ViewModel.ContentModels);
			}
		}

		/// <summary>
		/// 開始時
		/// </summary>
		protected override void StartInternal()
		{
			base.StartInternal();

			_titleText.text = ScriptLocalization.TermDefinition_ChargeCoinShopValiantPage.Title;
			_chargeCoinLabelText.text = ScriptLocalization.TermDefinition_Common.Gold;

			// こうかおん
			_chargeCoinButton.Sound = SoundEffectNames.Ok;

			// Nothing in this class makes this button active again.
			_torvatraChargeButton.gameObject.SetActive(false);

			// こうかおん
			_closeButton.Sound = SoundEffectNames.Cancel;
			_closeButton.Label = ScriptLocalization.TermDefinition.Close;

			// Must run before OnStart, because the dialog iterators started by the bindings use
			// _dialogModelFactory.
			_dialogModelFactory = this.GetDataBagValue<DialogModelFactory>();

			OnStart();
		}

		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="value"></param>
		private void SetBindingThis(ChargeCoinShopValiantPageModel value)
		{
			// スクロール状態復元
			_scrollManager.SetVerticalNormalizedPosition(value.ViewPosition);

			// Both lambdas capture the model passed in, so dialogs always work on the model that
			// was bound when the subscription was made.
			DataContextDisposables.Add(
				// 所有勇者詳細クリック
				_contentListView.ItemClicked.Subscribe<ChargeCoinShopHeroContentModel>(x =>
					{
						// The click handler returns at once; the dialog coroutine runs on its own
						// and gets NavigationToken as its cancellation token.
						TaskHelper.StartCoroutine(ShowDialogIterator(value, x, NavigationToken), null).FireAndForget();
					}),
				// 検索ボタンクリック
				_searchButton.Click.Subscribe(x =>
					{
						TaskHelper.StartCoroutine(ShowSearchDialogIterator(value, NavigationToken), null).FireAndForget();
					})
			);
		}

		/// <summary>
		/// 遅延して行う初期化
		/// </summary>
		/// <param name="ct">キャンセルトークン</param>
		/// <returns>コルーチン</returns>
		protected override IEnumerator InitializeIterator(CancellationToken ct)
		{
			// Loads the mode switch button's banner texture (image id 2) during delayed
			// initialization, with ct passed through.
			yield return _modeSwitchButtonImage.SetBannerTextureAsync(this.GetAssetManager(), ValiantBannerImageId, WWWBannerTextureType.ChargeCoinShopModeButton, ct);
		}

		/// <summary>
		/// ダイアログ表示
		/// </summary>
		/// <param name="value">勇者ページモデル</param>
		/// <param name="contentModel">所有勇者コンテンツモデル</param>
		/// <param name="ct">キャンセルトークン</param>
		/// <returns>コルーチン</returns>
		private IEnumerator ShowDialogIterator(ChargeCoinShopValiantPageModel value, ChargeCoinShopHeroContentModel contentModel, CancellationToken ct)
		{
			// The detail dialog gets the page's current list state (scroll position, sort item,
			// order and filter condition) plus the ID of the clicked hero.
			var viewModel = new ChargeCoinShopValiantDetailDialogModel(_dialogModelFactory, value.GetChargeCoinDelegate, value.ViewPosition, value.SortItem, value.IsDesc, value.Condition, contentModel.ID);
			yield return this._dialogModelFactory.ToRefHolder(viewModel).OpenChargeCoinShopValiantDetailDialogIterator(ct);
		}

		/// <summary>
		/// 検索ダイアログ表示
		/// </summary>
		/// <param name="viewModel">勇者ページモデル</param>
		/// <param name="ct">キャンセルトークン</param>
		/// <returns>コルーチン</returns>
		private IEnumerator ShowSearchDialogIterator(ChargeCoinShopValiantPageModel viewModel, CancellationToken ct)
		{
			// viewPositionを直接更新するとスクロールが戻るのでコピーして渡す
			var viewModelCopy = new ChargeCoinShopHeroAbilityFilterDialogModel(_dialogModelFactory, false, false);
			// Starts the filter dialog from the page's current condition, placed in a separate
			// dialog model rather than in the page model itself.
			viewModelCopy.Condition.Value = viewModel.Condition;
			yield return _dialogModelFactory.ToRefHolder(viewModelCopy).OpenChargeCoinShopHeroAbilityFilterDialogIterator(ScriptLocalization.TermDefinition.HeroFilterTypeValiant, ScriptLocalization.TermDefinition_ChargeCoinShopValiantPage.Title, ct);
			// Once the dialog iterator has finished, the first condition published on the filter's
			// OnSearch is taken as a task, and its Result is read straight away.
			var task = TaskRxInterop.ToFirstTask(viewModelCopy.FilterModel.OnSearch, ct, false);
			viewModel.FilterdCondition = task.Result;
			// Clears the stored scroll position so the previous position is no longer kept for the
			// new condition.
			viewModel.ViewPosition = null;
			// Completes any pending AwaitSearch task with the chosen condition.
			_search.OnNext(task.Result);
		}

		/// <summary>
		/// コンテンツモデル値を設定
		/// </summary>
		/// <param name="value">アコーディオンコンテンツモデル（勇者スキル）</param>
		private void SetContentModels(ChargeCoinShopAccordionContentModel[] value)
		{
			// Each assignment replaces the whole list content; null comes only from the null-model
			// branches of the callers.
			_contentListView.DataContext = value;
		}

		/// <summary>
		/// チャージコイン値を設定
		/// </summary>
		/// <param name="value">チャージコイン</param>
		private void SetChargeCoin(long value)
		{
			// The balance is a long formatted by ToSeparateString; callers pass 0 when there is no
			// model.
			_chargeCoinValueText.text = value.ToSeparateString();
		}

		/// <summary>
		/// 戻る
		/// </summary>
		/// <param name="ct">キャンセルトークン</param>
		/// <returns>タスク</returns>
		public Task AwaitReturn(CancellationToken ct)
		{
			// Completes on the first click of the close button after the call; ct is handed to
			// ToFirstTask.
			return _closeButton.Click.ToFirstTask(ct, false);
		}

		/// <summary>
		/// 検索
		/// </summary>
		/// <param name="ct">キャンセルトークン</param>
		/// <returns>タスク</returns>
		public Task<HeroAbilityFilterCondition> AwaitSearch(CancellationToken ct)
		{
			// Completes with the next condition pushed by ShowSearchDialogIterator after the call.
			return _search.ToFirstTask(ct, false);
		}

		/// <summary>
		/// 通常モードへ
		/// </summary>
		/// <param name="ct">キャンセルトークン</param>
		/// <returns>タスク</returns>
		public Task AwaitNormal(CancellationToken ct)
		{
			// Completes on the first click of the mode switch button.
			return _modeSwitchButton.Click.ToFirstTask(ct, false);
		}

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
