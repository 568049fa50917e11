/*
 * Drives a horizontally paged strip of chat groups: each page is one group, snapped by a
 * ScrollRectSnap, with page indicators, previous/next arrows, and per-page button and background
 * sprites. The view model's SelectedIndex links both directions: a swipe reported by the snap
 * writes it, and a SelectedIndex property change updates the snap, arrows, images and indicators
 * through SetSelectedIndex. Replacing the Groups collection rebuilds the pages and indicators,
 * whose disposables live in a SerialDisposable that is reset when the data context bindings are
 * disposed. A tap on the strip or on the chat button opens the chat dialog, and the warning state
 * swaps the contents for a message.
 */
using Belsavio.Models;
using WelneLio.UI.Controls;
using System.Collections.Generic;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Assertions;
using System.Threading;
using UnityEngine.SceneManagement;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using System;
using Belsavio.Pages.Chat;
using System.Linq;
using WelneLio;
using WelneLio.Audio;
using WelneLio.ComponentModel;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.Main {
	[DataContextType(typeof(ChatViewModel))]
	partial class SmallChatView : CommonView, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer, IDialogUser {
		[SerializeField] ScrollRect _scrollRect;
		[SerializeField] ObservableEventTrigger _eventTrigger;
		[SerializeField] ItemsControl _togglesControl;
		[SerializeField] Image _prevImage;
		[SerializeField] Image _nextImage;
		[SerializeField] ItemsControl _smallChatContentsControl;
		[SerializeField] CanvasGroup _smallChatContentsCanvasGroup;
		[SerializeField] GameObject _chatDialogParent;
		[SerializeField] CommonButton _chatButton;
		[SerializeField] Image _backgroundImage;
		/// <summary>
		/// 背景画像. Listのindex番目が背景に使う画像.
		/// </summary>
		[SerializeField] List<Sprite> _backgroundSprites;
		[SerializeField] Image _chatButtonImage;
		/// <summary>
		/// ボタンに使う画像. Listのindex番目がチャットのタブに使う画像.
		/// </summary>
		[SerializeField] List<Sprite> _chatButtonSprites;
		[SerializeField] CanvasGroup _recordingModeGroup;
		[SerializeField] Text _recordingModeText;



        #region IComposite implementation
		#region IDataContextType implementation
		Type IDataContextType.DataContextType { get { return typeof(ChatViewModel); } }
		#endregion
		#endregion
		
		public ChatViewModel ViewModel { get { return (ChatViewModel)DataContext; } }

		/// <summary>
		/// Page width in whole units, taken from this view's rect on each resize.
		/// </summary>
		float _screenWidth;
		/// <summary>
		/// Holds the indicator pairs of the current Groups; assigning a new value disposes the
		/// previous set.
		/// </summary>
		SerialDisposable _chatGroupDisposable = new SerialDisposable();
		ChatGroupIndicatorPair[] _chatGroupIndicatorPairs;

		/// <summary>
		/// Start.
		/// </summary>
		void OnStart() {
			DataContextChanged.Subscribe((dc) => {
				if (ViewModel == null) { return; }
				
				// Order matters: SetBindingThis builds _chatGroupIndicatorPairs, which
				// SetSelectedIndex then uses.
				SetBindingThis(ViewModel);
				SetSelectedIndex(ViewModel == null ? 0 : ViewModel.SelectedIndex);
				SetWarningState(ViewModel == null ? ChatViewModel.WarningStatus.None : ViewModel.WarningState);
			});

			SourcePropertyChangedEvent
			.Subscribe((value) => {
				switch (value.EventArgs.PropertyName) {
				case "StrongholdGradeForWorldChat":
				break;
				case "CanSendMessageToWorldChat":
				break;
				case "Groups":
				break;
				case "SelectedGroup":
				break;
				case "SelectedIndex":
					SetSelectedIndex(ViewModel == null ? 0 : ViewModel.SelectedIndex);
				break;
				case "WarningState":
					SetWarningState(ViewModel == null ? ChatViewModel.WarningStatus.None : ViewModel.WarningState);
				break;
				}
			});

			if (ViewModel != null) {
				SetBindingThis(ViewModel);
				SetSelectedIndex(ViewModel == null ? 0 : ViewModel.SelectedIndex);
				SetWarningState(ViewModel == null ? ChatViewModel.WarningStatus.None : ViewModel.WarningState);
			}
		}
		
		#region CommonView implementation
		protected override void StartInternal()
		{
			OnStart();
			
			_scrollRect.scrollSensitivity = 0; // スクロールで移動するには _eventTrigger がドラッグを拾わないと駄目だが、 _eventTrigger はScrollRectの子なのでScrollRectが先にdragを拾ってしまう
		}
		#endregion
		
		void SetBindingThis(ChatViewModel value) {
			var snap = _scrollRect.GetComponent<ScrollRectSnap>();

			// All of these subscriptions end together when the data context bindings are disposed.
			DataContextDisposables.Add(new [] {
				value.Groups.IdentityChanged()
					.Subscribe(
						_ => {
							InitializeContents(value);
							UpdateNavigationArrow(value.SelectedIndex, value.Groups.Count());
						}
					),
				snap.IndexChanged
					.Subscribe(
						r => {
							// Swipes only write the view model; the view itself is updated from
							// the SelectedIndex property change.
							value.SelectedIndex = r;
						}
					),
				_chatButton.Click
					.Subscribe(
						_ => {
							ShowChatDialog(value, snap);
						}
					),
				_eventTrigger.OnPointerClickAsObservable()
					.Subscribe(
						e => {
							// Pointer clicks that end a drag are ignored, so swiping between pages
							// does not open the dialog.
							if (!e.dragging) {
								this.Play(SoundEffectNames.Ok, EnsembleMode.Overlap);
								ShowChatDialog(value, snap);
							}
						}
					),
				Disposable.Create(()=>{
					// A disposed SerialDisposable immediately disposes anything assigned to it
					// later, so a fresh one is created for the next binding.
					_chatGroupDisposable.Dispose();
					_chatGroupDisposable = new SerialDisposable();
				})
			});
			
			InitializeContents(value);
			
			// One frame after binding, jumps without animation (duration 0) to the selected page,
			// cancelled if the view is destroyed.
			TaskApplicationExtensions.FireAndForget(
				TaskHelper.DelayFrame(1)
					.OnSuccessWithTask(() => {
						return snap.UpdatePositionAsync(value.SelectedIndex, CancelOnDestroy, 0f);
					}, this)
			);
		}
		void InitializeContents(ChatViewModel value) {
			var chats = value.Groups.ToArray();
			var chatGroupIndicatorPages = chats.Select(x => ToggleModels(x)).ToArray();

			_chatGroupIndicatorPairs = chats.ZipEx(chatGroupIndicatorPages, (x, y) => new ChatGroupIndicatorPair(x, y)).ToArray();
			// Assigning here disposes the pairs of the previous Groups before the new ones take
			// over.
			_chatGroupDisposable.Disposable = new CompositeDisposable(_chatGroupIndicatorPairs);

			_smallChatContentsControl.DataContext = chats;
			_togglesControl.DataContext = _chatGroupIndicatorPairs.Select(x => x.PageIndicatorModel).ToArray();
		}
		/// <summary>
		/// Animates the snap over 0.4 to the page; the pairs array must already exist, so this runs
		/// only after InitializeContents.
		/// </summary>
		void SetSelectedIndex(int value) {
			UpdateNavigationArrow(value, ViewModel.Groups.Count);
			UpdateChatImages(value);
			
			_chatGroupIndicatorPairs.SetSelectedIndex(value);

			var snap = _scrollRect.GetComponent<ScrollRectSnap>();
			TaskApplicationExtensions.FireAndForget(
				snap.UpdatePositionAsync(value, CancellationToken.None, 0.4f, false)
			);
		}
		PageIndicatorModel ToggleModels (ChatModelGroup x) {
			return new PageIndicatorModel {
				IsSelected = ViewModel.SelectedGroup == x,
				IsUnread = x.UnreadCount.Item > 0
			};
		}
		/// <summary>
		/// With 3 groups, index 0 hides the previous arrow and shows the next one; index 2 shows
		/// previous and hides next, since 3 &lt; 3 is false.
		/// </summary>
		void UpdateNavigationArrow (int index, int chatGroupLength) {
			_prevImage.gameObject.SetActive(index != 0);
			_nextImage.gameObject.SetActive(index + 1 < chatGroupLength);
		}
		/// <summary>
		/// Sprites are indexed by page; a page with no sprite in the list keeps whatever sprite was
		/// shown before instead of clearing it.
		/// </summary>
		void UpdateChatImages (int index) {
			var chatButtonImage = _chatButtonSprites.ElementAtOrDefault(index);
			if ( chatButtonImage != default(Sprite)) { _chatButtonImage.sprite = chatButtonImage; }

			var backgroundImage = _backgroundSprites.ElementAtOrDefault(index);
			if ( backgroundImage != default(Sprite)) { _backgroundImage.sprite = backgroundImage; }
		}
		void ShowChatDialog(ChatViewModel vm, ScrollRectSnap snap) {
			TaskHelper.StartCoroutine(ShowChatDialogIterator(vm, snap)).FireAndForget();
		}
		/// <summary>
		/// Shows the chat dialog over this view until it closes, then jumps to the page the
		/// dialog left selected.
		/// </summary>
		System.Collections.IEnumerator ShowChatDialogIterator(ChatViewModel vm, ScrollRectSnap snap) {
			yield return this.ShowDialogModel(vm, _chatDialogParent, CancelOnDestroy);
			// Stops if the view was destroyed while the dialog was open, before touching the snap.
			if (CancelOnDestroy.IsCancellationRequested) { yield break; }
			yield return snap.UpdatePositionAsync(vm.SelectedIndex, CancelOnDestroy, 0f);
		}

		/// <summary>
		/// サイズ変更時に、セルの幅を画面の幅に合わせる
		/// </summary>
		void OnRectTransformDimensionsChange() {
			if (_scrollRect == null) { return; }

			var content = _scrollRect.content;
			if (content == null) { return; }

			// Each grid cell is one page, so matching the cell width to this view's width, rounded
			// up (750.4 becomes 751), makes each snap step one full view.
			_screenWidth = Mathf.CeilToInt(GetComponent<RectTransform>().rect.width);
			var gridLayoutGroup = content.GetComponent<UnityEngine.UI.GridLayoutGroup>();
			var cellSize = gridLayoutGroup.cellSize;
			cellSize.x = _screenWidth;
			gridLayoutGroup.cellSize = cellSize;
		}

		/// <summary>
		/// Changes only the alpha, so the hidden contents keep their place in the layout.
		/// </summary>
		bool VisibleSmallChatContents { set {
			_smallChatContentsCanvasGroup.alpha = value ? 1 : 0;
		} }
		void SetWarningState(ChatViewModel.WarningStatus value) {
			// None and any unlisted value show the contents; Recording and Erroneous hide them and
			// show the localized warning text in their place.
			switch (value) {
			case ChatViewModel.WarningStatus.None:
			default:
				_recordingModeGroup.gameObject.SetActive(false);
				VisibleSmallChatContents = true;
				break;
			case ChatViewModel.WarningStatus.Recording:
				_recordingModeText.text = I2.Loc.ScriptLocalization.TermDefinition_SmallChatView.MessageWillNotBeDisplayedSinceRecordingModeIsActive;
				_recordingModeGroup.gameObject.SetActive(true);
				VisibleSmallChatContents = false;
				break;
			case ChatViewModel.WarningStatus.Erroneous:
				_recordingModeText.text = I2.Loc.ScriptLocalization.TermDefinition_SmallChatView.Erroneous;
				_recordingModeGroup.gameObject.SetActive(true);
				VisibleSmallChatContents = false;
				break;
			}
		}
	}
}
