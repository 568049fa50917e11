/*
 * Shows the report of a crafted equipment and the choice that follows it. StartInternal fills the
 * localized labels and hides both buttons, then binds the current model and each later one from
 * DataContextChanged. On a receivable report the cut-in sequence runs first: great success, then
 * enhancer, then instance ability, each only when its drama master exists. Only afterwards does
 * the receive button appear. Receiving acquires the equipment and then closes with Close, or with
 * Retry carrying the craft info when recipes still need the equipment and the user agrees.
 * Otherwise the enhancer and abilities show at once with a close button.
 */
using System;
using System.Reactive.Linq;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.Common;
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Pages.Equipment;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.Audio;
using WelneLio.UI.Controls;
using TaskNavigation.Navigatables;
using TaskNavigation.Navigatables.Dialogs;
using Belsavio.Controls;

namespace Belsavio.Pages.Smithy
{
	using Equipment = Belsavio.DataModels.Equipment;

	/// <summary>
	/// The attribute and the explicit DataContextType below both name the model type this view is
	/// built for.
	/// </summary>
	[DataContextType(typeof(SmithyCraftEquipmentReportDialogModel))]
	public class SmithyCraftEquipmentReportDialog :
		ResultDialogBase<SmithyReportDialogResult>,
		IComposite,
		IDataContextType,
		IAssetConsumer,
		IAudioConsumer,
		IDialogUser
	{
		[SerializeField]
		private Text _titleText;

		[SerializeField]
		private Text _dateText;

		[SerializeField]
		private ContentControl _thumbnailContent;

		[SerializeField]
		private Text _nameText;

		[SerializeField]
		private Selector _baseAbilityListView;

		[SerializeField]
		private Selector _instanceAbilityListView;

		[SerializeField]
		private Text _gradeLabelText;

		[SerializeField]
		private Text _gradeText;

		[SerializeField]
		private Text _levelLabelText;

		[SerializeField]
		private Text _levelText;

		[SerializeField]
		private Text _partLabelText;

		[SerializeField]
		private Image _partIconImage;

		[SerializeField]
		private Text _partText;

		[SerializeField]
		private Text _descriptionHeaderText;

		[SerializeField]
		private Text _descriptionText;

		[SerializeField]
		private GameObject _enhancerGroup;

		[SerializeField]
		private ContentControl _enhancerThumbnailContent;

		[SerializeField]
		private Text _enhancerHeaderText;

		[SerializeField]
		private Text _enhancerMessageText;

		[SerializeField]
		private Animator _cutInAnimator;

		[SerializeField]
		private List<RawImage> _cutInRawImages;

		[SerializeField]
		private ContentControl _cutInEnhancerContent;

		[SerializeField]
		private CommonButton _closeButton;

		[SerializeField]
		private CommonButton _receiveButton;

		Type IDataContextType.DataContextType
		{
			get { return typeof(SmithyCraftEquipmentReportDialogModel); }
		}

		public SmithyCraftEquipmentReportDialogModel ViewModel
		{
			// The cast throws InvalidCastException when the DataContext is another type; a null
			// context gives null.
			get { return (SmithyCraftEquipmentReportDialogModel)DataContext; }
		}

		private void OnStart()
		{
			// Each later context is bound again, with its handlers added to
			// DataContextDisposables; a null context is skipped.
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null)
					return;

				SetBindingThis(ViewModel);
			});

			// Binds a context that was already set when the dialog starts.
			if (ViewModel != null)
				SetBindingThis(ViewModel);
		}

		protected override void StartInternal()
		{
			this._titleText.text = I2.Loc.ScriptLocalization.TermDefinition_SmithyCraftEquipmentReportDialog.CraftReport;
			this._gradeLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.Grade;
			this._levelLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.EquipmentLevel;
			this._partLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.EquipmentSlot;
			this._descriptionHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.Details;
			this._enhancerHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_SmithyCraftEquipmentReportDialog.ObtainedCard;
			this._receiveButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Receive;
			this._closeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Close;
			this._receiveButton.Sound = SoundEffectNames.Ok;
			this._closeButton.Sound = SoundEffectNames.Cancel;
			// Both buttons start hidden; binding later shows exactly one of them, and on the
			// receivable path only after the cut-ins finish.
			_receiveButton.gameObject.SetActive(false);
			_closeButton.gameObject.SetActive(false);

			OnStart();
		}

		private void SetBindingThis(SmithyCraftEquipmentReportDialogModel data)
		{
			this._dateText.text = data.Date;
			SetEquipment(data.Equipment);
			// Only the button that will be shown gets a click handler: receive on a receivable
			// report, close otherwise.
			if (data.Receivable)
			{
				DataContextDisposables.Add(_receiveButton.Click.Subscribe(_ =>
				{
					TaskHelper.StartCoroutine(ReceiveIterator(data), null).FireAndForget();
				}));
			}
			else
			{
				DataContextDisposables.Add(_closeButton.Click.Subscribe(_ =>
				{
					this.Close(SmithyReportDialogResult.Close(SmithyReportDialogResult.SmithyMode.Craft));
				}));
			}

			if (data.Receivable)
			{
				// The animations reveal the enhancer and instance abilities; the button appears in
				// the callback given to Fire on the animation task.
				var task = TaskHelper.StartCoroutine(ShowAnimationIterator(data, this.GetNavigationToken()), null);
				task.Fire(_ =>
				{
					ShowReceiveOrCloseButton(data.Receivable);
				});
			}
			else
			{
				// A report that isn't receivable has no animation, so the enhancer, abilities and
				// close button appear at once.
				SetEnhancer(data.Enhancer);
				SetInstanceAbility(data.InstanceAbilityContentModel);
				ShowReceiveOrCloseButton(data.Receivable);
			}
		}

		private IEnumerator ReceiveIterator(SmithyCraftEquipmentReportDialogModel value)
		{
			// The coroutine waits for the acquisition to finish before it checks recipes.
			yield return value.ReceiveCraftedEquipmentAsync();

			// If no recipe needs this equipment, there is nothing to continue crafting and the
			// dialog closes; otherwise a yes/no question decides between Retry, which hands back
			// the craft info, and Close.
			if (!value.Equipment.GetRequiredRecipes().Any())
			{
				this.Close(SmithyReportDialogResult.Close(SmithyReportDialogResult.SmithyMode.Craft));
				yield break;
			}

			var tRetry = this.GetDialogGroup()
				.ShowConfirmationMessageAsync(I2.Loc.ScriptLocalization.TermDefinition_SmithyCraftEquipmentReportDialog.IfContinueToCraft, CommonDialogMode.YesOrNo);
			yield return tRetry;
			if (tRetry.Result)
			{
				this.Close(SmithyReportDialogResult.Retry(SmithyReportDialogResult.SmithyMode.Craft, value.SmithyInfo));
			}
			else
			{
				this.Close(SmithyReportDialogResult.Close(SmithyReportDialogResult.SmithyMode.Craft));
			}
		}

		private void ShowReceiveOrCloseButton(bool receivable)
		{
			// Exactly one of the two buttons is active for either value.
			_receiveButton.gameObject.SetActive(receivable);
			_closeButton.gameObject.SetActive(!receivable);
		}

		private void SetEquipment(Equipment m)
		{
			this._nameText.text = m.Name;

			var equipmentModel = new EquipmentContentModel(m, Equipment.EquipmentStatus.None);
			// Turns off the thumbnail's colour transition; both enhancer thumbnails below do the
			// same.
			equipmentModel.ColorTransition = ThumbnailContentModelBase.ColorTransitionType.Disabled;
			this._thumbnailContent.DataContext = equipmentModel;

			// All abilities of the equipment fill the base list; the ?. operator keeps a null
			// result instead of calling ToArray on it.
			this._baseAbilityListView.DataContext = m.CreateAbilityContentModels(AbilityAggregationTarget.All)
				?.ToArray();

			this._gradeText.text = m.Grade.FormatGrade();
			this._levelText.text = m.RequiredLevel.ToString();
			this._partText.text = m.Part.Format();
			this._partIconImage.SetEquipmentPartIconAsync(this.GetAssetManager(), m.Part);
			this._descriptionText.text = m.Description;
		}

		private void SetInstanceAbility(AbilityContentModel[] instanceAbilities)
		{
			// A null array counts as empty: the list is hidden and its DataContext keeps what it
			// already had.
			var abilityExisted = instanceAbilities.EmptyIfNull().Any();
			this._instanceAbilityListView.gameObject.SetActive(abilityExisted);
			if (abilityExisted)
			{
				this._instanceAbilityListView.DataContext = instanceAbilities;
			}
		}

		private void SetEnhancer(DataModels.Enhancer enhancer)
		{
			// A null enhancer leaves the group as it is; only a present one activates the group
			// and fills the thumbnail and the FoundFormat message with its name.
			if (enhancer != null)
			{
				this._enhancerGroup.SetActive(true);
				var enhancerModel = new EnhancerThumbnailContentModel(enhancer, QuantityDisplayMode.Hidden);
				enhancerModel.ColorTransition = ThumbnailContentModelBase.ColorTransitionType.Disabled;
				this._enhancerThumbnailContent.DataContext = enhancerModel;
				this._enhancerMessageText.text = String.Format(I2.Loc.ScriptLocalization.TermDefinition_SmithyCraftEquipmentReportDialog.FoundFormat, enhancer.Name);
			}
		}

		private IEnumerator ShowAnimationIterator(
			SmithyCraftEquipmentReportDialogModel data,
			CancellationToken ct)
		{
			// The cast throws InvalidCastException unless the report's info is a SmithyInfoCraft,
			// which the receivable constructor always supplies.
			var crafted = (SmithyInfoCraft)data.SmithyInfo;

			var dramaManager = this.GetDataBagValue<DramaManager>();

			var greatSuccessDrama = crafted.GetGreatSuccessDramaMaster();
			var enhancerDrama = crafted.GetEnhancerDramaMaster();
			var instanceAbilityDrama = crafted.InstanceAbilityDramaMaster;
			// Without an ability cut-in the instance abilities show right away; with one,
			// ShowInstanceAbilityAnimationIterator reveals them after its animation.
			if (instanceAbilityDrama == null)
			{
				this.SetInstanceAbility(data.InstanceAbilityContentModel);
			}
			if (greatSuccessDrama != null)
			{
				var type = CutInType.Success;
				// The enum value indexes the cut-in images and its name selects the texture:
				// Success uses entry 0 and the name Success, so the list needs the order Success,
				// Enhancer, Ability.
				yield return this._cutInRawImages[(int)type].SetSmithyCraftReportTextureAsync(this.GetAssetManager(), type.ToString(), ct);
				this.Play(SoundEffectNames.ReportCraftGreatSuccess).FireAndForget();
				yield return this.ShowGreatSuccessAnimationIterator(dramaManager, greatSuccessDrama, ct);
			}
			else
			{
				// Without a great success only the plain craft sound plays, and no cut-in runs for
				// this stage.
				this.Play(SoundEffectNames.ReportCraft).FireAndForget();
			}

			// Checked between stages, so a cancelled token stops the sequence before the next
			// texture load.
			if (ct.IsCancellationRequested)
				yield break;

			if (enhancerDrama != null)
			{
				var type = CutInType.Enhancer;
				yield return this._cutInRawImages[(int)type].SetSmithyCraftReportTextureAsync(this.GetAssetManager(), type.ToString(), ct);
				yield return this.ShowEnhancerAnimationIterator(dramaManager, enhancerDrama, data.Enhancer, ct);
			}

			if (ct.IsCancellationRequested)
				yield break;

			if (instanceAbilityDrama != null)
			{
				var type = CutInType.Ability;
				yield return this._cutInRawImages[(int)type].SetSmithyCraftReportTextureAsync(this.GetAssetManager(), type.ToString(), ct);
				yield return this.ShowInstanceAbilityAnimationIterator(dramaManager, instanceAbilityDrama, data.InstanceAbilityContentModel, ct);
			}
		}

		private IEnumerator ShowGreatSuccessAnimationIterator(
			DramaManager dramaManager,
			DramaMaster master,
			CancellationToken ct)
		{
			var triggerName = "Success";
			yield return this.StartAnimationAsync(triggerName, ct);
			yield return this.PlayDramaIterator(dramaManager, master, ct);
		}

		private IEnumerator ShowEnhancerAnimationIterator(
			DramaManager dramaManager,
			DramaMaster master,
			DataModels.Enhancer enhancer,
			CancellationToken ct)
		{
			if (enhancer != null)
			{
				// The enhancer texture is loaded before the cut-in shows it; a cancellation during
				// the load throws OperationCanceledException.
				yield return this.PreloadEnhancerTextureAsync(enhancer.ImageId);
				ct.ThrowIfCancellationRequested();

				var enhancerModel = new EnhancerThumbnailContentModel(enhancer, QuantityDisplayMode.Hidden);
				enhancerModel.ColorTransition = ThumbnailContentModelBase.ColorTransitionType.Disabled;
				this._cutInEnhancerContent.DataContext = enhancerModel;
			}

			this.Play(SoundEffectNames.ReportCraftGreatSuccess).FireAndForget();

			var triggerName = "Enhancer";
			yield return this.StartAnimationAsync(triggerName, ct);
			// Unity's overloaded equality makes a destroyed component equal null, so a dialog
			// destroyed during the animation ends the iterator with a cancellation instead of
			// touching its destroyed fields.
			if (this == null)
				throw new TaskCanceledException();
			// The report shows the enhancer only once its cut-in has played.
			this.SetEnhancer(enhancer);
			yield return this.PlayDramaIterator(dramaManager, master, ct);
		}

		private IEnumerator ShowInstanceAbilityAnimationIterator(
			DramaManager dramaManager,
			DramaMaster master,
			AbilityContentModel[] abilities,
			CancellationToken ct)
		{
			this.Play(SoundEffectNames.ReportCraftGreatSuccess).FireAndForget();

			var triggerName = "Ability";
			yield return this.StartAnimationAsync(triggerName, ct);
			this.SetInstanceAbility(abilities);
			yield return this.PlayDramaIterator(dramaManager, master, ct);
		}

		private IEnumerator PlayDramaIterator(DramaManager dramaManager, DramaMaster master, CancellationToken ct)
		{
			// Dramas play one after another, and each finishes before the next starts.
			foreach (var drama in master.Dramas)
			{
				yield return dramaManager.PlayDramaAsync(drama, false, ct);
			}
		}

		private Task StartAnimationAsync(string triggerName, CancellationToken ct)
		{
			// The returned task completes at the first exit from the animator state whose name
			// equals the trigger; the trigger Ability, for example, waits for leaving the state
			// Ability. Each trigger therefore needs a state of the same name, and the animator
			// needs an ObservableStateMachineTrigger behaviour, because GetBehaviour gives null
			// without one.
			this._cutInAnimator.SetTrigger(triggerName);
			var behavior = this._cutInAnimator.GetBehaviour<ObservableStateMachineTrigger>();
			var autoComplete = behavior.OnStateExitAsObservable()
				.Where(x => x.StateInfo.IsName(triggerName))
				.ToFirstTask(ct);
			return autoComplete;
		}

		/// <summary>
		/// The order of these values must match _cutInRawImages, since each value is cast to an
		/// index into that list.
		/// </summary>
		private enum CutInType
		{
			Success,
			Enhancer,
			Ability,
		}
	}
}
