/*
 * Shows the alliance recruitment settings and sends the player's changes to the bound page model.
 * SetData fills the comment text and both toggles first, and only then has OnDataInitialized
 * subscribe the button and toggles, so the initial values never reach the handlers. Toggle changes
 * call the model's update methods directly. The comment button runs a coroutine that opens an edit
 * dialog, saves the result and then refreshes the text. Later model notifications for the two
 * flags come back through SourcePropertyChanged and move the toggles. Every subscription is added
 * to DataContextDisposables, so it is held with the current data context.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.Common;
using Belsavio.Dialog;
using GeneratedCommon.Tasks;
using I2.Loc;
using TaskNavigation.Navigatables.Dialogs;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Alliance
{
	/// <summary>
	/// Recruitment settings of the player's alliance, bound to an AllianceRecruitmentPageModel:
	/// the recruitment comment, whether joining needs approval and whether the alliance is listed
	/// among the recommended ones. Each change goes to the server and is confirmed by a message.
	/// </summary>
	[DataContextType(typeof(AllianceRecruitmentPageModel))]
	public class AllianceRecruitmentView : CommonView, IDataContextType, IDialogUser
	{
		[SerializeField]
		Text _titleText;

		[SerializeField]
		Text _commentText;

		[SerializeField]
		CommonButton _commentChangeButton;

		[SerializeField]
		Text _approvalLabelText;

		[SerializeField]
		CommonToggle _approvalToggle;

		[SerializeField]
		Text _recommendationLabelText;

		[SerializeField]
		CommonToggle _recommendationToggle;

		[SerializeField]
		CommonButton _returnButton;

		Type IDataContextType.DataContextType => typeof(AllianceRecruitmentPageModel);

		public AllianceRecruitmentPageModel ViewModel => (AllianceRecruitmentPageModel)DataContext;

		/// <summary>
		/// Only sets localized labels, so it needs no data context.
		/// </summary>
		protected override void OnInitialized(CancellationToken ct)
		{
			_titleText.text = ScriptLocalization.TermDefinition.RecruitmentOfAllianceMembersSetting;
			_commentChangeButton.Label = ScriptLocalization.TermDefinition.UpdateComment;
			_approvalLabelText.text = ScriptLocalization.TermDefinition.PermissionRequireAtTimeOfParticipationApplication;
			_recommendationLabelText.text = ScriptLocalization.TermDefinition.ContentsMentionedAboveEqualListOfRecommendedAlliances;
			_returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
		}

		/// <summary>
		/// The cancel sound is set before the wait begins. The task completes on the first click
		/// after this call.
		/// </summary>
		public Task AwaitReturn(CancellationToken ct)
		{
			_returnButton.Sound = SoundEffectNames.Cancel;
			return _returnButton.Click.ToFirstTask(ct);
		}

		/// <summary>
		/// Subscribes the comment button and both toggles to the given model. When the model pushes
		/// a new flag, the toggle fires IsOnChanged with a value that already equals the model's,
		/// and the guards below drop it.
		/// </summary>
		void OnDataInitialized(AllianceRecruitmentPageModel data)
		{
			// The coroutine's task is not awaited. A second click before the first run finishes
			// starts a second dialog.
			DataContextDisposables.Add(_commentChangeButton.Click.Subscribe(_ =>
				TaskHelper.StartCoroutine(UpdateCommentIterator(data), null).FireAndForget()));
			DataContextDisposables.Add(_approvalToggle.IsOnChanged.Subscribe(isOn =>
			{
				// The toggle also reports the values the model pushes; only a change is sent.
				if (isOn == data.RequiresApproval) return;
				data.UpdateRequiresApprovalAsync(isOn)
					.OnSuccessWithTask(() => this.GetDialogGroup().ShowConfirmationMessageAsync(ScriptLocalization.TermDefinition.PermissionSettingOfParticipationApplicationChanged))
					.FireAndForget();
			}));
			DataContextDisposables.Add(_recommendationToggle.IsOnChanged.Subscribe(isOn =>
			{
				// This is the same guard as on the approval toggle. For example, with
				// IsRecommended true, a pushed true is ignored and only a user's false is sent.
				if (isOn == data.IsRecommended) return;
				data.UpdateRecommendationAsync(isOn)
					.OnSuccessWithTask(() => this.GetDialogGroup().ShowConfirmationMessageAsync(ScriptLocalization.TermDefinition.SettingOfRecommendedAllianceChanged))
					.FireAndForget();
			}));
		}

		/// <summary>
		/// Opens the edit dialog with the current comment, saves the answer, then shows the saved
		/// comment and a confirmation. Each step waits for the previous task.
		/// </summary>
		IEnumerator UpdateCommentIterator(AllianceRecruitmentPageModel data)
		{
			var t = this.ShowAllianceRecruitmentCommentUpdateDialogAsync(data.RecruitmentComment);
			yield return t;
			// A cancelled dialog answers null, and the comment stays as it is.
			if (t.Result == null) yield break;

			var update = data.UpdateRecruitmentCommentAsync(t.Result);
			yield return update;
			// If the save fails, the text keeps its old value and no confirmation is shown.
			if (update.IsFaulted) yield break;

			// The text is read back from the model rather than from the dialog's answer, so it
			// shows what the model holds after the update.
			_commentText.text = data.RecruitmentComment;
			yield return this.GetDialogGroup().ShowConfirmationMessageAsync(ScriptLocalization.TermDefinition.InduceCommentChanged);
		}

		/// <summary>
		/// These are write-only targets for the model's flags. Setting one moves the toggle, which
		/// raises IsOnChanged.
		/// </summary>
		[BindingProperty("RequiresApproval")]
		public bool RequiresApproval
		{
			set { _approvalToggle.IsOn = value; }
		}

		[BindingProperty("IsRecommended")]
		public bool IsRecommended
		{
			set { _recommendationToggle.IsOn = value; }
		}

		/// <summary>
		/// A null source is ignored. In Unity, this == null is true for a destroyed component, so a
		/// destroyed view is skipped as well. A source of the wrong type throws before base.SetData
		/// runs.
		/// </summary>
		protected override void SetData(object source)
		{
			if (source == null || this == null)
			{
				return;
			}

			var newVm = source as AllianceRecruitmentPageModel;
			if (newVm == null)
			{
				throw new InvalidCastException(source.GetType().ToString() + " can't cast " + typeof(AllianceRecruitmentPageModel));
			}

			base.SetData(source);
			SetData(newVm);
		}

		/// <summary>
		/// The controls are filled before OnDataInitialized subscribes, so these assignments
		/// trigger no update request.
		/// </summary>
		private void SetData(AllianceRecruitmentPageModel data)
		{
			_commentText.text = data.RecruitmentComment;
			RequiresApproval = data.RequiresApproval;
			IsRecommended = data.IsRecommended;
			OnDataInitialized(data);
		}

		/// <summary>
		/// Only the two flags are followed here. The comment text changes only in SetData and after
		/// a successful edit.
		/// </summary>
		protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);

			var viewModel = DataContext as AllianceRecruitmentPageModel;
			if (viewModel == null)
				return;

			switch (e.PropertyName)
			{
				case "RequiresApproval":
					RequiresApproval = viewModel.RequiresApproval;
					break;
				case "IsRecommended":
					IsRecommended = viewModel.IsRecommended;
					break;
			}
		}
	}
}
