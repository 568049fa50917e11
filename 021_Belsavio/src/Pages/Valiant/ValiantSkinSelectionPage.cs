/*
 * Lets the player browse skins for a hero, preview them, and apply or unlock one. Clicking a list
 * toggle writes SelectedContent into the model. The resulting property-change event calls
 * SetSelectedContent, which relabels the select button and reloads the preview model. The select
 * button runs ApplyChangeSkinIterator, which does nothing, runs the unlock-and-purchase flow, or
 * changes the skin, and reports the skin id through AwaitChangeSkin. Layout and scroll events keep
 * the arrow hints current, and the first layout pass centres the current skin.
 */
using System;
using System.Collections;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.Common.Drama;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Pages.Valiant.Skin;
using Belsavio.ResourceModel;
using TaskNavigation.Behaviours;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;

namespace Belsavio.Pages.Valiant
{
	[WelneLio.DataContextType(typeof(ValiantSkinSelectionPageModelBase))]
	public class ValiantSkinSelectionPage : PageViewBase<MainScene>, IComposite, IDataContextType, IAssetConsumer, Belsavio.Dialog.IDialogUser
	{
		[SerializeField] private Text _titleText;
		[SerializeField] private GameObject _heroContainer;
		[SerializeField] private Animator _loadingAnimator;
		[SerializeField] private Text _skinNameText;
		[SerializeField] private ScrollRect _toggleScrollRect;
		[SerializeField] private ListView _toggleListView;
		[SerializeField] private CanvasGroup _togglePrevGroup;
		[SerializeField] private CanvasGroup _toggleNextGroup;
		[SerializeField] private CommonButton _returnButton;
		[SerializeField] private CommonButton _selectButton;

		/// <summary>
		/// Replaced on every reload, so the previous load's token is cancelled before a new load
		/// starts.
		/// </summary>
		private CancellationTokenSource _reloadHeroImageCts;
		/// <summary>
		/// Starts at 0, so a request for image id 0 returns early and loads nothing.
		/// </summary>
		private int _heroImageId;
		private GameObject _heroObject;
		readonly Subject<int?> _changeSkin = new Subject<int?>();

		Type IDataContextType.DataContextType => typeof(ValiantSkinSelectionPageModelBase);

		public ValiantSkinSelectionPageModelBase ViewModel
		{
			get
			{
				return (ValiantSkinSelectionPageModelBase)this.DataContext;
			}
		}

		void OnStart()
		{
			DataContextChanged
				.Subscribe((dc) =>
				{
					if (ViewModel == null)
						return;
					SetBindingThis(ViewModel);
					SetSkinContents(ViewModel?.SkinContents);
					SetSelectedContent(ViewModel?.SelectedContent);
				});
			SourcePropertyChangedEvent
				.Subscribe(value =>
				{
					switch (value.EventArgs.PropertyName)
					{
						// A change to the current skin is recognized here but causes no update.
						case nameof(ViewModel.CurrentSkinTemplate):
							break;
						case nameof(ViewModel.SkinContents):
							SetSkinContents(ViewModel?.SkinContents);
							break;
						case nameof(ViewModel.SelectedContent):
							SetSelectedContent(ViewModel?.SelectedContent);
							break;
					}
				});

			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
				SetSkinContents(ViewModel?.SkinContents);
				SetSelectedContent(ViewModel?.SelectedContent);
			}
		}

		/// <summary>
		/// The base start runs first, then the bindings, then the fixed labels.
		/// </summary>
		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();

			_titleText.text = ScriptLocalization.TermDefinition_ValiantSkinSelectionPage.ValiantSkinSelection;

			_returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;

			// Horizontal scrolling is on only when the content is wider than the viewport. For
			// example, content 900 wide in a 720 viewport scrolls, but content 600 wide does not.
			Disposables.Add(_toggleScrollRect.content.OnRectTransformDimensionsChangeAsObservable()
				.Subscribe(_ =>
				{
					var viewportWidth = _toggleScrollRect.viewport.rect.size.x;
					var contentWidth = _toggleScrollRect.content.rect.size.x;
					_toggleScrollRect.horizontal = contentWidth > viewportWidth;
					UpdateScrollArrow();
				}));
			Disposables.Add((_toggleScrollRect.OnValueChangedAsObservable())
				.Subscribe(_ =>
				{
					UpdateScrollArrow();
				}));
		}

		/// <summary>
		/// Each arrow hides at its own end: a scrollbar value of 0 hides the previous arrow and 1
		/// hides the next arrow. When scrolling is off, both alphas keep their last values.
		/// </summary>
		private void UpdateScrollArrow()
		{
			if (_toggleScrollRect.horizontal)
			{
				var x = _toggleScrollRect.horizontalScrollbar;
				_togglePrevGroup.alpha = x.value == 0 ? 0 : 1;
				_toggleNextGroup.alpha = x.value == 1 ? 0 : 1;
			}
		}

		/// <summary>
		/// Because of FirstAsync, the scroll position is set only once for each binding, on the
		/// first size change of the content.
		/// </summary>
		private void SetBindingThis(ValiantSkinSelectionPageModelBase value)
		{
			DataContextDisposables
				.Add(_toggleListView.ItemClicked.Subscribe<ValiantSkinSelectionToggleContentModel>((x) =>
				{
					value.SelectedContent = x;
				}),
				_selectButton.Click.Subscribe(() =>
				{
					TaskHelper.StartCoroutine(ApplyChangeSkinIterator(value), null).FireAndForget();
				}),
				_toggleScrollRect.content.OnRectTransformDimensionsChangeAsObservable().FirstAsync().Subscribe(_ =>
				{
					InitializeScrollPosition(value);
				}));
		}

		private void InitializeScrollPosition(ValiantSkinSelectionPageModelBase vm)
		{
			// 横方向のスクロールが不要な場合、ここで終了
			if (!_toggleScrollRect.horizontal)
			{
				return;
			}

			// Worked example: content 1000 wide with 5 skins gives 200 per item. In a 600
			// viewport, index 2 moves to 400 - 200 = 200, and 200 / 400 = 0.5. Index 0 gives a
			// negative value, which clamps to 0.
			int toIndex = vm.ContentIndexOf(vm.CurrentSkinTemplate); // スキンのindex

			float sizeOfContent = _toggleScrollRect.content.rect.width;     // コンテンツ全体の大きさ
			float sizeOfOne = sizeOfContent / vm.SkinContents.Length;       // 一つの項目rectの大きさ
			float sizeOfViewport = _toggleScrollRect.viewport.rect.width;   // スクロールビューの大きさ

			//------------------インデックスから位置への変換------------------
			// 指定インデックスの項目rectの左端の座標 - その項目をViewportの中央に持ってくるためのオフセット
			float posToMove = sizeOfOne * toIndex - (sizeOfViewport - sizeOfOne) / 2;
			// スクロール可能な長さ(Content基準)
			float scrollableSize = sizeOfContent - sizeOfViewport;
			// 左端を0、右端を1とした位置
			float worldPos = posToMove / scrollableSize;

			// 0～1に丸める
			_toggleScrollRect.horizontalNormalizedPosition = Mathf.Clamp01(worldPos);        // スクロール位置を変更(スクロールバーも移動する)
		}

		/// <summary>
		/// The label reads Selected for the current skin, unlock condition for a locked skin, and
		/// Select for any other skin.
		/// </summary>
		private void SetSelectedContent(ValiantSkinSelectionToggleContentModel value)
		{
			_selectButton.Label = value.IsCurrent ? ScriptLocalization.TermDefinition_EquipmentComparisonContent.Selected
				: value.IsLocked ? ScriptLocalization.TermDefinition_ValiantStatusCoreAbilityConditionContent.UnlockCondition
				: ScriptLocalization.TermDefinition_Common.Select;    //選択可能な場合は、「選択」と表示
			_selectButton.Interactable = !value.IsCurrent;  //選択中は、ボタンが押せないようにする
			var template = value.Template;
			ReloadHeroImage(template.ImageId);
			_skinNameText.text = template.DefaultName;
		}

		/// <summary>
		/// A repeat of the same id is ignored. Otherwise the previous load is cancelled, the shown
		/// hero is destroyed, and the loading indicator appears until the new prefab arrives.
		/// </summary>
		private void ReloadHeroImage(int imageId)
		{
			if (_heroImageId == imageId)
			{
				return;
			}

			if (_reloadHeroImageCts != null)
			{
				_reloadHeroImageCts.Cancel();
				_reloadHeroImageCts.Dispose();
			}

			// Linked to CancelOnDestroy, so destroying the page also cancels a pending load.
			_reloadHeroImageCts = CancellationTokenSource.CreateLinkedTokenSource(CancelOnDestroy);

			_heroImageId = imageId;
			Destroy(_heroObject);
			_loadingAnimator.gameObject.SetActive(true);
			this._heroContainer
				.SetDramaActorPrefabAsync(this.GetAssetManager(), imageId, _reloadHeroImageCts.Token)
				.ContinueWith(x =>
				{
					// A result that arrives after cancellation is destroyed so it does not linger.
					// A failed or cancelled load leaves the loading indicator visible.
					if (x.Status != TaskStatus.RanToCompletion || _reloadHeroImageCts.IsCancellationRequested)
					{
						if (x.Status == TaskStatus.RanToCompletion) Destroy(x.Result);
						return;
					}

					_heroObject = x.Result;
					_loadingAnimator.gameObject.SetActive(false);
				})
				.FireAndForget();
		}

		private void SetSkinContents(ValiantSkinSelectionToggleContentModel[] value)
		{
			_toggleListView.DataContext = value;
		}

		public Task AwaitReturn(System.Threading.CancellationToken ct)
		{
			return _returnButton.Click.ToFirstTask(ct);
		}

		public Task<int?> AwaitChangeSkin(System.Threading.CancellationToken ct)
		{
			return _changeSkin.ToFirstTask(ct);
		}

		/// <summary>
		/// A current skin exits at once. A locked skin goes through the purchase flow instead. Any
		/// other skin is applied, and then its id is emitted.
		/// </summary>
		IEnumerator ApplyChangeSkinIterator(ValiantSkinSelectionPageModelBase vm)
		{
			var cm = vm.SelectedContent;

			if (cm.IsCurrent) yield break;
			if (cm.IsLocked) {
				yield return PurchaceItemIterator(vm, cm, CancelOnUnsubscribed);
				yield break;
			}

			yield return vm.ChangeSkinAsync();
			_changeSkin.OnNext(cm.Id);
		}

		/// <summary>
		/// Continues only on a Yes result. It buys the skin, confirms with an OK-only dialog, and
		/// then applies the skin and emits its id like a normal change.
		/// </summary>
		IEnumerator PurchaceItemIterator(ValiantSkinSelectionPageModelBase vm, ValiantSkinSelectionToggleContentModel cm, System.Threading.CancellationToken ct)
		{
			var template = cm.Template as ValiantSkinTemplate;
			var dialog = new ValiantUnlockInfoDialogModel(template.RequiredCondition, template.RequiredItemId);
			var t = this.GetDialogGroup().ShowResultDialogAsync<ValiantUnlockInfoDialogModel.DialogResult>(dialog, ct);
			yield return t;

			if (t.Result != ValiantUnlockInfoDialogModel.DialogResult.Yes) yield break;

			yield return vm.BuySkinAsync(cm.Template as ValiantSkinTemplate);
			yield return this.GetDialogGroup().ShowDialogAsync(BattleValiantDescriptionDialog.Create(
				BattleValiantDescriptionDialog.DialogMode.OkOnly,
				ScriptLocalization.TermDefinition_GirlsDetailPartsDevelop.SkinObtained,
				DialogIcon.Information,
				ScriptLocalization.TermDefinition_Common.AdvanceCeil,
				ScriptLocalization.TermDefinition_Common.Ok
			), ct);
			yield return vm.ChangeSkinAsync();
			_changeSkin.OnNext(cm.Id);
		}
	}
}
