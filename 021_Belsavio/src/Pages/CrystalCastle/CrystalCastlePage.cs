/*
 * Shows one crystal castle: its name, the time left and progress in the current phase, the
 * dominating alliance and its icon, and a circular menu of reinforcement, effective-title and wish
 * buttons plus back. OnStart pushes every model property into the view when the data context
 * changes and again when a single property changes. The progress label, slider and remaining-time
 * text are shared widgets. The castle's status drives them, but a non-null wish-selection timer
 * takes them over. The Await methods each turn one button's first click into a task, so a caller
 * can wait on them to decide where to navigate. InitializeIterator initializes the model and then
 * starts the menu's opening animation without waiting for it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using SystemAsync;
using TaskNavigation.Behaviours;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.CrystalCastle
{
	[DataContextType(typeof(CrystalCastlePageModel))]
	public class CrystalCastlePage
		: PageViewBase<MainScene>, IComposite, SystemAsync.IAsyncDisposable, IDataContextType, IAssetConsumer
	{
		#region Unity Objects

		[SerializeField]
		private Text _titleText;

		[SerializeField]
		private Text _progressLabelText;

		[SerializeField]
		private Slider _progressSlider;

		[SerializeField]
		private Text _reminderTimeText;

		[SerializeField]
		private Image _allianceIconImage;

		[SerializeField]
		private Text _allianceLabelText;

		[SerializeField]
		private Text _allianceNameText;

		[SerializeField]
		private CircleMenuAnimator _circleMenuAnimator;

		[SerializeField]
		private List<CommonButton> _menuButtons;

		[SerializeField]
		private CommonButton _returnButton;

		#endregion

		#region Control

		Type IDataContextType.DataContextType => typeof(CrystalCastlePageModel);

		public CrystalCastlePageModel ViewModel
		{
			get { return (CrystalCastlePageModel)DataContext; }
		}

		private void OnStart()
		{
			DataContextChanged
				.Subscribe(dc =>
				{
					if (ViewModel == null) return;

					SetCrystalCastleName(ViewModel?.CrystalCastleName);

					// Comparing with true turns a missing model or a null result into false, which
					// hides the reinforcement button.
					SetCanSendReinforcementToCrystalCastle(ViewModel?.CanSendReinforcementToCrystalCastle == true);

					SetRemainderTime(ViewModel?.RemainderTime);

					SetProgress(ViewModel?.Progress);

					SetDominationAlliance(ViewModel?.DominationAlliance);

					SetDominatingStatus(ViewModel?.DominatingStatus);

					// The wish timer is applied after the remaining-time, progress and status
					// setters, so when it is non-null its values are the ones left on screen.
					SetWishSelectingProgressTimer(ViewModel?.WishSelectingProgressTimer);
				});

			SourcePropertyChangedEvent
				.Subscribe(value =>
				{
					switch (value.EventArgs.PropertyName)
					{
						case nameof(CrystalCastlePageModel.CrystalCastleName):
							SetCrystalCastleName(ViewModel?.CrystalCastleName);
							break;

						case nameof(CrystalCastlePageModel.CanSendReinforcementToCrystalCastle):
							SetCanSendReinforcementToCrystalCastle(ViewModel?.CanSendReinforcementToCrystalCastle == true);
							break;

						case nameof(CrystalCastlePageModel.RemainderTime):
							SetRemainderTime(ViewModel?.RemainderTime);
							break;

						case nameof(CrystalCastlePageModel.Progress):
							SetProgress(ViewModel?.Progress);
							break;

						case nameof(CrystalCastlePageModel.DominationAlliance):
							SetDominationAlliance(ViewModel?.DominationAlliance);
							break;

						case nameof(CrystalCastlePageModel.DominatingStatus):
							SetDominatingStatus(ViewModel?.DominatingStatus);
							break;

						case nameof(CrystalCastlePageModel.WishSelectingProgressTimer):
							SetWishSelectingProgressTimer(ViewModel?.WishSelectingProgressTimer);
							break;
					}
				});

			// Covers a model that was already assigned before the subscriptions above were made.
			if (ViewModel != null)
			{
				SetCrystalCastleName(ViewModel?.CrystalCastleName);

				SetCanSendReinforcementToCrystalCastle(ViewModel?.CanSendReinforcementToCrystalCastle == true);

				SetRemainderTime(ViewModel?.RemainderTime);

				SetProgress(ViewModel?.Progress);

				SetDominationAlliance(ViewModel?.DominationAlliance);

				SetDominatingStatus(ViewModel?.DominatingStatus);

				SetWishSelectingProgressTimer(ViewModel?.WishSelectingProgressTimer);
			}
		}

		/// <summary>
		/// The serialized button list must have at least three entries in this order: reinforcement
		/// at index 0, effective title at 1, wish at 2.
		/// </summary>
		private CommonButton ReinforcementButton { get { return _menuButtons[0]; } }

		private CommonButton EffectiveTitleButton { get { return _menuButtons[1]; } }

		private CommonButton WishButton { get { return _menuButtons[2]; } }

		#endregion

		#region Page Override

		protected override void StartInternal()
		{
			OnStart();

			_allianceLabelText.text = ScriptLocalization.TermDefinition.DominatedAlliance;
			ReinforcementButton.Label = ScriptLocalization.TermDefinition.Reinforcement;
			EffectiveTitleButton.Label = ScriptLocalization.TermDefinition.EffectiveTitle;
			WishButton.Label = ScriptLocalization.TermDefinition.Wish;
			_returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
		}

		protected override IEnumerator InitializeIterator(CancellationToken ct)
		{
			yield return ViewModel.InitializeIterator(ct);

			// The animation coroutine is started but not yielded on, so initialization does not
			// wait for the animation.
			TaskHelper.StartCoroutine(StartInitialAnimationIterator(ct), null);
		}

		private IEnumerator StartInitialAnimationIterator(CancellationToken ct)
		{
			// Waits 0.1 seconds and skips the animation if ct was cancelled in the meantime.
			yield return TaskHelper.Delay(0.1f, this, ct);
			if (ct.IsCancellationRequested) yield break;

			// 円メニューのアニメーション開始
			_circleMenuAnimator.StartInitialAnimation();
		}

		#endregion

		#region Member

		private void SetCrystalCastleName(string value)
		{
			_titleText.text = value;
		}

		private void SetCanSendReinforcementToCrystalCastle(bool value)
		{
			ReinforcementButton.gameObject.SetActive(value);
		}

		/// <summary>
		/// A null progress hides the slider. A value shows the slider and sets it directly, for
		/// example 0.5 puts it at 0.5.
		/// </summary>
		private void SetProgress(float? value)
		{
			if (value != null)
			{
				_progressSlider.gameObject.SetActive(true);
				_progressSlider.value = value.Value;
			}
			else
			{
				_progressSlider.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// Controls whether the progress label and the time text are shown, while
		/// SetDominatingStatus supplies only the label's wording.
		/// </summary>
		private void SetRemainderTime(TimeSpan? value)
		{
			if (value != null)
			{
				_progressLabelText.gameObject.SetActive(true);
				_reminderTimeText.gameObject.SetActive(true);
				_reminderTimeText.text = value.Value.Format();
			}
			else
			{
				_progressLabelText.gameObject.SetActive(false);
				_reminderTimeText.gameObject.SetActive(false);
			}
		}

		private void SetDominationAlliance(AllianceOutline value)
		{
			if (value != null)
			{
				_allianceNameText.text = value.GetDisplayName();
				_allianceLabelText.gameObject.SetActive(true);
				_allianceIconImage.gameObject.SetActive(true);

				// The icon loads asynchronously without being awaited and is cancelled when the
				// page is destroyed.
				_allianceIconImage.SetAllianceSymbolAsync(this.GetAssetManager(), value.IconImageId, CancelOnDestroy);
			}
			else
			{
				// With no dominating alliance, the name text carries the "does not exist" message
				// and both the label and the icon are hidden.
				_allianceNameText.text = ScriptLocalization.TermDefinition.DominatedAllianceNotExist;
				_allianceLabelText.gameObject.SetActive(false);
				_allianceIconImage.gameObject.SetActive(false);
			}
		}

		private void SetDominatingStatus(DominatingStatus? value)
		{
			if (value != null)
			{
				// Protecting and Freedom share the protection wording and Dominating gets the
				// time-to-domination wording. A null status or any other value falls through to
				// the protection wording below.
				switch (value)
				{
					case DominatingStatus.Protecting:
					case DominatingStatus.Freedom:
						_progressLabelText.text = ScriptLocalization.TermDefinition.DuringProtectionTime;
						return;

					case DominatingStatus.Dominating:
						_progressLabelText.text = ScriptLocalization.TermDefinition.TimeToDominationCompleted;
						return;
				}
			}

			_progressLabelText.text = ScriptLocalization.TermDefinition.DuringProtectionTime;
		}

		/// <summary>
		/// A non-null timer takes over the shared progress widgets with the wish countdown. A null
		/// timer hands them back to the castle's own progress, remaining time and status.
		/// </summary>
		private void SetWishSelectingProgressTimer(ProgressTimer value)
		{
			if (value == null)
			{
				SetRemainderTime(ViewModel?.RemainderTime);
				SetProgress(ViewModel?.Progress);
				SetDominatingStatus(ViewModel?.DominatingStatus);
			}
			else
			{
				// The label is shown explicitly here because SetRemainderTime may have hidden it
				// when the castle's own remaining time was null.
				_progressLabelText.gameObject.SetActive(true);
				_progressLabelText.text = ScriptLocalization.TermDefinition.UntilWishGranted;
				_progressSlider.gameObject.SetActive(true);
				_progressSlider.value = value.Progress;
				_reminderTimeText.gameObject.SetActive(true);
				_reminderTimeText.text = value.RemainderTime.Format();
			}
		}

		/// <summary>
		/// Each of these await methods completes on the first click of its button, with ct passed
		/// through to stop the wait.
		/// </summary>
		public Task AwaitWish(CancellationToken ct)
		{
			return WishButton.Click.ToFirstTask(ct);
		}

		public Task AwaitEffectiveTitle(CancellationToken ct)
		{
			return EffectiveTitleButton.Click.ToFirstTask(ct);
		}

		public Task AwaitReinforcement(CancellationToken ct)
		{
			return ReinforcementButton.Click.ToFirstTask(ct);
		}

		public Task AwaitReturn(CancellationToken ct)
		{
			// Back is given the cancel sound effect each time it is awaited.
			_returnButton.Sound = SoundEffectNames.Cancel;
			return _returnButton.Click.ToFirstTask(ct);
		}

		#endregion

		#region System

		public Task DisposeAsync()
		{
			// With no model there is nothing to release, so a completed task is returned.
			return ViewModel?.DisposeAsync() ?? Task.CompletedTask;
		}

		#endregion
	}
}
