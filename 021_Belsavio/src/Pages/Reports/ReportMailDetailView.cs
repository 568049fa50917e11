/*
 * Shows one report mail and lets the player act on it. The view model derives every displayed
 * value from the mail, the report and the group model, and the view copies those values onto Unity
 * UI elements through its binding setters: all at once in SetData, then one at a time whenever
 * SourcePropertyChanged names a property. Clicks that only steer navigation complete task sources
 * or feed subjects, and callers wait on them through AwaitReturn, AwaitShowAlliance and
 * AwaitReply. Clicks that act on the mail (delete, protect, translate, copy, list receivers) are
 * subscribed per data object in OnDataInitialized. A join request from the recommendation panel
 * runs as a coroutine that asks the view model to join, shows the outcome and, on success,
 * completes the alliance task.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon;
using GeneratedCommon.Tasks;
using I2.Loc;
using Belsavio.Common;
using Belsavio.Common.Profile;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Models;
using Belsavio.Pages.Alliance;
using Belsavio.Platforms;
using Belsavio.Controls;
using Belsavio.ResourceModel;
using Belsavio.Views.User;
using WelneLio;
using WelneLio.UI.Controls;
using TaskNavigation;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Belsavio.Pages.Reports
{
	using RecommendationResultType = RecommendationResult.RecommendationResultType;

	[DataContextType(typeof(ReportMailDetailViewModel))]
	public partial class ReportMailDetailView : ReportDetailViewBase,
		IDataContextType,
		IClipboardUser,
		IDialogUser
	{
		[SerializeField]
		private Text _dateText;

		[SerializeField]
		private Image _replyIconImage;

		[SerializeField]
		private Text _subjectText;

		[SerializeField]
		private CommonToggle _lockToggle;

		[SerializeField]
		private ContentControl _thumbnailContent;

		[SerializeField]
		private ContentControl _sendUserContent;

		[SerializeField]
		private ContentControl _receiveUserContent;

		[SerializeField]
		private GameObject _receiveUserGroup;

		[SerializeField]
		private CommonButton _receiveUserListButton;

		[SerializeField]
		private Text _bodyText;

		[SerializeField]
		private CommonButton _translateButton;

		[SerializeField]
		private CommonButton _bodyCopyButton;

		[SerializeField]
		private ContentControl _recommendationContent;

		[SerializeField]
		private List<CommonButton> _headerButtons;

		[SerializeField]
		private CommonButton _nextButton;

		[SerializeField]
		private CommonButton _prevButton;

		[SerializeField]
		private CommonButton _returnButton;

		#region private fields
		/// <summary>
		/// These two rely on the serialized _headerButtons list holding the delete button at index
		/// 0 and the reply button at index 1; a list shorter than that throws on access.
		/// </summary>
		private CommonButton DeleteButton { get { return _headerButtons[0]; } }
		private CommonButton ReplyButton { get { return _headerButtons[1]; } }

		/// <summary>
		/// Both sources are completed only through TrySetResult, so each completes at most once:
		/// after the first return click, later clicks do nothing and AwaitReturn hands back the
		/// already finished task.
		/// </summary>
		private TaskCompletionSource<bool> _returnTcs = new TaskCompletionSource<bool>();
		private TaskCompletionSource<AllianceOutline> _showAllianceTcs = new TaskCompletionSource<AllianceOutline>();
		#endregion

		protected override void StartInternal()
		{
			base.StartInternal();
			_bodyCopyButton.Label = ScriptLocalization.TermDefinition_ReportMailDetailView.CopyToClipboard;
			_translateButton.Label = ScriptLocalization.TermDefinition_Common.Translate;
			_returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
		}

		/// <summary>
		/// Subscriptions made here go into Disposables and cover the view as a whole, while those
		/// in OnDataInitialized are tied to one data object through DataContextDisposables.
		/// </summary>
		protected override void OnInitialized(CancellationToken ct)
		{
#pragma warning disable 0612
			Disposables.Add(_nextButton.Click.Subscribe(_ => _onNextButton.OnNext((Null)null)));
			Disposables.Add(_prevButton.Click.Subscribe(_ => _onPreviousButton.OnNext((Null)null)));
#pragma warning restore 0612
			// ShowAllianceProfile completes the alliance task with the chosen outline, JoinRequest
			// starts the join coroutine without awaiting it, and CancelJoinRequest or any other
			// result type is ignored.
			Disposables.Add(_recommendationContent.SubscribeResult<RecommendationResult>(x =>
			{
				switch (x.ResultType)
				{
				case RecommendationResultType.ShowAllianceProfile: 
					_showAllianceTcs.TrySetResult(x.Outline);
					break;
				case RecommendationResultType.JoinRequest:
					TaskHelper.StartCoroutine(JoinAllianceIterator(x.Outline)).FireAndForget();
					break;
				case RecommendationResultType.CancelJoinRequest:
				default:
					break;
				}
			}));

			_returnButton.Sound = SoundEffectNames.Cancel;
			Disposables.Add(_returnButton.Click.Subscribe(_ => _returnTcs.TrySetResult(true)));

			_lockToggle.Sound = SoundEffectNames.ProtectMail;
		}

		/// <summary>
		/// Runs at the end of SetData for each new view model, binding the mail actions to that
		/// specific data object.
		/// </summary>
		private void OnDataInitialized(ReportMailDetailViewModel data)
		{
			DataContextDisposables.Add(DeleteButton.Click.Subscribe(a =>
			{
				// Only the success path is handled: true emits the delete signal, false completes
				// the return task, which ends AwaitReturn and so leaves the view.
				data.DeleteReportsAsync(this.GetNavigationToken())
					.OnSuccess(b =>
					{
						if (b)
						{
#pragma warning disable 0612
							_deleteReport.OnNext((Null)null);
#pragma warning restore 0612
						}
						else
						{
							_returnTcs.TrySetResult(true);
						}
					})
					.FireAndForget();
			}));

			DataContextDisposables.Add(_lockToggle.IsOnChanged.Subscribe(b =>
			{
				// The request is sent only when the toggle differs from the model. When the
				// IsProtected setter copies the model value onto the toggle, the change event
				// arrives with b equal to data.IsProtected, so no request goes out.
				if (data.IsProtected != b)
				{
					data.ProtectAsync(this.GetNavigationToken()).FireAndForget();
				}
			}));

			_receiveUserListButton.Click.Subscribe(() => ShowReceiveUserList(data)).AddTo(DataContextDisposables);

			DataContextDisposables.Add(_bodyCopyButton.Click.Subscribe(_ =>
			{
				// Copies the view model's original body, not the text on screen, so after a
				// translation the clipboard still receives the untranslated text.
				this.GetClipboardController().CopyToClipboard(data.Body);
			}));
			DataContextDisposables.Add(_translateButton.Click.Subscribe(_ =>
			{
				((Task)data.TranslateMailAsync(this.GetNavigationToken())
					.OnSuccess<TranslateMailResponse, Task<bool>>(OnMailTranslated))
					.FireAndForget();
			}));
		}


		/// <summary>
		/// Lists every receiver of the mail in a dialog.
		/// </summary>
		private void ShowReceiveUserList(ReportMailDetailViewModel data)
		{
			this.GetDialogGroup().ShowModalDialogAsync(new ReportMailDetailReceiveUserListDialogModel(data.ReceiveUsers), this.GetNavigationToken()).FireAndForget();
		}

		/// <summary>
		/// Shows the translated body in place of the original.
		/// </summary>
		private Task<bool> OnMailTranslated(TranslateMailResponse response)
		{
			// Only the view's Body setter is written, so the view model still holds the original
			// body; a later Body change notification from the source would put the original text
			// back.
			Body = response.Mail.Body;
			return Task.FromResult(true);
		}

		[BindingProperty("CanReply")]
		public bool CanReply
		{
			set { ReplyButton.gameObject.SetActive(value); }
		}

		[BindingProperty("Date")]
		public DateTimeOffset Date
		{
			set { _dateText.text = value.Format(); }
		}

		[BindingProperty("IsReplied")]
		public bool IsReplied
		{
			set { _replyIconImage.gameObject.SetActive(value); }
		}

		[BindingProperty("Title")]
		public string Title
		{
			set { _subjectText.text = value; }
		}

		[BindingProperty("SendUserThumbnail")]
		public UserThumbnailContentModel SendUserThumbnail
		{
			set { _thumbnailContent.DataContext = value; }
		}

		[BindingProperty("SendUser")]
		public ReportMailAddressSelectionContentModel SendUser
		{
			set { _sendUserContent.DataContext = value; }
		}

		[BindingProperty("ReceiveUsers")]
		public ReportMailAddressSelectionContentModel[] ReceiveUsers
		{
			set
			{
				_receiveUserContent.DataContext = value?.LastOrDefault();
				// The label counts the receivers beyond the one shown. With three receivers the
				// last is displayed, the label is formatted with 2 and the list button is shown.
				// With one receiver the count is 0 and the button is hidden. With null nothing is
				// displayed, the count is -1, and both the button and the group are hidden.
				_receiveUserListButton.Label = string.Format(ScriptLocalization.TermDefinition_ReportMailDetailView.OtherCountFormat, value.EmptyIfNull().Count() - 1);
				_receiveUserListButton.gameObject.SetActive(value.EmptyIfNull().Count() > 1);
				_receiveUserGroup.SetActive(value.EmptyIfNull().Any());
			}
		}

		[BindingProperty("Body")]
		public string Body
		{
			set { _bodyText.text = value; }
		}

		[BindingProperty("CanTranslate")]
		public bool CanTranslate
		{
			set { _translateButton.gameObject.SetActive(value); }
		}

		[BindingProperty("RecommendationContent")]
		public AllianceRecommendationContentModel RecommendationContent
		{
			set
			{
				_recommendationContent.DataContext = value;
				// The panel is hidden when the mail carries no alliance outline, because the view
				// model then leaves RecommendationContent null.
				_recommendationContent.gameObject.SetActive(value != null);
			}
		}

		[BindingProperty("IsProtected")]
		public bool IsProtected
		{
			// The getter reads the toggle rather than the model; OnPropertyChanged uses it to push
			// the toggle state back into the view model.
			get { return _lockToggle.IsOn; }
			set
			{
				_lockToggle.IsOn = value;
				// A protected mail cannot be deleted, so its delete button is hidden.
				DeleteButton.gameObject.SetActive(!value);
			}
		}

		[BindingProperty("HasNext")]
		public bool HasNext
		{
			// Without a neighbouring mail, the arrow is both hidden and disabled.
			set { _nextButton.IsVisible = _nextButton.Interactable = value; }
		}

		[BindingProperty("HasPrevious")]
		public bool HasPrevious
		{
			set { _prevButton.IsVisible = _prevButton.Interactable = value; }
		}

		#region IDataContextType implementation
		Type IDataContextType.DataContextType => typeof(ReportMailDetailViewModel);
		#endregion

		public Task<ReportMailCreationInfo> AwaitReply(CancellationToken ct)
		{
			// Waits for the first reply click, then builds the reply information from whatever
			// view model is current at that moment.
			return ReplyButton.Click.ToFirstTask(ct, false).Then(t => ViewModel.CreateReportMailCreationInfo(), this);
		}

		public Task AwaitReturn(CancellationToken ct)
		{
			// Every call registers the token against the same shared source, so all callers await
			// one task and share its single result.
			ct.Register(_returnTcs);
			return _returnTcs.Task;
		}

		public Task<AllianceOutline> AwaitShowAlliance(CancellationToken ct)
		{
			ct.Register(_showAllianceTcs);
			return _showAllianceTcs.Task;
		}

		/// <summary>
		/// Waits for the join request; a non-null result counts as joined. The outcome dialog is
		/// shown either way, and only a successful join completes the alliance task so that the
		/// caller can open that alliance.
		/// </summary>
		private IEnumerator JoinAllianceIterator(AllianceOutline outline)
		{
			var t = ViewModel.RequestJoinAllianceAsync(outline);
			yield return t;

			var isJoined = t.Result != null;
			yield return this.GetDialogGroup().ShowJoinRequestedMessageDialog(outline, isJoined);

			if (isJoined)
			{
				_showAllianceTcs.TrySetResult(outline);
			}
		}

		public new ReportMailDetailViewModel ViewModel => (ReportMailDetailViewModel)DataContext;

		protected override void SetData(object source)
		{
			// The comparison this == null uses Unity's overloaded equality and so catches a
			// destroyed view as well as a null source; both cases return without binding anything.
			if (source == null || this == null)
			{
				return;
			}

			var data = source as ReportMailDetailViewModel;
			if (data == null)
			{
				throw new InvalidCastException(source.GetType() + " can't cast Belsavio.Pages.Reports.ReportMailDetailViewModel");
			}

			// The base class receives the data first; only then are the typed setters and the
			// per-data subscriptions applied.
			base.SetData(source);

			SetData(data);
		}

		/// <summary>
		/// Pushes every view model value through the binding setters before subscribing. Because
		/// IsProtected sets the toggle to the model value here, the protect subscription made
		/// afterwards does not react to that initial state.
		/// </summary>
		private void SetData(ReportMailDetailViewModel data)
		{
			CanReply = data.CanReply;
			Date = data.Date;
			IsReplied = data.IsReplied;
			Title = data.Title;
			SendUserThumbnail = data.SendUserThumbnail;
			SendUser = data.SendUser;
			ReceiveUsers = data.ReceiveUsers;
			Body = data.Body;
			CanTranslate = data.CanTranslate;
			RecommendationContent = data.RecommendationContent;
			IsProtected = data.IsProtected;
			HasNext = data.HasNext;
			HasPrevious = data.HasPrevious;

			OnDataInitialized(data);
		}

		protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);

			var data = DataContext as ReportMailDetailViewModel;
			if (data == null)
			{
				return;
			}

			// A change to IsProtected raised on the view side is written back to the view model,
			// keeping the model's flag equal to the toggle.
			if (e.PropertyName == nameof(IsProtected))
			{
				data.IsProtected = IsProtected;
			}
		}

		protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);

			var data = DataContext as ReportMailDetailViewModel;
			if (data == null)
			{
				return;
			}

			// Each property name is checked on its own and routed to the matching setter; names
			// that match none of these are ignored.
			if (e.PropertyName == nameof(ReportMailDetailViewModel.CanReply)) { CanReply = data.CanReply; }
			if (e.PropertyName == nameof(ReportMailDetailViewModel.Date)) { Date = data.Date; }
			if (e.PropertyName == nameof(ReportMailDetailViewModel.IsReplied)) { IsReplied = data.IsReplied; }
			if (e.PropertyName == nameof(ReportMailDetailViewModel.Title)) { Title = data.Title; }
			if (e.PropertyName == nameof(ReportMailDetailViewModel.SendUserThumbnail)) { SendUserThumbnail = data.SendUserThumbnail; }
			if (e.PropertyName == nameof(ReportMailDetailViewModel.SendUser)) { SendUser = data.SendUser; }
			if (e.PropertyName == nameof(ReportMailDetailViewModel.ReceiveUsers)) { ReceiveUsers = data.ReceiveUsers; }
			if (e.PropertyName == nameof(ReportMailDetailViewModel.Body)) { Body = data.Body; }
			if (e.PropertyName == nameof(ReportMailDetailViewModel.CanTranslate)) { CanTranslate = data.CanTranslate; }
			if (e.PropertyName == nameof(ReportMailDetailViewModel.RecommendationContent)) { RecommendationContent = data.RecommendationContent; }
			if (e.PropertyName == nameof(ReportMailDetailViewModel.IsProtected)) { IsProtected = data.IsProtected; }
			if (e.PropertyName == nameof(ReportMailDetailViewModel.HasNext)) { HasNext = data.HasNext; }
			if (e.PropertyName == nameof(ReportMailDetailViewModel.HasPrevious)) { HasPrevious = data.HasPrevious; }
		}
	}

	/// <summary>
	/// Wraps one IReportMail. Most properties are computed on every read from the mail, the report
	/// or the group model; RecommendationContent is the only one that is stored, and it is set just
	/// once, in the constructor.
	/// </summary>
	public class ReportMailDetailViewModel : ReportDetailViewModelBase
	{
		private readonly IReportMail _mail;

		public ReportMailDetailViewModel(ReportGroupModel groupModel, IReportMail report, ReportModel reportModel)
			: base(groupModel, report.GetReport(), reportModel)
		{
			_mail = report;

			if (_mail.AllianceOutline != null)
			{
				var outline = _mail.AllianceOutline;

				int worldId = _mail.SendUserOutline.PresentWorldId;
				// Joining is offered only if the player can join an alliance, the alliance is not
				// full and the sender's present world matches the player's. For example, a sender
				// on world 5 and a player on world 7 still get the panel, but without the
				// recommendation.
				var recommendable = groupModel.CanJoinAlliance && (outline.IsFullMember == false) && (worldId == groupModel.Player.PresentWorldId);

				this.RecommendationContent = new AllianceRecommendationContentModel(outline, recommendable, AllianceRecommendationModel.AllianceLoadingMode.Recommended);
			}
		}

		public bool CanReply
		{
			// Replying is possible only while the received-mail box is selected.
			get { return _groupModel.SelectedBoxType == ViewReportboxType.ReceivedMail; }
		}

		public DateTimeOffset Date
		{
			get { return Report.Date; }
		}

		public bool IsReplied
		{
			// A report with no replied state counts as not replied.
			get { return Report.IsReplied ?? false; }
		}

		public string Title
		{
			get { return Report.Title; }
		}

		public UserThumbnailContentModel SendUserThumbnail
		{
			// Each read creates a new model, so every binding pass hands the content controls
			// fresh instances.
			get { return new UserThumbnailContentModel(_mail.SendUserOutline, false, ProfileDialogModel.MenuMode.VisibleAllianceButton); }
		}

		public ReportMailAddressSelectionContentModel SendUser
		{
			get { return CreateMailAddressViewModel(_mail.SendUserOutline); }
		}

		public ReportMailAddressSelectionContentModel[] ReceiveUsers
		{
			get
			{
				// Returns null when the mail has no receiver list; the view's ReceiveUsers setter
				// accepts null and hides the receiver group.
				if (_mail.ReceiveUserOutlines != null)
				{
					return CreateMailAddressViewModels(_mail.ReceiveUserOutlines).ToArray();
				}
				return null;
			}
		}

		public string Body
		{
			get { return Report.Body; }
		}

		public bool CanTranslate
		{
			// Translation is offered only when the translator is enabled and the mail's language
			// differs from the current one; a mail whose code matches the current language gets no
			// translate button.
			get { return _groupModel.IsTranslatorEnabled && !_mail.LanguageCode.Equals(LocalizationManager.CurrentLanguageCode); }
		}

		public AllianceRecommendationContentModel RecommendationContent
		{
			get; private set;
		}

		internal Task<AllianceDetail> RequestJoinAllianceAsync(AllianceOutline outline)
		{
			return _model.RequestJoinAllianceAsync(outline.Id);
		}

		public ReportMailCreationInfo CreateReportMailCreationInfo()
		{
			// Builds the reply information from the stored mail alone, not from any displayed or
			// translated text.
			return ReportMailCreationInfo.Reply(_mail);
		}

		private IEnumerable<ReportMailAddressSelectionContentModel> CreateMailAddressViewModels(IUser[] users)
		{
			foreach (var user in users)
			{
				yield return CreateMailAddressViewModel(user);
			}
		}

		private ReportMailAddressSelectionContentModel CreateMailAddressViewModel(IUser user)
		{
			return new ReportMailAddressSelectionContentModel(user, false);
		}

		public Task<TranslateMailResponse> TranslateMailAsync(CancellationToken ct)
		{
			// Always translates into the language that is current at the moment of the call.
			return _model.TranslateMailAsync(_mail.ReportId, LocalizationManager.CurrentLanguageCode, ct);
		}
	}
}
