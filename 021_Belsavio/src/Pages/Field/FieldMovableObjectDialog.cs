/*
 * Dialog for a moving object on the field. It shows the job's name, the owning user, the position,
 * and a progress bar with remaining time refreshed every second. Of its three buttons, Destination
 * closes the dialog with the job's destination as the PositionIndex? result, while Retreat and
 * SpeedUp open consumable dialogs and leave this one open. Recording mode hides the position text
 * and is passed to the name formatting. A Job that becomes null closes the dialog.
 */
using System;
using System.Collections.Generic;

using GeneratedCommon.Tasks;
using Belsavio.Common.Profile;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Field.DataModels;
using Belsavio.Platforms;
using Belsavio.ResourceModel;
using Belsavio.Views.User;
using WelneLio;
using WelneLio.UI.Controls;

using TaskNavigation;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Field
{
	[DataContextType(typeof(FieldMovableObjectDialogModel))]
	public class FieldMovableObjectDialog : ResultDialogBase<PositionIndex?>, IComposite, ICommonSuppressibleDialogUser, IDataContextType, IAssetConsumer, IAudioConsumer, IConsumableDialogUser, IDialogUser, global::IGoldConsumptionDialogUser
	{
		#region 変数

		[SerializeField]
		private ContentControl _userContent;

		[SerializeField]
		private Text _nameText;

		[SerializeField]
		private Text _positionText;

		[SerializeField]
		private Slider _jobProgressSlider;

		[SerializeField]
		private Text _jobProgressText;

		/// <summary>
		/// Read by index: 0 is Destination, 1 is GoBack and 2 is SpeedUp, so at least three entries
		/// are needed.
		/// </summary>
		[SerializeField]
		private List<CommonButton> _menuButtons;

		private bool _isRecordingMode;

		#endregion

		#region DataContextの型

		/// <summary>
		/// DataContextの型
		/// </summary>
		Type IDataContextType.DataContextType { get { return typeof(FieldMovableObjectDialogModel); } }

		#endregion

		#region 初期化

		/// <summary>
		/// 初期化
		/// </summary>
		protected override void OnInitialized(System.Threading.CancellationToken ct)
		{
			DestinationButton.Label = I2.Loc.ScriptLocalization.TermDefinition_FieldMovableObjectDialog.Destination;
			GoBackButton.Label = I2.Loc.ScriptLocalization.TermDefinition_FieldMovableObjectDialog.Retreat;
			SpeedUpButton.Label = I2.Loc.ScriptLocalization.TermDefinition_FieldMovableObjectDialog.SpeedUp;

			// Read once here; the Job setter and GetPositionText use it afterwards.
			_isRecordingMode = this.GetDataBagValue<RecordingSetting>().IsRecordingMode;

			// These handlers read ViewModel when clicked, so they are registered once for the
			// dialog's lifetime. The Destination handler captures the data and is registered per
			// data context instead.
			Disposables.Add(GoBackButton.Click.Subscribe(_ => ShowGoBackDialog()));
			Disposables.Add(SpeedUpButton.Click.Subscribe(_ => ShowMarchShorteningDialog()));
		}

		#endregion

		#region コントロール参照

		private CommonButton DestinationButton { get { return _menuButtons[0]; } }
		private CommonButton GoBackButton { get { return _menuButtons[1]; } }
		private CommonButton SpeedUpButton { get { return _menuButtons[2]; } }

		#endregion

		#region フェードイン

		/// <summary>
		/// フェードインの有無
		/// </summary>
		public override bool HasFadeIn { get { return false; } }
		#endregion
		#region OnDataContextChanged(…)

		private void OnDataInitialized(FieldMovableObjectDialogModel data)
		{
			// Result is reset for each data context, so a close that passes no value leaves null.
			Result = null;

			DataContextDisposables.Add(
				DestinationButton.Click.Subscribe(_ =>
				{
					// 行先は確認を省いて即時に更新する。
					Close(data.Job.Job.Destination);
				}));

			// Refreshes progress every second for as long as this data context is current.
			AddIntervalUpdateForDataContext(() => UpdateProgress(data), TimeSpan.FromSeconds(1), true);
		}

		#endregion

		#region データバインド

		#region Job

		/// <summary>
		/// データバインド用
		/// </summary>
		[BindingProperty("Job")]
		public JobObject Job
		{
			set
			{
				// A null job closes the dialog with no destination.
				if (value != null)
				{
					_nameText.text = value.Job.Format(_isRecordingMode);
					_positionText.text = GetPositionText(value);
				}
				else
				{
					Close();
				}
			}
		}
		#endregion

		#region User
		/// <summary>
		/// データバインド用
		/// </summary>
		[BindingProperty("User")]
		public UserOutline User
		{
			set
			{
				// A new thumbnail model, with the alliance button visible, is built on every
				// assignment.
				var profile = new UserThumbnailContentModel(value, true, ProfileDialogModel.MenuMode.VisibleAllianceButton);
				_userContent.DataContext = profile;
			}
		}
		#endregion

		#region CanGoBack

		/// <summary>
		/// データバインド用
		/// </summary>
		[BindingProperty("CanGoBack")]
		public bool CanGoBack
		{
			set { GoBackButton.gameObject.SetActive(value); }
		}
		#endregion

		#region CanSpeedUp

		/// <summary>
		/// データバインド用
		/// </summary>
		[BindingProperty("CanSpeedUp")]
		public bool CanSpeedUp
		{
			set { SpeedUpButton.gameObject.SetActive(value); }
		}

		#endregion

		#endregion

		#region ViewModel

		public FieldMovableObjectDialogModel ViewModel { get { return (FieldMovableObjectDialogModel)this.DataContext; } }
		protected override void SetData(object source)
		{
			if (source == null || this == null) { return; }
			var viewModel = (source as FieldMovableObjectDialogModel);
			if (viewModel == null) { throw new InvalidCastException(source.GetType() + " can't cast Belsavio.Pages.Field.FieldMovableObjectDialogModel"); }
			base.SetData(source);
			SetData(viewModel);
		}

		private void SetData(FieldMovableObjectDialogModel data)
		{
			this.Job = data.Job;
			this.User = data.User;
			this.CanGoBack = data.CanGoBack;
			this.CanSpeedUp = data.CanSpeedUp;
			OnDataInitialized(data);
		}

		/// <summary>
		/// No view property writes back to this model; only the base handling runs.
		/// </summary>
		protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);
			var viewModel = this.DataContext as FieldMovableObjectDialogModel;
			if (viewModel == null) { return; }
		}

		protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);
			var viewModel = this.DataContext as FieldMovableObjectDialogModel;
			if (viewModel == null) { return; }
			if (e.PropertyName == "Job") { this.Job = viewModel.Job; }
			if (e.PropertyName == "User") { this.User = viewModel.User; }
			if (e.PropertyName == "CanGoBack") { this.CanGoBack = viewModel.CanGoBack; }
			if (e.PropertyName == "CanSpeedUp") { this.CanSpeedUp = viewModel.CanSpeedUp; }
		}

		#endregion

		private string GetPositionText(JobObject job)
		{
			// In recording mode the position is replaced by an empty string.
			return _isRecordingMode ? string.Empty : job.Job.GetPosition().ToIndex().Format();
		}

		private void UpdateProgress(FieldMovableObjectDialogModel data)
		{
			var job = data.Job;
			// The one-second update can still fire after the model clears Job, so a null job is
			// skipped.
			if (job == null) { return; }
			_jobProgressSlider.value = job.Job.Progress;
			_jobProgressText.text = job.Job.RemainderTime.Format();
			_positionText.text = GetPositionText(job);
		}

		/// <summary>
		/// The Job check happens at click time, and the cancel dialog is started without being
		/// awaited.
		/// </summary>
		private void ShowGoBackDialog()
		{
			if (ViewModel.Job != null)
			{
				this.GetConsumableDialogManager().ShowJobCancelAsync(ViewModel.Job.Job, NavigationToken).FireAndForget();
			}
		}

		private void ShowMarchShorteningDialog()
		{
			if (ViewModel.Job != null)
			{
				this.GetConsumableDialogManager().ShowShorteningAsync(ViewModel.Job.Job, NavigationToken).FireAndForget();
			}
		}
	}
}
