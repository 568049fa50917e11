/*
 * Drives the announcement list screen: a virtualized list of announcements, a rotating banner
 * list, a close button and a restored scroll position. OnStart binds the view model at start and
 * on each non-null data-context change, and listens for property changes to refresh the two lists.
 * Callers do not poll this view; they await AwaitItemClick, AwaitBannerClick or AwaitReturn, each
 * of which completes on the matching user action. The view resolves help and external-URL banners
 * itself, so those never reach the caller.
 */
using WelneLio.UI.Controls;
using System.Linq;
using Belsavio.Controls;
using WelneLio;
using WelneLio.Unity;
using System;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.Common;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using TaskNavigation.Navigatables;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using UniRx.Triggers;

namespace Belsavio.Pages.Announcement
{
	[DataContextType(typeof(AnnouncementViewModel))]
	public class AnnouncementView : CommonView, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer, IDialogUser, IHelpDialogUser
	{
		[SerializeField] ScrollRectManager _scrollRectManager;
		[SerializeField] Text _contentListText;
		[SerializeField] VirtualizingVerticalListView _contentListView;
		[SerializeField] AnnouncementBannerListView _bannerListView;
		[SerializeField] CommonButton _closeButton;

		/// <summary>
		/// Banner clicks complete this source, and AwaitBannerClick's token cancels it. It is
		/// created once per view and only touched through TrySetResult and TrySetCanceled, so the
		/// first outcome sticks and later ones are ignored.
		/// </summary>
		private TaskCompletionSource<TransitionAction> _tcs = new TaskCompletionSource<TransitionAction>();

        Type IDataContextType.DataContextType => typeof(AnnouncementViewModel);

        public AnnouncementViewModel ViewModel => (AnnouncementViewModel)DataContext;

        private void OnStart()
        {
            DataContextChanged
                .Subscribe(dc =>
                {
                    if (ViewModel == null) return;
                    SetBindingThis(ViewModel);
                    SetContentModels(ViewModel?.ContentModels);
                    SetRotationBannerContentModels(ViewModel?.BannerContentModels);
                });
            SourcePropertyChangedEvent
                .Subscribe(value =>
                {
                    // Only ContentModels and the banner name refresh the UI; the other listed
                    // names are matched and take no action.
                    switch (value.EventArgs.PropertyName)
                    {
                        case nameof(ViewModel.ContentModels):
                            SetContentModels(ViewModel?.ContentModels);
                            break;
                        case "RotationBannerContentModels":
                            SetRotationBannerContentModels(ViewModel?.BannerContentModels);
                            break;
                        case nameof(ViewModel.AnnouncementImageIds):
                            break;
                        case nameof(ViewModel.ViewPosition):
                            break;
                        case nameof(ViewModel.IsStartupNavigated):
                            break;
                    }
                });

            // 初期値の設定
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetContentModels(ViewModel?.ContentModels);
                SetRotationBannerContentModels(ViewModel?.BannerContentModels);
            }
        }

        /// <summary>初期化関数</summary>
        protected override void StartInternal()
        {
            OnStart();

            _closeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Close;
            _closeButton.Sound = SoundEffectNames.Cancel;

            _bannerListView.SetLayout();
        }

		/// <summary>
		/// Hooks banner clicks and starts the banner rotation. It then applies the model's scroll
		/// position once, on the first size change of the content list after binding;
		/// CancelOnUnsubscribed cancels that wait.
		/// </summary>
		private void SetBindingThis(AnnouncementViewModel value)
		{

			DataContextDisposables.Add(
				_bannerListView.ItemClicked
					.Subscribe(t =>
					{
						var action = ((AnnouncementBannerContentModel)t.EventArgs.Item).Banner.TransitionAction;
						switch (action.Discriminator)
						{
							case TransitionActionType.Help:
								// ヘルプを表示
								this.GetHelpDialogManager().ShowAsync(((TransitionActionHelp)action).HelpId);
								break;
							case TransitionActionType.OpenUrl:
								Application.OpenURL(((TransitionActionOpenUrl)action).Url);
								break;
							case TransitionActionType.AnnouncementDetail:
								// お知らせ詳細への遷移処理
								var ad = (TransitionActionAnnouncementDetail)action;
								// 端末内にデータが存在するか
								if (value.ContentModels.Any(x => x.Id == ad.AnnouncementId))
								{
									_tcs.TrySetResult(action);
								}
								else
								{
									// 端末内にデータが存在しない場合
									var message = string.Format(I2.Loc.ScriptLocalization.TermDefinition_AnnouncementView.CannotDisplayAnnouncementWithTheDeviceFormat, ad.AnnouncementId);
									this.GetDialogGroup().ShowWarningMessageAsync(message);
								}
								break;
							// Any other action type is passed to the caller unchanged, and the
							// caller must handle it.
							default:
								_tcs.TrySetResult(action);
								break;
						}
					})
			);

			// ローテーション広告初期化
			InitializeRotationBanner(value);

			// 一部上にあるオブジェクトの縦サイズに依存しているため1フレーム後に設定する
			_contentListView.OnRectTransformDimensionsChangeAsObservable()
				.ToFirstTask(CancelOnUnsubscribed)
				.Then(_ => { ViewPosition = value.ViewPosition; }).FireAndForget();
		}

		/// <summary>
		/// Passes the navigation token to the banner list and stores the disposable it returns in
		/// DataContextDisposables.
		/// </summary>
		private void InitializeRotationBanner(AnnouncementViewModel value)
		{
			DataContextDisposables.Add(
				_bannerListView.SetBannerContentModels(value.BannerContentModels, this.GetNavigationToken())
			);
		}

		/// <summary>
		/// A null or empty array shows the no-announcement message, and any items clear it. The
		/// array, even when null, is then given to the list view as its data context.
		/// </summary>
		private void SetContentModels(AnnouncementContentModel[] value)
        {
			// お知らせがないか
			_contentListText.text = value.EmptyIfNull().Any() ? string.Empty : I2.Loc.ScriptLocalization.TermDefinition.NoAnnouncement;

            _contentListView.DataContext = value;
		}

		/// <summary>
		/// Reads and writes the scroll manager's vertical normalized position; only code inside
		/// this view can set it.
		/// </summary>
		public float? ViewPosition
		{
			get => _scrollRectManager.VerticalNormalizedPosition;
			private set => _scrollRectManager.SetVerticalNormalizedPosition(value);
		}

		private void SetRotationBannerContentModels(AnnouncementBannerContentModel[] value)
		{
			_bannerListView.DataContext = value;
		}

		/// <summary>
		/// Completes with the Id of the first content item clicked after the call, or is cancelled
		/// by ct.
		/// </summary>
		public Task<int> AwaitItemClick(CancellationToken ct)
        {
            return _contentListView.ItemClicked
                .ToFirstTask(ct)
                .OnSuccess(t => ((AnnouncementContentModel)t.EventArgs.Item).Id);
        }

		/// <summary>
		/// Registers a callback that cancels the shared source when ct fires. If a banner result
		/// was already set, that result comes back at once.
		/// </summary>
		public Task<TransitionAction> AwaitBannerClick(CancellationToken ct)
		{
			ct.Register(() => { _tcs.TrySetCanceled(); });
			return _tcs.Task;

		}

        public Task AwaitReturn(CancellationToken ct)
        {
            return _closeButton.Click.ToFirstTask(ct);
        }
	}
}
