/*
 * Renders the event list page: a localized header, an optional announcement banner strip, an
 * unread badge on the announcement button and a list of running events. View-model data reaches
 * the widgets through three setters, called when the page starts, whenever the data context
 * changes and whenever a matching property raises a change. Button, list and banner clicks are
 * exposed as Await methods that EventNavigator turns into state changes, while help and URL
 * banners are handled in place.
 */
using I2.Loc;
using Belsavio.Controls;
using Belsavio.Dialog;
using Belsavio.Pages.Announcement;
using Belsavio.ResourceModel;
using System;
using System.Collections;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using WelneLio;
using WelneLio.UI.Controls;
using GeneratedCommon.Tasks;
using TaskNavigation.Behaviours;
using TaskNavigation.Navigatables;
using TaskNavigation.Navigatables.Dialogs;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Event
{

	[DataContextType(typeof(EventPageModel))]
	public class EventPage : PageViewBase<MainScene>, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer, IDialogUser
	, IHelpDialogUser
	{
		#region Serialize Fields
		[SerializeField]
		private Text _titleText;
		[SerializeField]
		private CommonButton _historyButton;
		[SerializeField]
		private CommonButton _announcementButton;
		[SerializeField]
		private CanvasGroup _announcementBadgeGroup;
		[SerializeField]
		private GameObject _subHeader;
		[SerializeField]
		private AnnouncementBannerListView _bannerListView;

		[SerializeField]
		private Text _contentListText;
		[SerializeField]
		private RectTransform _contentScrollRect;
		[SerializeField]
		private ListView _contentListView;
		[SerializeField]
		private CommonButton _returnButton;
		#endregion

		public EventPage ()
		{

		}

		#region IDataContextType

		Type IDataContextType.DataContextType { get { return typeof(EventPageModel); } }

		public EventPageModel ViewModel { get { return (EventPageModel)DataContext; } }

		#endregion

		#region UI Events

		/// <summary>
		/// Subjects bridge clicks that need checks first: the announcement button emits an id only
		/// when an announcement is available, and the banner subject carries only actions that
		/// change page.
		/// </summary>
		private readonly ISubject<int> _announcementButtonClicked = new Subject<int> ();
		private readonly ISubject<Belsavio.DataModels.TransitionAction> _bannerClicked = new Subject<Belsavio.DataModels.TransitionAction> ();
		/// <summary>
		/// The scroll area's top offset as laid out in the scene, captured once in StartInternal so
		/// UpdateLayout can shrink and restore it without drift.
		/// </summary>
		private Vector2 _defaultScrollOffset;

		#endregion

		#region IBehaviour
		private void OnStart ()
		{
			// On each new data context the click subscriptions are rebuilt and all three setters
			// rerun; a null view model is skipped.
			this.DataContextChanged.Subscribe (dc => {
				if (ViewModel == null) {
					return;
				}
				SetBindingThis (this.ViewModel);
				this.SetContentModels (this.ViewModel == null ? null : this.ViewModel.ContentModels);
				this.SetBannerContentModels (this.ViewModel == null ? null : this.ViewModel.BannerContentModels);
				this.SetEventAnnouncementIsRead (this.ViewModel == null ? false : this.ViewModel.EventAnnouncementIsRead);
			});

			// Property names must match the view model's exactly; any other name is ignored.
			this.SourcePropertyChangedEvent
				.Subscribe (value => {
					switch (value.EventArgs.PropertyName) {
					case "ContentModels":
						this.SetContentModels (this.ViewModel == null ? null : this.ViewModel.ContentModels);
						break;
					case "BannerContentModels":
						this.SetBannerContentModels (this.ViewModel == null ? null : this.ViewModel.BannerContentModels);
						break;
					case "EventAnnouncementIsRead":
						this.SetEventAnnouncementIsRead (this.ViewModel == null ? false : this.ViewModel.EventAnnouncementIsRead);
						break;
					}
				});

			// Applies a data context that is already present when the page starts.
			if (ViewModel != null) {
				SetBindingThis (this.ViewModel);

				this.SetContentModels (this.ViewModel == null ? null : this.ViewModel.ContentModels);
				this.SetBannerContentModels (this.ViewModel == null ? null : this.ViewModel.BannerContentModels);
				this.SetEventAnnouncementIsRead (this.ViewModel == null ? false : this.ViewModel.EventAnnouncementIsRead);
			}
		}

		#endregion

		protected override void StartInternal ()
		{
			base.StartInternal ();

			_titleText.text = ScriptLocalization.TermDefinition_EventView.EventInProgress;
			_historyButton.Label = ScriptLocalization.TermDefinition_EventView.EventHistory;
			_returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
			_announcementButton.Label = ScriptLocalization.TermDefinition_EventView.EventAnnouncement;
			// http://unity3d.com/jp/learn/tutorials/modules/beginner/ui/ui-scrolling
			_defaultScrollOffset = _contentScrollRect.offsetMax;
			_bannerListView.SetLayout ();
			// OnStart runs last so _defaultScrollOffset is already stored when it reaches
			// UpdateLayout through SetBannerContentModels.
			this.OnStart ();
		}

		protected override IEnumerator InitializeIterator (CancellationToken ct)
		{
			// The page's initialization waits for the view model to finish loading.
			yield return this.ViewModel.LoadAsync (ct);
		}

		private void SetBindingThis (EventPageModel value)
		{
			// Subscriptions go into DataContextDisposables, tying their lifetime to the current
			// data context; the announcement click runs OnClickAnnouncementButtonIterator as a
			// detached coroutine.
			this.DataContextDisposables.Add (_announcementButton.Click
				.Subscribe (() => TaskHelper.StartCoroutine (this.OnClickAnnouncementButtonIterator (value), null).FireAndForget ()));
			this.DataContextDisposables.Add (_bannerListView.ItemClicked
				.Subscribe<AnnouncementBannerContentModel> (t => {
					Belsavio.DataModels.TransitionAction transitionAction = t.Banner.TransitionAction;
					// Help opens the help dialog and OpenUrl the browser without leaving the page;
					// every other action, including announcement details, is forwarded to
					// AwaitBannerClick for the navigator.
					switch (transitionAction.Discriminator) {
					case Belsavio.DataModels.TransitionActionType.Help:
						this.GetHelpDialogManager ().ShowAsync ((transitionAction as Belsavio.DataModels.TransitionActionHelp).HelpId);
						break;
					case Belsavio.DataModels.TransitionActionType.OpenUrl:
						Application.OpenURL ((transitionAction as Belsavio.DataModels.TransitionActionOpenUrl).Url);
						break;
					case Belsavio.DataModels.TransitionActionType.AnnouncementDetail:
						this._bannerClicked.OnNext (transitionAction);
						break;
					default:
						this._bannerClicked.OnNext (transitionAction);
						break;
					}
				}));
			this.DataContextDisposables.Add (_bannerListView.SetBannerContentModels (value.BannerContentModels, this.GetNavigationToken ()));
		}

		private IEnumerator OnClickAnnouncementButtonIterator (EventPageModel data)
		{
			// お知らせ情報がない場合はポップアップ表示
			if (data.TopAnnouncementInfo == null || data.TopAnnouncementInfo.IsExpired) {
				// A missing or expired top announcement shows an OK-only warning and emits
				// nothing, so the navigator stays on this page.
				yield return this.GetDialogGroup ().ShowWarningMessageAsync (ScriptLocalization.TermDefinition_EventView.EventAnnouncementIsEmpty,
					CommonDialogMode.Ok);
			} else {
				this._announcementButtonClicked.OnNext (data.TopAnnouncementInfo.Outline.Id);
			}
		}

		private void SetContentModels (EventContentModel[] value)
		{
			// With no events the placeholder message shows; with one or more it is cleared.
			this._contentListText.text = value.EmptyIfNull ().Any () ? string.Empty : ScriptLocalization.TermDefinition_EventView.ThereIsNoEventInProgress;
			this._contentListView.DataContext = value;
		}

		private void SetBannerContentModels (AnnouncementBannerContentModel[] value)
		{
			// The returned disposable joins the data-context disposables; a non-empty array also
			// switches the layout to show banners.
			this.DataContextDisposables.Add (this._bannerListView.SetBannerContentModels (value, this.GetNavigationToken ()));
			this.UpdateLayout (value != null && value.Length > 0);
		}

		private void SetEventAnnouncementIsRead (bool value)
		{
			// The badge is hidden at alpha 0 once announcements are read and shown at alpha 1
			// while unread.
			this._announcementBadgeGroup.alpha = value ? 0 : 1;
		}

		private void UpdateLayout (bool isShowBanner)
		{
			// お知らせバナー表示有無によるレイアウト変更
			_subHeader.SetActive (isShowBanner);

			// ScrollRectのRectTransformのoffsetMaxのyを調整してスクロールエリアの広さを変更する
			Vector2 offsetValue = _contentScrollRect.offsetMax;
			// Offsets from the stored default rather than the current value, so repeated calls
			// cannot stack: with banners the top edge moves down by 334 units, without them it
			// returns to the default.
			offsetValue.y = isShowBanner ? _defaultScrollOffset.y - 334 : _defaultScrollOffset.y;
			_contentScrollRect.offsetMax = offsetValue;
		}

		#region IFlowControlUI
		public Task<EventContentModel> AwaitItemClicked (CancellationToken ct)
		{
			// Casts the clicked list item to EventContentModel; EventNavigator reads its EventId.
			return this._contentListView.ItemClicked.ToFirstTask (ct)
				.Then (t => (EventContentModel)t.Result.EventArgs.Item, this);
		}

		public Task<int> AwaitAnnouncementButtonClicked (CancellationToken ct)
		{
			return this._announcementButtonClicked.ToFirstTask (ct);
		}

		public Task AwaitReturn (CancellationToken ct)
		{
			// Sets the cancel sound on the return button each time it is awaited.
			this._returnButton.Sound = SoundEffectNames.Cancel;
			return this._returnButton.Click.ToFirstTask (ct);
		}

		public Task AwaitHistoryClick (CancellationToken ct)
		{
			return this._historyButton.Click.ToFirstTask (ct);
		}

		public Task<Belsavio.DataModels.TransitionAction> AwaitBannerClick (CancellationToken ct)
		{
			return this._bannerClicked.ToFirstTask (ct);
		}
		#endregion

	}
}
