/*
 * Displays one alliance operation row in Unity UI: the player name and thumbnail, an optional hero
 * thumbnail, the troop quantity, either a status line or march progress, and cancel, shortening
 * and detail buttons. StartInternal runs OnStart, which pushes every view model property into its
 * widget when the data context changes and once at start, then refreshes single widgets as the
 * model raises named property changes. SetBindingThis wires the cancel and shortening clicks to
 * the model bound at that time and registers those subscriptions in DataContextDisposables. The
 * three buttons are read from _menuButtons by position, so the serialized list order matters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reactive;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.Dialog;
using Belsavio.Views.Thumbnail;
using I2.Loc;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Unity;
using WelneLio.UI.Controls;
using Belsavio.Controls;
using Belsavio.Models;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.AllianceOperation
{
	[DataContextType(typeof(AllianceOperationDetailContentModelBase))]
	public partial class AllianceOperationDetailContent : CommonView, IDataContextType, IConsumableDialogUser
	{
		public AllianceOperationDetailContent()
		{
		}
		
		Type IDataContextType.DataContextType
		{
			get
			{
				return typeof(AllianceOperationDetailContentModelBase);
			}
		}
		
		/// <summary>
		/// Casts DataContext to the model base type, so a null context gives null and a context of
		/// any other type throws InvalidCastException.
		/// </summary>
		public AllianceOperationDetailContentModelBase ViewModel
		{
			get
			{
				return (AllianceOperationDetailContentModelBase)base.DataContext;
			}
		}

		#region Start

		private void OnStart()
		{
			// Rebinds every widget whenever a new data context arrives; the null guard skips the
			// whole refresh, so widgets keep showing the previous model's values.
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null) return;
				SetBindingThis(ViewModel);
				SetUser(ViewModel?.User);
				SetUserThumbnail(ViewModel?.UserThumbnail);
				SetHeroThumbnail(ViewModel?.HeroThumbnail);
				// Missing values fall back to neutral defaults: quantity 0, and the cancel,
				// marshaling and shortening flags off.
				SetQuantity(ViewModel?.Quantity ?? 0);
				SetCanCancel(ViewModel?.CanCancel ?? false);
				SetJob(ViewModel?.Job);
				SetProgress(ViewModel?.Progress);
				SetRemainderTime(ViewModel?.RemainderTime);
				SetIsMarshaling(ViewModel?.IsMarshaling ?? false);
				SetCanUseShorteningItem(ViewModel?.CanUseShorteningItem ?? false);
			});
			// Matches property names as string literals, so renaming a model property needs the
			// same change here; names with no widget of their own fall through without touching
			// the view.
			SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
				case "Valiant":
					break;
				case "Soldiers":
					break;
				case "IsPromoter":
					break;
				case "IsGuard":
					break;
				case "User":
					SetUser(ViewModel?.User);
					break;
				case "UserThumbnail":
					SetUserThumbnail(ViewModel?.UserThumbnail);
					break;
				case "HeroThumbnail":
					SetHeroThumbnail(ViewModel?.HeroThumbnail);
					break;
				case "Quantity":
					SetQuantity(ViewModel?.Quantity ?? 0);
					break;
				case "CanCancel":
					SetCanCancel(ViewModel?.CanCancel ?? false);
					break;
				case "Canceled":
					break;
				case "Id":
					break;
				case "Job":
					SetJob(ViewModel?.Job);
					break;
				case "Progress":
					SetProgress(ViewModel?.Progress);
					break;
				case "RemainderTime":
					SetRemainderTime(ViewModel?.RemainderTime);
					break;
				case "IsMarshaling":
					SetIsMarshaling(ViewModel?.IsMarshaling ?? false);
					break;
				case "CanUseShorteningItem":
					SetCanUseShorteningItem(ViewModel?.CanUseShorteningItem ?? false);
					break;
				}
			});

			// Applies the model already present at start so the row is filled even before any
			// change event arrives.
			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
				SetUser(ViewModel?.User);
				SetUserThumbnail(ViewModel?.UserThumbnail);
				SetHeroThumbnail(ViewModel?.HeroThumbnail);
				SetQuantity(ViewModel?.Quantity ?? 0);
				SetCanCancel(ViewModel?.CanCancel ?? false);
				SetJob(ViewModel?.Job);
				SetProgress(ViewModel?.Progress);
				SetRemainderTime(ViewModel?.RemainderTime);
				SetIsMarshaling(ViewModel?.IsMarshaling ?? false);
				SetCanUseShorteningItem(ViewModel?.CanUseShorteningItem ?? false);
			}
		}

		/// <summary>
		/// Button roles come from list position: index 0 is cancel, 1 is shortening and 2 is
		/// detail.
		/// </summary>
		private CommonButton CancelButton
		{
			get { return _menuButtons[0]; }
		}
		private CommonButton ShorteningButton
		{
			get { return _menuButtons[1]; }
		}
		private CommonButton DetailButton
		{
			get { return _menuButtons[2]; }
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			
			OnStart();
			
			DetailButton.Label = ScriptLocalization.TermDefinition.Troops;
			DetailButton.Click.Subscribe(_ => ShowDetail());
			CancelButton.Sound = SoundEffectNames.Cancel;
		}

		#endregion

		/// <summary>
		/// Status text takes the first flag that is set: promoter shows the summoned players label,
		/// guard shows nothing, and any other row shows the marshaled label; a row that is both
		/// promoter and guard gets the promoter text.
		/// </summary>
		private void SetBindingThis(AllianceOperationDetailContentModelBase value)
		{
			_statusText.text = value.IsPromoter ? ScriptLocalization.TermDefinition_AllianceOperationDetailContent.SummonedPlayers
					: value.IsGuard ? string.Empty
							: ScriptLocalization.TermDefinition.Marshaled;
			// Re-enables cancel because OnCancelIterator may have left it disabled for a
			// previously bound model.
			CancelButton.Interactable = true;

			// Each lambda captures value, so a click acts on the model bound when the subscription
			// was made rather than reading ViewModel again.
			DataContextDisposables.Add(ShorteningButton.Click.Subscribe(_ => 
				this.GetConsumableDialogManager().ShowShorteningAsync(value.Job).FireAndForget()));
			DataContextDisposables.Add(CancelButton.Click.Subscribe(_ => OnCancelAsync(value).FireAndForget()));
		}
		
		[SerializeField]
		private ContentControl _thumbnailContent;
		
		/// <summary>
		/// Leaves the thumbnail's DataContext untouched when the new value matches the current one,
		/// so it is not reassigned.
		/// </summary>
		private void SetUserThumbnail(Belsavio.Views.Thumbnail.IUserThumbnailContentModel value)
		{
			var current = _thumbnailContent.DataContext as Belsavio.Views.Thumbnail.IUserThumbnailContentModel;
			if (value.IsThumbnailEquals(current)) return;
			
			_thumbnailContent.DataContext = value;
		}
		
		[SerializeField]
		private Text _userNameText;
		
		/// <summary>
		/// A null user, which the guard row model passes, shows the guard soldier label instead of
		/// a player name.
		/// </summary>
		private void SetUser(Belsavio.DataModels.IUser value)
		{
			if (value != null)
				_userNameText.text = value.GetDisplayName();
			else
				_userNameText.text = ScriptLocalization.TermDefinition_Common.GuardSoldier;
		}
		
		[SerializeField]
		private Text _quantityText;
		
		private void SetQuantity(long value)
		{
			_quantityText.text = value.ToSeparateString();
		}
		
		[SerializeField]
		private ContentControl _heroContent;
		
		/// <summary>
		/// Hides the hero slot when there is no hero, but still assigns null to its DataContext; a
		/// non-null value equal to the current one is not reassigned.
		/// </summary>
		private void SetHeroThumbnail(Belsavio.Views.Hero.HeroThumbnailContentModel value)
		{
			_heroContent.gameObject.SetActive(value != null);
			var current = _heroContent.DataContext as Belsavio.Views.Hero.HeroThumbnailContentModel;
			if (value != null && (value.IsThumbnailEquals(current))) return;
			
			_heroContent.DataContext = value;
		}

		[SerializeField]
		private GameObject _statusGroup;
		[SerializeField]
		private Text _statusText;
		
		[SerializeField]
		private GameObject _jobGroup;
		[SerializeField]
		private Text _jobText;
		
		/// <summary>
		/// Only march jobs change the text; a null job or any other job type leaves the previous
		/// text in place. A rally marshal march shows the estimated arrival label, and every other
		/// march type shows its formatted destination.
		/// </summary>
		private void SetJob(Belsavio.DataModels.Job value)
		{
			if (value == null) return;
			
			var jobMarch = value as Belsavio.DataModels.JobMarch;
			if (jobMarch == null) return;
			
			if (jobMarch.MarchType == Belsavio.DataModels.MarchType.RallyMarshal)
				_jobText.text = ScriptLocalization.TermDefinition_Common.EstimatedTimeOfArrival;
			else
				_jobText.text = jobMarch.DestinationInfo.Format();
		}
		
		[SerializeField]
		private Slider _jobSlider;
		[SerializeField]
		private Text _jobSliderText;
		
		/// <summary>
		/// Null leaves the slider where it is; the reinforcement and guard models always return
		/// null here.
		/// </summary>
		private void SetProgress(float? value)
		{
			if (value.HasValue)
				_jobSlider.value = value.Value;
		}
		
		/// <summary>
		/// Seconds become a TimeSpan before formatting, so 90 becomes one minute and thirty
		/// seconds.
		/// </summary>
		private void SetRemainderTime(int? value)
		{
			if (value.HasValue)
				_jobSliderText.text = TimeSpan.FromSeconds(value.Value).Format();
		}
		
		/// <summary>
		/// Exactly one of the two groups is visible: the status line when not marshaling, the job
		/// progress while marshaling.
		/// </summary>
		private void SetIsMarshaling(bool value)
		{
			_statusGroup.SetActive(!value);
			_jobGroup.SetActive(value);
		}
		
		[SerializeField]
		private List<CommonButton> _menuButtons;
		
		private void SetCanUseShorteningItem(bool value)
		{
			ShorteningButton.gameObject.SetActive(value);
		}
		
		private void SetCanCancel(bool value)
		{
			CancelButton.gameObject.SetActive(value);
		}

		/// <summary>
		/// The same CancelOnUnsubscribed token is given to the coroutine runner and to the
		/// iterator, so the model's cancel call sees cancellation too.
		/// </summary>
		private Task OnCancelAsync(AllianceOperationDetailContentModelBase model)
		{
			return TaskHelper.StartCoroutine(OnCancelIterator(model, CancelOnUnsubscribed), CancelOnUnsubscribed);
		}

		/// <summary>
		/// Disables cancel while the request runs, then re-enables it only if the task faulted or
		/// was canceled; after a successful cancel the button stays disabled.
		/// </summary>
		private IEnumerator OnCancelIterator(AllianceOperationDetailContentModelBase model, CancellationToken ct)
		{
			CancelButton.Interactable = false;
			yield return model.CancelAsync(ct).ThenWithTask(t =>
			{
				if (t.Status != TaskStatus.RanToCompletion)
					CancelButton.Interactable = true;
				return t;
			});
		}

		/// <summary>
		/// The hero and troops of the current row.
		/// </summary>
		private void ShowDetail()
		{
			// Takes ViewModel once so that a single model supplies the hero, soldiers and user
			// passed to the dialog, which opens without being awaited.
			var vm = ViewModel;
			if (vm == null) return;
			this.GetDialogGroup().ShowDialogAsync(new Belsavio.Common.Operation.OperationDetailDialogModel(vm.Valiant, vm.Soldiers, null, vm.User)).FireAndForget();
		}
	}
}
