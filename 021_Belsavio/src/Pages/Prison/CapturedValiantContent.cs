/*
 * Shows one captured valiant as a card with its thumbnail, name, level, execution label, remaining
 * time and progress, plus buttons to release it, open its owner's profile or open its detail
 * profile. StartInternal sets the button labels and then OnStart fills every control from the
 * model, both at once and on each later data-context change. Property-change events refresh only
 * the control tied to the changed property. Confirming a release blocks the three buttons and
 * stores the model's job id in Result. ViewUtility.ConfirmAsync supplies the yes/no dialog for
 * that confirmation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GeneratedCommon.Tasks;
using Belsavio.Dialog;
using Belsavio.Pages.MemorialTitle;
using Belsavio.Pages.Profile;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio;
using Belsavio.DataModels;
using TaskNavigation.Navigatables;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.Controls;

namespace Belsavio.Pages.Prison
{
	/// <summary>
	/// 開封武将Contentと同等のコンテンツを表示するView
	/// </summary>
	[DataContextType(typeof(CapturedValiantContentModel))]
	public class CapturedValiantContent : CommonView, IViewResult<CapturedValiantContentResult>, IProfileNavigatorUser
	{
		[SerializeField]
		private ContentControl _heroThumbnailContent;

		[SerializeField]
		private Text _nameText;

		[SerializeField]
		private CommonButton _userProfileButton;

		[SerializeField]
		private Text _heroLevelText;

		[SerializeField]
		private Text _sealLabelText;

		[SerializeField]
		private Slider _progressSlider;

		[SerializeField]
		private Text _progressSliderText;
		
		[SerializeField]
		private CommonButton _releaseButton;
		
		[SerializeField]
		private CommonButton _detailButton;
		
		public CapturedValiantContentModel ViewModel
		{
			get { return (CapturedValiantContentModel)DataContext; }
		}

		private void OnStart()
		{
			// On each new data context the button handlers are bound to that model and every
			// control is refreshed. A null model returns early and leaves the controls showing
			// their previous values.
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null)
				{
					return;
				}

				SetBindingThis(ViewModel);
				SetCapturedValiantThumbnail(ViewModel == null ? null : ViewModel.CapturedValiantThumbnail);
				SetName(ViewModel == null ? null : ViewModel.Name);
				SetValiantLevel(ViewModel == null ? 0 : ViewModel.ValiantLevel);
				SetExecutionType(ViewModel == null ? default(CapturedValiantExecutionType) : ViewModel.ExecutionType);
				SetRemainderTime(ViewModel == null ? 0 : ViewModel.RemainderTime);
				SetProgress(ViewModel == null ? 0 : ViewModel.Progress);
			});
			
			// Only properties with a matching control update the UI. JobId, User, IsDummy and the
			// other listed names fall through unchanged. IsDummy is read only while binding, in
			// SetBindingThis.
			SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{					
					case "IsDummy":
						break;
					case "CapturedValiantThumbnail":
						SetCapturedValiantThumbnail(ViewModel == null ? null : ViewModel.CapturedValiantThumbnail);
						break;
					case "Name":
						SetName(ViewModel == null ? null : ViewModel.Name);
						break;
					case "ValiantLevel":
						SetValiantLevel(ViewModel == null ? 0 : ViewModel.ValiantLevel);
						break;
					case "ExecutionType":
						SetExecutionType(ViewModel == null ? default(CapturedValiantExecutionType) : ViewModel.ExecutionType);
						break;
					case "JobId":
						break;
					case "User":
						break;
					case "Job":
						break;
					case "Id":
						break;
					case "Type":
						break;
					case "RemainderTime":
						SetRemainderTime(ViewModel == null ? 0 : ViewModel.RemainderTime);
						break;
					case "IsRemoved":
						break;
					case "Progress":
						SetProgress(ViewModel == null ? 0 : ViewModel.Progress);
						break;
				}
			});
			
			// Applies a model that is already assigned when the view starts, in the same order as
			// the data-context handler.
			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
				SetCapturedValiantThumbnail(ViewModel == null ? null : ViewModel.CapturedValiantThumbnail);
				SetName(ViewModel == null ? null : ViewModel.Name);
				SetValiantLevel(ViewModel == null ? 0 : ViewModel.ValiantLevel);
				SetExecutionType(ViewModel == null ? default(CapturedValiantExecutionType) : ViewModel.ExecutionType);
				SetRemainderTime(ViewModel == null ? 0 : ViewModel.RemainderTime);
				SetProgress(ViewModel == null ? 0 : ViewModel.Progress);
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			// The button labels come from localization terms and do not depend on the model.
			_releaseButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Release;
			_detailButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.ValiantDetail;
			OnStart();
		}

		/// <summary>
		/// Each handler captures the model passed in, so a click acts on the model bound at that
		/// moment rather than on whatever DataContext holds later. The subscriptions are kept in
		/// DataContextDisposables. A dummy model hides all three buttons and a real one shows them;
		/// SetActive is called only when the active state actually differs.
		/// </summary>
		private void SetBindingThis(CapturedValiantContentModel value)
		{
			DataContextDisposables.Add(_releaseButton.Click.Subscribe(_ => TaskHelper.StartCoroutine(ConfirmReleaseIterator(value), null).FireAndForget()));
			DataContextDisposables.Add(_userProfileButton.Click.Subscribe(_ => this.ShowProfileNavigatableDialogAsync(value.User, Belsavio.Common.Profile.ProfileDialogModel.MenuMode.VisibleAllianceButton).FireAndForget()));
			DataContextDisposables.Add(_detailButton.Click.Subscribe(_ => TaskHelper.StartCoroutine(ShowValiantProfileIterator(value.User), null).FireAndForget()));
			var isActive = value.IsDummy == false;
			if (_releaseButton.gameObject.activeSelf != isActive)
			{
				_releaseButton.gameObject.SetActive(isActive);
			}

			if (_detailButton.gameObject.activeSelf != isActive)
			{
				_detailButton.gameObject.SetActive(isActive);
			}

			if (_userProfileButton.gameObject.activeSelf != isActive)
			{
				_userProfileButton.gameObject.SetActive(isActive);
			}
		}
		
		/// <summary>
		/// The nested content control receives the thumbnail object as it is and renders it with
		/// its own view.
		/// </summary>
		private void SetCapturedValiantThumbnail(object value)
		{
			_heroThumbnailContent.DataContext = value;
		}

		private void SetName(string value)
		{
			_nameText.text = value;
		}

		/// <summary>
		/// The level fills the localized format's placeholder, so level 12 is inserted as 12
		/// wherever that format places its argument.
		/// </summary>
		private void SetValiantLevel(int value)
		{
			_heroLevelText.text = string.Format(I2.Loc.ScriptLocalization.TermDefinition_Common.LevelFormat, value);
		}

		/// <summary>
		/// The label text comes from an extension on the execution type, so each type gets its own
		/// string.
		/// </summary>
		private void SetExecutionType(CapturedValiantExecutionType value)
		{
			_sealLabelText.text = value.GetUntilExecutionStringByCapturedValiantExecutionType();
		}

		/// <summary>
		/// The value is in seconds. For example, 3725 becomes a TimeSpan of 1 hour, 2 minutes and 5
		/// seconds before the Format extension turns it into text.
		/// </summary>
		private void SetRemainderTime(int value)
		{
			_progressSliderText.text = TimeSpan.FromSeconds(value).Format();
		}

		private void SetProgress(float value)
		{
			_progressSlider.value = value;
		}
		
		/// <summary>
		/// Runs as a coroutine started by the release button. Without a job id no dialog appears
		/// and nothing changes. On Yes the three buttons become non-interactable, so no second
		/// release or navigation can start, and Result receives the job id. On No the view stays as
		/// it was.
		/// </summary>
		private IEnumerator ConfirmReleaseIterator(CapturedValiantContentModel model)
		{
			if (model.JobId == null)
			{
				yield break;
			}
			
			var t = ViewUtility.ConfirmAsync(
				"捕郷武将解放",
				"突撃を停止し、武将を解放します。<color=#00bbff>(解放した武将は10時間使用できません)</color>\n突撃を停止してもよろしいですか？",
				SoundEffectNames.Ok,
				SoundEffectNames.Cancel,
				options: DialogOptions.DefaultDefaultFocusNo);

			yield return t;

			if (t.Result)
			{
				IsInputBlocked = true;
				Result = new CapturedValiantContentResult {JobId = model.JobId};
			}
		}

		/// <summary>
		/// Stays null until a release is confirmed. This is the value the view exposes through
		/// IViewResult.
		/// </summary>
		public CapturedValiantContentResult Result { get; private set; }

		/// <summary>
		/// True makes the three buttons of this content not interactable.
		/// </summary>
		private bool IsInputBlocked
		{
			// Reading checks only the release button, because the setter always changes all three
			// buttons together.
			get { return !_releaseButton.Interactable; }
			set
			{
				_releaseButton.Interactable = !value;
				_detailButton.Interactable = !value;
				_userProfileButton.Interactable = !value;
			}
		}
		
		/// <summary>
		/// Opens the valiant's profile with the view's destroy token. If that call reports a
		/// transition, the page navigator then moves to the returned key with its group model;
		/// otherwise the coroutine ends.
		/// </summary>
		private IEnumerator ShowValiantProfileIterator(IUser user)
		{
			var t = this.NavigateValiantProfileAsync(user, CancelOnDestroy);
			
			yield return t;
			
			if (t.Result.HasTransition == true)
			{
				yield return this.GetNavigator().NavigateAsync(t.Result.Key, t.Result.GroupModel);
			}
		}
	}

	/// <summary>
	/// Carries the job id of the valiant whose release was confirmed. It is set only after the job
	/// id was checked to be non-null.
	/// </summary>
	public class CapturedValiantContentResult
	{
		public int? JobId;
	}

	/// <summary>
	/// How a confirmation dialog opens.
	/// </summary>
	public enum DialogOptions
	{
		Default,
		DefaultDefaultFocusNo,
	}

	public static class ViewUtility
	{
		/// <summary>
		/// Shows a yes/no dialog on the current page's dialog group; true when Yes closed it. The
		/// project's CommonDialog plays the Ok and Cancel sounds on its buttons itself.
		/// </summary>
		public static System.Threading.Tasks.Task<bool> ConfirmAsync(string title, string message, SoundEffectNames positiveSound, SoundEffectNames negativeSound, DialogOptions options = DialogOptions.Default)
		{
			// The dialog opens on the dialog group of MainScene's current page, not on one tied to
			// the caller. The yes/no answer becomes the task's result.
			return MainScene.Current.GetCurrentPageDialogGroup().ShowModalResultDialogAsync<bool>(
				new TaskNavigation.Navigatables.Dialogs.CommonDialogModel(title, message, TaskNavigation.Navigatables.Dialogs.CommonDialogMode.YesNo, null));
		}
	}
}
