/*
 * Page view for healing troops. It shows capacity, the selected troop count, healing time,
 * required resources, a content list and an optional related job, and it starts normal or instant
 * healing. StartInternal records the list area's top offset and then runs OnStart. OnStart calls
 * SetBindingThis to fill the format-based labels and subscribe the heal buttons. Each Set* method
 * pushes one model property into a control, at start, on a data context change and on the matching
 * property change. Heal clicks run HealSoldierIterator as a coroutine, which checks the selection,
 * availability, price and gold confirmation before calling the model's HealSoldierAsync.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.Common;
using WelneLio.UI.Controls;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using Belsavio.Models;
namespace Belsavio.Pages.Hospital
{
	[DataContextType(typeof(HospitalPageModelBase))]
	public class HospitalPageView : CommonView, IDataContextType, IAssetConsumer, IDialogUser, IGoldConsumptionDialogUser
	{
		[SerializeField]
		private Image _capacityIconImage;
		[SerializeField]
		private Text _capacityLabelText;
		[SerializeField]
		private Text _capacityText;
		[SerializeField]
		private Slider _capacitySlider;
		[SerializeField]
		private GameObject _summaryGroup;
		[SerializeField]
		private Image _healingIconImage;
		[SerializeField]
		private Text _healingCountLabelText;
		[SerializeField]
		private Text _healingCountValueText;
		[SerializeField]
		private Text _timeLabelText;
		[SerializeField]
		private Text _timeValueText;
		[SerializeField]
		private Text _resourceHeaderText;
		[SerializeField]
		private ListView _resourceListView;
		/// <summary>
		/// RectTransform whose offsetMax.y UpdateLayout lowers by 70 when a related job is shown.
		/// </summary>
		[SerializeField]
		private RectTransform _scrollRect;
		[SerializeField]
		private Text _contentListText;
		[SerializeField]
		private ListView _contentListView;
		[SerializeField]
		private CanvasGroup _jobGroup;
		[SerializeField]
		private ContentControl _jobContent;
		[SerializeField]
		private Text _instantlyPriceText;
		[SerializeField]
		private List<CommonButton> _footerButtons;
		[SerializeField]
		private CommonButton _returnButton;
		/// <summary>
		/// Top offset of _scrollRect as laid out at start. UpdateLayout always computes from this
		/// value rather than from the current offset, so repeated calls do not add up.
		/// </summary>
		private Vector2 _defaultScrollOffset;

		Type IDataContextType.DataContextType
		{
			get
			{
				return typeof(HospitalPageModelBase);
			}
		}

		public new HospitalPageModelBase ViewModel
		{
			get
			{
				return (HospitalPageModelBase)DataContext;
			}
		}

		/// <summary>
		/// The same Set* sequence runs at start and on a data context change. IsLightMode,
		/// CapacityCode, HealingJobFormat and SoldierTypeFormat have no handler of their own, so
		/// they reach the controls only when SetBindingThis runs on rebinding.
		/// </summary>
		private void OnStart()
		{
			this.DataContextChanged
				.Subscribe(dc =>
				{
					var vm = ViewModel;
					if (vm == null)
						return;
					SetBindingThis(vm);
					SetRelatedJob(ViewModel?.RelatedJob);
					SetTitle(ViewModel?.Title);
					SetQuantityLabelText(ViewModel?.QuantityLabelText);
					SetHealingSpeedCode(ViewModel?.HealingSpeedCode ?? default(ParameterCode));
					SetTroops(ViewModel?.Troops ?? default(Troops));
					SetContentModels(ViewModel?.ContentModels);
					SetExistsTargetTroops(ViewModel?.ExistsTargetTroops ?? false);
					SetResourceContentModels(ViewModel?.ResourceContentModels);
					SetCapacity(ViewModel?.Capacity);
					SetCanHeal(ViewModel?.CanHeal ?? false);
					SetCanInstantlyHeal(ViewModel?.CanInstantlyHeal ?? false);
					SetHealingTime(ViewModel?.HealingTime ?? default(TimeSpan));
					SetInstantlyPrice(ViewModel?.InstantlyPrice ?? 0L);
				});
			SourcePropertyChangedEvent
				.Subscribe(value =>
				{
					switch (value.EventArgs.PropertyName)
					{
						case "RelatedJob":
							SetRelatedJob(ViewModel?.RelatedJob);
							break;
						case "IsLightMode":
							break;
						case "Title":
							SetTitle(ViewModel?.Title);
							break;
						case "QuantityLabelText":
							SetQuantityLabelText(ViewModel?.QuantityLabelText);
							break;
						case "CapacityCode":
							break;
						case "HealingSpeedCode":
							SetHealingSpeedCode(ViewModel?.HealingSpeedCode ?? default(ParameterCode));
							break;
						case "HealingJobFormat":
							break;
						case "SoldierTypeFormat":
							break;
						case "Troops":
							SetTroops(ViewModel?.Troops ?? default(Troops));
							break;
						case "ContentModels":
							SetContentModels(ViewModel?.ContentModels);
							break;
						case "ExistsTargetTroops":
							SetExistsTargetTroops(ViewModel?.ExistsTargetTroops ?? false);
							break;
						case "ResourceContentModels":
							SetResourceContentModels(ViewModel?.ResourceContentModels);
							break;
						case "Capacity":
							SetCapacity(ViewModel?.Capacity);
							break;
						case "CanHeal":
							SetCanHeal(ViewModel?.CanHeal ?? false);
							break;
						case "CanInstantlyHeal":
							SetCanInstantlyHeal(ViewModel?.CanInstantlyHeal ?? false);
							break;
						case "HealingTime":
							SetHealingTime(ViewModel?.HealingTime ?? default(TimeSpan));
							break;
						case "InstantlyPrice":
							SetInstantlyPrice(ViewModel?.InstantlyPrice ?? 0L);
							break;
						default:
							break;
					}
				});
			// Applies a model that is already present when the page starts.
			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
				SetRelatedJob(ViewModel?.RelatedJob);
				SetTitle(ViewModel?.Title);
				SetQuantityLabelText(ViewModel?.QuantityLabelText);
				SetHealingSpeedCode(ViewModel?.HealingSpeedCode ?? default(ParameterCode));
				SetTroops(ViewModel?.Troops ?? default(Troops));
				SetContentModels(ViewModel?.ContentModels);
				SetExistsTargetTroops(ViewModel?.ExistsTargetTroops ?? false);
				SetResourceContentModels(ViewModel?.ResourceContentModels);
				SetCapacity(ViewModel?.Capacity);
				SetCanHeal(ViewModel?.CanHeal ?? false);
				SetCanInstantlyHeal(ViewModel?.CanInstantlyHeal ?? false);
				SetHealingTime(ViewModel?.HealingTime ?? default(TimeSpan));
				SetInstantlyPrice(ViewModel?.InstantlyPrice ?? 0L);
			}
		}

		/// <summary>
		/// Footer index 0 is normal healing and index 1 is instant healing.
		/// </summary>
		private CommonButton HealSoldierButton => _footerButtons[0];

		private CommonButton HealSoldierInstantlyButton => _footerButtons[1];

		protected override void StartInternal()
		{
			// Captured before OnStart, so an UpdateLayout in this first push moves from the laid-out
			// offset.
			_defaultScrollOffset = _scrollRect.offsetMax;
			OnStart();
			HealSoldierInstantlyButton.Label = ScriptLocalization.TermDefinition.InstantlyComplete;
			_returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
			HealSoldierButton.Sound = SoundEffectNames.Ok;
			HealSoldierInstantlyButton.Sound = SoundEffectNames.Ok;
		}
		
        /// <summary>
        /// Applies values read once per model: the capacity icon (its light variant when
        /// IsLightMode is set) and the labels formatted with HealingJobFormat and
        /// SoldierTypeFormat. It also adds the two heal-button subscriptions to
        /// DataContextDisposables. Each subscription captures this model, so a click heals with the
        /// model that was bound when SetBindingThis ran.
        /// </summary>
        private void SetBindingThis(HospitalPageModelBase value)
        {
	        _capacityIconImage.SetParameterCodeIconAsync(
		        this.GetAssetManager(),
		        value.CapacityCode,
		        value.IsLightMode
			        ? ParameterIcon.IconVariation.LightMode
			        : ParameterIcon.IconVariation.Normal);
	        _healingCountLabelText.text = string.Format(
		        ScriptLocalization.TermDefinition.NumberOfHealingSoldiersFormat,
		        value.HealingJobFormat,
		        value.SoldierTypeFormat);
	        _timeLabelText.text = string.Format(
		        ScriptLocalization.TermDefinition.HealingTimeFormat,
		        value.HealingJobFormat);
	        _resourceHeaderText.text = string.Format(
		        ScriptLocalization.TermDefinition.ResourceNeededForHealingFormat,
		        value.HealingJobFormat);
	        HealSoldierButton.Label = string.Format(
		        ScriptLocalization.TermDefinition.HealingStartFormat,
		        value.HealingJobFormat);
	        // The second argument selects the path in HealSoldierIterator: false for normal
	        // healing, true for instant healing.
	        DataContextDisposables.Add(HealSoldierButton.Click
		        .Subscribe(_ => HealSoldierIterator(value, false).StartCoroutine().FireAndForget()));
	        DataContextDisposables.Add(HealSoldierInstantlyButton.Click
		        .Subscribe(_ => HealSoldierIterator(value, true).StartCoroutine().FireAndForget()));
        }

        private void SetTitle(string value)
        {
        }

        private void SetQuantityLabelText(string value)
        {
	        _capacityLabelText.text = value;
        }

        private void SetHealingSpeedCode(ParameterCode value)
        {
	        _healingIconImage.SetParameterCodeIconAsync(
		        this.GetAssetManager(),
		        value);
        }

        /// <summary>
        /// Shows the total quantity of the troops, formatted by ToSeparateString.
        /// </summary>
        private void SetTroops(Troops value)
        {
	        var quantity = value.GetQuantity();
	        _healingCountValueText.text = quantity.ToSeparateString();
        }

        /// <summary>
        /// With no target troops and a model bound, the list caption shows an empty message naming
        /// the job and soldier type; otherwise the caption is cleared.
        /// </summary>
        private void SetExistsTargetTroops(bool value)
        {
	        if (value == false && ViewModel != null)
	        {
		        _contentListText.text = string.Format(
			        ScriptLocalization.TermDefinition_HospitalPageView.EmptyFormat,
			        ViewModel.HealingJobFormat,
			        ViewModel.SoldierTypeFormat);
	        }
	        else
	        {
		        _contentListText.text = string.Empty;
	        }
        }

        private void SetHealingTime(TimeSpan value)
        {
	        _timeValueText.text = value.Format();
        }

        private void SetInstantlyPrice(long value)
        {
	        _instantlyPriceText.text = value.ToSeparateString();
        }

        private void SetResourceContentModels(RequirementResourceContentModel[] value)
        {
	        _resourceListView.DataContext = value;
        }

        /// <summary>
        /// _summaryGroup is activated even when the array is null or empty, and this class never
        /// deactivates it.
        /// </summary>
        private void SetContentModels(HospitalContentModel[] value)
        {
	        _contentListView.DataContext = value;
	        _summaryGroup.SetActive(true);
        }

        /// <summary>
        /// A non-null job shows the job panel and lowers the list area, and null hides the panel
        /// and restores the start offset.
        /// </summary>
        private void SetRelatedJob(JobContentModel value)
        {
	        _jobContent.DataContext = value;
	        UpdateLayout(value != null);
        }
        
        private void SetCanHeal(bool value)
        {
	        HealSoldierButton.Interactable = value;
        }

        private void SetCanInstantlyHeal(bool value)
        {
	        HealSoldierInstantlyButton.Interactable = value;
        }

        /// <summary>
        /// Bottom becomes the slider maximum and Top its value; for example, Top 30 and Bottom 100
        /// give a slider at 30 out of 100.
        /// </summary>
        private void SetCapacity(Fraction<long> value)
        {
	        _capacitySlider.maxValue = value.Bottom;
	        _capacitySlider.value = value.Top;
	        _capacityText.text = value.Format();
        }

        /// <summary>
        /// Hides the job panel through alpha 0 and by not blocking raycasts, without deactivating
        /// it. Only y is changed, and x keeps its current value. For example, a default y of -20
        /// becomes -90 with a job and stays -20 without one.
        /// </summary>
        public void UpdateLayout(bool isJobEnabled)
        {
	        _jobGroup.alpha = isJobEnabled ? 1 : 0;
	        _jobGroup.blocksRaycasts = isJobEnabled;
	        var offset = _scrollRect.offsetMax;
	        offset.y = isJobEnabled
		        ? (_defaultScrollOffset.y - 70f)
		        : _defaultScrollOffset.y;
	        _scrollRect.offsetMax = offset;
        }

		/// <summary>
		/// The checks run in order, and each failure shows a warning and ends the coroutine. They
		/// are: a selected quantity of 0 or less, normal healing while CanHeal is false, and
		/// instant healing without enough currency. Instant healing then asks for confirmation of
		/// the gold cost. Only when every check passes does it yield on HealSoldierAsync with the
		/// same instantly flag.
		/// </summary>
		private IEnumerator HealSoldierIterator(HospitalPageModelBase model, bool instantly)
		{
			if (model.Troops.GetQuantity() <= 0L)
			{
				var message = string.Format(
					ScriptLocalization.TermDefinition.NoWoundedSoldierSelectedFormat,
					model.HealingJobFormat,
					model.SoldierTypeFormat);
				yield return this.GetDialogGroup()
					.ShowWarningMessageAsync(message);
				yield break;
			}
			else if (instantly == false && !model.CanHeal)
			{
				var message = string.Format(
					ScriptLocalization.TermDefinition.AlreadyHealedFormat,
					model.HealingJobFormat);
				yield return this.GetDialogGroup()
					.ShowWarningMessageAsync(message);
				yield break;
			}
			else if (instantly)
			{
				// Sufficiency and price both take IsLightMode, so the check and the confirmed
				// amount use the same mode.
				var canHealInstantlyTask =
					model.Troops.HealingInstantlyPriceSufficiency(
						model.IsLightMode);
				if (!canHealInstantlyTask)
				{
					var message = ScriptLocalization.TermDefinition.LackOfChargeCoin;
					yield return this.GetDialogGroup()
						.ShowWarningMessageAsync(message);
					yield break;
				}
				else
				{
					var needGold = model.Troops.GetHealingInstantlyPrice(
						model.IsLightMode);
					var confirmTask = this.ConfirmGoldConsumptionAsync(
						needGold);
					yield return confirmTask;
					// A false result means the gold consumption was not confirmed, so nothing is
					// healed.
					if (!confirmTask.Result)
					{
						yield break;
					}
				}
			}
			yield return model.HealSoldierAsync(instantly);
		}
		
		/// <summary>
		/// Sets the back-button sound and returns a task made by ToFirstTask from the button's
		/// clicks, using ct.
		/// </summary>
		public Task AwaitReturn(CancellationToken ct)
		{
			_returnButton.Sound = SoundEffectNames.Cancel;
			return _returnButton.Click
				.ToFirstTask(ct);
		}
	}
}
