/*
 * Shows one running operation from an OperationContentModel (type text and icon, progress slider
 * with remaining time, hero thumbnail, soldier count and destination) and turns button presses
 * into dialogs, cancellation or tracking. StartInternal calls OnStart, which subscribes to
 * data-context changes and to per-property change events, and each routes model values into the
 * small Set methods that write to the widgets. SetBindingThis attaches the click handlers for the
 * current model to DataContextDisposables. Tracking and destination navigation store a TrakingInfo
 * in Result before pushing this view through _Click, so listeners read Result when the click
 * arrives.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using Belsavio;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Pages.Field;
using Belsavio.ResourceModel;
using Belsavio.Views.Hero;
using WelneLio;
using WelneLio.Inventories;
using WelneLio.UI.Controls;
using TaskNavigation.Navigatables;
using UnityEngine;
using UnityEngine.UI;
using BindingTarget = WelneLio.UI.Controls.BindingTarget;

namespace Belsavio.Common.Operation
{
	[DataContextType(typeof(OperationContentModel))]
	public partial class OperationContent : CommonView, IComposite, ICommonSuppressibleDialogUser, IDataContextType, IAssetConsumer, IAudioConsumer, IConsumableDialogUser, IDialogUser, IFieldPositionNavigatableDialogUser, IGlobalPositionUser, IGoldConsumptionDialogUser, IViewResult<TrakingInfo>
	{
		[SerializeField]
		private Text _jobTypeText;

		[SerializeField]
		private Image _jobIconImage;

		[SerializeField]
		private Slider _jobSlider;

		[SerializeField]
		private Text _jobSliderText;

		[SerializeField]
		private ContentControl _heroContent;

		[SerializeField]
		private Text _soldierLabelText;

		[SerializeField]
		private Text _soldierValueText;

		[SerializeField]
		private Text _destinationLabelText;

		[SerializeField]
		private CommonButton _destinationButton;

		/// <summary>
		/// Accessed by index through GoBackButton, TrackButton, DetailButton and ShorteningButton,
		/// so the inspector list must hold at least four buttons in that order; fewer makes those
		/// properties throw ArgumentOutOfRangeException.
		/// </summary>
		[SerializeField]
		private List<CommonButton> _operationButtons;

		/// <summary>
		/// Set just before _Click.OnNext so a click subscriber can read where to go; it keeps the
		/// last value until the next track or navigation.
		/// </summary>
		public TrakingInfo Result
		{
			get;
			private set;
		}

		Type IDataContextType.DataContextType => typeof(OperationContentModel);

		public OperationContentModel ViewModel => (OperationContentModel)base.DataContext;

		private void OnStart()
		{
			// A new model refreshes every widget and rebinds its buttons; a null model returns
			// early, leaving the widgets showing the previous model's values.
			DataContextChanged.Subscribe(delegate()
			{
				if (ViewModel == null)
				{
					return;
				}
				// The handlers wired here capture this model, so later clicks act on it rather
				// than on whatever ViewModel is when they fire.
				SetBindingThis(ViewModel);
				SetCanCancel(ViewModel != null && ViewModel.CanCancel);
				SetCanShortening(ViewModel != null && ViewModel.CanShortening);
				SetRemainderTime((ViewModel != null) ? ViewModel.RemainderTime : null);
				SetProgress((ViewModel != null) ? ViewModel.Progress : 0f);
				SetOperationText((ViewModel != null) ? ViewModel.OperationText : null);
				SetOperationType((ViewModel != null) ? ViewModel.OperationType : default(OperationType));
				SetValiant((ViewModel != null) ? ViewModel.Valiant : null);
				SetSoldierQuantity((ViewModel != null) ? ViewModel.SoldierQuantity : 0L);
				SetDestination((ViewModel != null) ? ViewModel.Destination : null);
				SetGoBackButtonLabel((ViewModel != null) ? ViewModel.GoBackButtonLabel : null);
			});
			// Each case refreshes only the widget tied to the property that changed; the strings
			// must match the names the model raises, and any other name is ignored.
			SourcePropertyChangedEvent.Subscribe(delegate(BindingTarget.EventPattern<PropertyChangedEventArgs> value)
			{
				switch (value.EventArgs.PropertyName)
				{
				case "CanCancel":
					SetCanCancel(ViewModel != null && ViewModel.CanCancel);
					break;
				case "CanShortening":
					SetCanShortening(ViewModel != null && ViewModel.CanShortening);
					break;
				case "RemainderTime":
					SetRemainderTime((ViewModel != null) ? ViewModel.RemainderTime : null);
					break;
				case "Progress":
					SetProgress((ViewModel != null) ? ViewModel.Progress : 0f);
					break;
				case "OperationText":
					SetOperationText((ViewModel != null) ? ViewModel.OperationText : null);
					break;
				case "OperationType":
					SetOperationType((ViewModel != null) ? ViewModel.OperationType : default(OperationType));
					break;
				case "Valiant":
					SetValiant((ViewModel != null) ? ViewModel.Valiant : null);
					break;
				case "SoldierQuantity":
					SetSoldierQuantity((ViewModel != null) ? ViewModel.SoldierQuantity : 0L);
					break;
				case "Destination":
					SetDestination((ViewModel != null) ? ViewModel.Destination : null);
					break;
				case "GoBackButtonLabel":
					SetGoBackButtonLabel((ViewModel != null) ? ViewModel.GoBackButtonLabel : null);
					break;
				}
			});
			// Covers a model that is already assigned when Start runs, so the widgets are filled
			// and buttons bound without waiting for a later change.
			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
				SetCanCancel(ViewModel != null && ViewModel.CanCancel);
				SetCanShortening(ViewModel != null && ViewModel.CanShortening);
				SetRemainderTime((ViewModel != null) ? ViewModel.RemainderTime : null);
				SetProgress((ViewModel != null) ? ViewModel.Progress : 0f);
				SetOperationText((ViewModel != null) ? ViewModel.OperationText : null);
				SetOperationType((ViewModel != null) ? ViewModel.OperationType : default(OperationType));
				SetValiant((ViewModel != null) ? ViewModel.Valiant : null);
				SetSoldierQuantity((ViewModel != null) ? ViewModel.SoldierQuantity : 0L);
				SetDestination((ViewModel != null) ? ViewModel.Destination : null);
				SetGoBackButtonLabel((ViewModel != null) ? ViewModel.GoBackButtonLabel : null);
			}
		}

		private CommonButton GoBackButton => _operationButtons[0];

		private CommonButton TrackButton => _operationButtons[1];

		private CommonButton DetailButton => _operationButtons[2];

		private CommonButton ShorteningButton => _operationButtons[3];

		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();
		}

		/// <summary>
		/// These four labels are fixed localized terms; the go-back label is not set here because
		/// it comes from the model.
		/// </summary>
		protected override void OnInitialized(CancellationToken ct)
		{
			_soldierLabelText.text = ScriptLocalization.TermDefinition_OperationContent.SoldierCount;
			_destinationLabelText.text = ScriptLocalization.TermDefinition_OperationContent.Destination;
			DetailButton.Label = ScriptLocalization.TermDefinition_Common.SquadDetail;
			TrackButton.Label = ScriptLocalization.TermDefinition_OperationContent.Chase;
		}

		private void SetBindingThis(OperationContentModel value)
		{
			// Fire-and-forget coroutine, so a failure inside the dialog or navigation is not seen
			// by this handler.
			base.DataContextDisposables.Add(_destinationButton.Click.Subscribe(delegate()
			{
				TaskHelper.StartCoroutine(ShowFieldPositionNavigatableDialogIterator(value), null).FireAndForget();
			}));
			base.DataContextDisposables.Add(GoBackButton.Click.SubscribeWithState(value, delegate(ViewEventPattern _, OperationContentModel x)
			{
				ShowGoBack(x);
			}), TrackButton.Click.SubscribeWithState(value, delegate(ViewEventPattern _, OperationContentModel x)
			{
				OnTrack(x);
			}), DetailButton.Click.SubscribeWithState(value, delegate(ViewEventPattern _, OperationContentModel x)
			{
				ShowDetail(x);
			}), ShorteningButton.Click.SubscribeWithState(value, delegate(ViewEventPattern _, OperationContentModel x)
			{
				ShowConsumableDialog(x);
			}));
		}

		/// <summary>
		/// Runs in two stages: a destination dialog, then navigation to the chosen position. It
		/// stops without touching Result if the dialog yields no position or navigation reports
		/// false, so _Click fires only after a successful move.
		/// </summary>
		private IEnumerator ShowFieldPositionNavigatableDialogIterator(OperationContentModel data)
		{
			Position destination = data.Destination;
			// The dialog receives both the destination's formatted text and its index form.
			Task<GlobalPosition> t = this.ShowFieldPositionNavigatableDialogAsync(destination.Format(), destination.AsIndex(), false, null, default(CancellationToken));
			yield return t;
			if (t.Result == null)
			{
				yield break;
			}
			Task<bool> tMove = this.NavigateToFieldPositionAsync(t.Result, this.GetNavigationToken(), true);
			yield return tMove;
			if (!tMove.Result)
			{
				yield break;
			}
			// Result carries the position picked in the dialog, which may differ from the model's
			// destination, and no id.
			Result = new TrakingInfo(t.Result.Position, null);
			base._Click.OnNext(this);
		}

		private void SetOperationType(OperationType value)
		{
			// The icon load is started but not awaited, so the image updates whenever the asset
			// arrives.
			_jobIconImage.SetOperationIconAsync(this.GetAssetManager(), value);
		}

		private void SetOperationText(string value)
		{
			_jobTypeText.text = value;
		}

		private void SetProgress(float value)
		{
			_jobSlider.value = value;
		}

		private void SetRemainderTime(string value)
		{
			_jobSliderText.text = value;
		}

		private void SetValiant(HeroThumbnailContentModel value)
		{
			// With no hero the thumbnail is hidden and its data context cleared to null.
			_heroContent.gameObject.SetActive(value != null);
			_heroContent.DataContext = value;
		}

		private void SetSoldierQuantity(long value)
		{
			_soldierValueText.text = value.ToSeparateString();
		}

		private void SetDestination(Position value)
		{
			_destinationButton.Label = value.Format();
		}

		private void SetGoBackButtonLabel(string value)
		{
			GoBackButton.Label = value;
		}

		private void SetCanShortening(bool value)
		{
			// Shortening stays clickable only while the model reports CanShortening.
			ShorteningButton.Interactable = value;
		}

		private void SetCanCancel(bool value)
		{
			// CanCancel controls the go-back button; when it is false neither cancel nor go-back
			// can start.
			GoBackButton.Interactable = value;
		}

		private void ShowGoBack(OperationContentModel data)
		{
			// With a job the cancel dialog is shown; with no job the model's go-back-reinforcement
			// action runs directly, and neither result is awaited.
			var job = data.Job;
			if (job != null)
			{
				this.GetConsumableDialogManager().ShowJobCancelAsync(job).FireAndForget();
			}
			else
			{
				data.GoBackReinforcementAsync().FireAndForget();
			}
		}

		private void OnTrack(OperationContentModel data)
		{
			// With a job id the live job position is tracked. If Job is not an IOperationalJob,
			// the method returns before _Click, so nothing is emitted. With no job id the model's
			// destination is used instead.
			if (data.JobId.HasValue)
			{
				if (data.Job is IOperationalJob operationalJob)
				{
					if (operationalJob.Discriminator == JobType.TransportMessageCarriageHero)
					{
						// Only a TransportMessageCarriageHero job passes its own id, as an int, so
						// the tracker can follow that job; other jobs track by position alone.
						Result = new TrakingInfo(operationalJob.GetPosition().ToIndex().AsPosition(), ((IIdentifiable)operationalJob).Id.AsInt());
					}
					else
					{
						Result = new TrakingInfo(operationalJob.GetPosition().ToIndex().AsPosition(), null);
					}
				}
				else
				{
					return;
				}
			}
			else
			{
				Result = new TrakingInfo(data.Destination, null);
			}
			// Reached from both the job branch and the destination branch, after Result is set.
			base._Click.OnNext(this);
		}

		private void ShowConsumableDialog(OperationContentModel data)
		{
			// The model's job is passed as it is, and the dialog runs fire-and-forget.
			this.GetConsumableDialogManager().ShowShorteningAsync(data.Job).FireAndForget();
		}

		/// <summary>
		/// Shows the squad's hero and soldiers; the player's own squad hides nothing.
		/// </summary>
		private void ShowDetail(OperationContentModel data)
		{
			// Copies the soldier sequence into an array when one is present, so the dialog model
			// gets its own array; a null sequence stays null.
			var soldiers = data.Soldiers == null ? null : System.Linq.Enumerable.ToArray(data.Soldiers);
			this.GetDialogGroup().ShowDialogAsync(new OperationDetailDialogModel(data.ValiantInfo, soldiers, null)).FireAndForget();
		}
	}
}
