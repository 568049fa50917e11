/*
 * Shows a hero's captured state and turns its buttons and status changes into awaitable tasks.
 * StartInternal calls OnStart, which subscribes to data-context replacement and per-property
 * change events and then applies the current view model once, so a model set before start is still
 * shown. Each Set method pushes one model property into one widget. SetBindingThis wires the
 * captor-position and mail buttons to the bound model. Callers await AwaitHeroStatusChanged,
 * AwaitMailButton or AwaitStoryButton to learn what happened on the page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reactive.Subjects;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.Common;
using Belsavio.Common.Drama;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using TaskNavigation.Behaviours;
using TaskNavigation.Navigatables;
using UnityEngine;
using UnityEngine.UI;
using TaskExtensions = GeneratedCommon.Tasks.TaskExtensions;

namespace Belsavio.Pages.Valiant
{
	[DataContextType(typeof(ValiantCapturedPageModel))]
	public class ValiantCapturedPage : PageViewBase<MainScene>, IDisposable, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer, IDialogUser, IFieldPositionNavigatableDialogUser, IGlobalPositionUser
	{
		[SerializeField] private ValiantHeaderContent _valiantHeaderContent;

		[SerializeField] private RectTransform _heroContainer;

		[SerializeField] private Text _captureLabelText;

		[SerializeField] private Text _canSealTimeText;

		[SerializeField] private Text _remainderTimeText;

		[SerializeField] private Text _captorLabelText;

		[SerializeField] private Text _captorNameText;

		[SerializeField] private Text _captorPositionText;

		[SerializeField] private CommonButton _captorPositionButton;

		[SerializeField] private CanvasGroup _unreadStoryIconCanvasGroup;

		[SerializeField] private List<CommonButton> _footerButtons;

		[SerializeField] private BackgroundCanvasContent _backgroundCanvasContent;

		/// <summary>
		/// Stays null until a prefab load succeeds, so later image ids are ignored once one hero is
		/// shown; ids that arrive while a load is still pending each start another load.
		/// </summary>
		private GameObject _valiantPrefab;

		/// <summary>
		/// A Subject keeps no past values, so only signals sent after a caller subscribes reach it.
		/// </summary>
		readonly Subject<Null> _heroStatusChanged = new Subject<Null>();

		/// <summary>
		/// Carries the captor outline read from the model at click time, not at binding time.
		/// </summary>
		readonly Subject<UserOutline> _mailButtonClicked = new Subject<UserOutline>();

		Type IDataContextType.DataContextType => typeof(ValiantCapturedPageModel);

		/// <summary>
		/// Casts DataContext, so a null context gives null and a context of any other type throws
		/// InvalidCastException.
		/// </summary>
		public ValiantCapturedPageModel ViewModel
		{
			get
			{
				return (ValiantCapturedPageModel)this.DataContext;
			}
		}

		/// <summary>
		/// Subscribes before applying the current model, so a change that lands between the two
		/// steps is still handled.
		/// </summary>
		void OnStart()
		{
			DataContextChanged
				.Subscribe((dc) =>
				{
					// A null context is ignored, which leaves the previous values on screen.
					if (ViewModel == null)
						return;

					SetBindingThis(ViewModel);
					SetValiantHeaderContentModel(ViewModel?.ValiantHeaderContentModel);
					// Fallbacks used when the view model is absent: Captured status, image id 0
					// (which loads nothing), Seal and zero remaining time.
					SetHeroStatus(ViewModel?.HeroStatus ?? HeroStatusType.Captured);
					SetValiantImageId(ViewModel?.ValiantImageId ?? 0);
					SetExecutionType(ViewModel?.ExecutionType ?? CapturedValiantExecutionType.Seal);
					SetRemainderTime(ViewModel?.RemainderTime ?? TimeSpan.Zero);
					SetCaptorOutline(ViewModel?.CaptorOutline);
					SetCaptorPosition(ViewModel?.CaptorPosition);
					SetHasUnreadFriendshipPointStory(ViewModel?.HasUnreadFriendshipPointStory ?? false);
				});

			SourcePropertyChangedEvent
				.Subscribe(value =>
				{
					// Property names are matched with nameof; names not listed fall through and
					// change nothing.
					switch (value.EventArgs.PropertyName)
					{
						case nameof(ViewModel.ValiantHeaderContentModel):
							SetValiantHeaderContentModel(ViewModel?.ValiantHeaderContentModel);
							break;
						case nameof(ViewModel.HeroStatus):
							SetHeroStatus(ViewModel?.HeroStatus ?? HeroStatusType.Captured);
							break;
						case nameof(ViewModel.ValiantImageId):
							SetValiantImageId(ViewModel?.ValiantImageId ?? 0);
							break;
						case nameof(ViewModel.ExecutionType):
							SetExecutionType(ViewModel?.ExecutionType ?? CapturedValiantExecutionType.Seal);
							break;
						case nameof(ViewModel.RemainderTime):
							SetRemainderTime(ViewModel?.RemainderTime ?? TimeSpan.Zero);
							break;
						case nameof(ViewModel.CaptorOutline):
							SetCaptorOutline(ViewModel?.CaptorOutline);
							break;
						case nameof(ViewModel.CaptorPosition):
							SetCaptorPosition(ViewModel?.CaptorPosition);
							break;
						case nameof(ViewModel.HasUnreadFriendshipPointStory):
							SetHasUnreadFriendshipPointStory(ViewModel?.HasUnreadFriendshipPointStory ?? false);
							break;
					}
				});

			// Applies a model that was already assigned before OnStart subscribed.
			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
				SetValiantHeaderContentModel(ViewModel?.ValiantHeaderContentModel);
				SetHeroStatus(ViewModel?.HeroStatus ?? HeroStatusType.Captured);
				SetValiantImageId(ViewModel?.ValiantImageId ?? 0);
				SetExecutionType(ViewModel?.ExecutionType ?? CapturedValiantExecutionType.Seal);
				SetRemainderTime(ViewModel?.RemainderTime ?? TimeSpan.Zero);
				SetCaptorOutline(ViewModel?.CaptorOutline);
				SetCaptorPosition(ViewModel?.CaptorPosition);
				SetHasUnreadFriendshipPointStory(ViewModel?.HasUnreadFriendshipPointStory ?? false);
			}
		}

		/// <summary>
		/// Footer buttons are taken by position: index 0 is mail and index 1 is story, so the list
		/// needs at least two entries.
		/// </summary>
		CommonButton MailButton => _footerButtons[0];

		CommonButton StoryButton => _footerButtons[1];

		/// <summary>
		/// OnStart runs before the fixed labels are set, so all bindings exist when the labels are
		/// written.
		/// </summary>
		protected override void StartInternal()
		{
			OnStart();
			_captureLabelText.text = ScriptLocalization.TermDefinition_ValiantCapturedPage.DuringCapturedTime;
			_captorLabelText.text = ScriptLocalization.TermDefinition_ValiantCapturedPage.Capturer;
			MailButton.Label = ScriptLocalization.TermDefinition_Common.Mail;
			StoryButton.Label = ScriptLocalization.TermDefinition_Common.Story;
			StoryButton.Name = "StoryButton";
		}

		/// <summary>
		/// Parents the background under the scene's background canvas before base initialization;
		/// this is skipped when either is missing.
		/// </summary>
		protected override IEnumerator InitializeIterator(System.Threading.CancellationToken ct)
		{
			if (_backgroundCanvasContent != null && MainScene != null)
			{
				_backgroundCanvasContent.BackgroundCanvas = MainScene.BackgroundCanvas.transform;
				_backgroundCanvasContent.MoveToBackground();
			}
			return base.InitializeIterator(ct);
		}

		/// <summary>
		/// Reverses the MoveToBackground done in InitializeIterator.
		/// </summary>
		public void Dispose()
		{
			_backgroundCanvasContent.MoveBackFromBackground();
		}

		/// <summary>
		/// Runs on every non-null context change and once at start, so the captured voice plays
		/// each time. The handlers capture value, and DataContextDisposables holds their
		/// subscriptions.
		/// </summary>
		private void SetBindingThis(ValiantCapturedPageModel value)
		{
			DataContextDisposables
				.Add(_captorPositionButton.Click.Subscribe(_ =>
				{
					// Started without waiting, so the click handler returns at once.
					TaskHelper.StartCoroutine(ShowFieldPositionNavigatableDialogIterator(value), null).FireAndForget();
				})
			);

			DataContextDisposables
				.Add(MailButton.Click.Subscribe(_ =>
				{
					_mailButtonClicked.OnNext(value.CaptorOutline);
				})
			);

			this.PlayVoice(VoiceType.Captured);
		}

		/// <summary>
		/// Asks the user to confirm the captor's position in a dialog. A null result ends the
		/// coroutine; otherwise it navigates there with this page's navigation token.
		/// </summary>
		IEnumerator ShowFieldPositionNavigatableDialogIterator(ValiantCapturedPageModel value)
		{
			var captorPosition = value.CaptorPosition;
			var t = this.ShowFieldPositionNavigatableDialogAsync(captorPosition.Format(), captorPosition.Position, false, captorPosition.WorldId);
			yield return t;
			if(t.Result == null)
			{
				yield break;
			}
			yield return this.NavigateToFieldPositionAsync(t.Result, this.GetNavigationToken(), true);
		}

		private void SetHeroStatus(HeroStatusType value)
		{
			// Every status except Captured fires the signal, including repeated equal values.
			// Only the first firing completes the task from AwaitHeroStatusChanged.
			if (value != HeroStatusType.Captured)
			{
				_heroStatusChanged.OnNext(null);
			}
		}

		/// <summary>
		/// An id of 0 means there is no image, so nothing is loaded.
		/// </summary>
		private void SetValiantImageId(int value)
		{
			if (value == 0)
				return;

			if (_valiantPrefab == null)
			{
				_heroContainer.gameObject
					.SetDramaActorPrefabAsync(this.GetAssetManager(), value)
					.OnSuccess(obj =>
					{
						_valiantPrefab = obj;
						// The loaded hero is shown with the Angry facial type.
						DramaActorExtensions.SetFacialType(FacialType.Angry, _valiantPrefab);
					})
					.FireAndForget();
			}
		}

		private void SetExecutionType(CapturedValiantExecutionType value)
		{
			_canSealTimeText.text = value.GetToExecutionStringByCapturedValiantExecutionType();
		}

		private void SetRemainderTime(TimeSpan value)
		{
			_remainderTimeText.text = value.Format();
		}

		private void SetCaptorOutline(UserOutline value)
		{
			_captorNameText.text = value.GetDisplayName();
		}

		/// <summary>
		/// A null position keeps the previously shown text.
		/// </summary>
		private void SetCaptorPosition(GlobalPosition value)
		{
			if (value == null)
				return;

			_captorPositionText.text = value.Format();
		}

		private void SetValiantHeaderContentModel(ValiantHeaderContentModel value)
		{
			_valiantHeaderContent.DataContext = value;
		}

		private void SetHasUnreadFriendshipPointStory(bool value)
		{
			// Only the alpha changes, so the icon stays active and keeps its layout when hidden.
			_unreadStoryIconCanvasGroup.alpha = value ? 1 : 0;
		}

		public System.Threading.Tasks.Task AwaitHeroStatusChanged(System.Threading.CancellationToken ct)
		{
			return _heroStatusChanged.ToFirstTask(ct);
		}

		/// <summary>
		/// The task result is the captor outline that was pushed by the mail button handler.
		/// </summary>
		public System.Threading.Tasks.Task<UserOutline> AwaitMailButton(System.Threading.CancellationToken ct)
		{
			return _mailButtonClicked.ToFirstTask(ct);
		}

		/// <summary>
		/// Completes on the story button's first click after the call.
		/// </summary>
		public System.Threading.Tasks.Task AwaitStoryButton(System.Threading.CancellationToken ct)
		{
			return StoryButton.Click.ToFirstTask(ct);
		}
	}
}
