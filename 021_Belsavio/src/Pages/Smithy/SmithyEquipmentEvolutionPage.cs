/*
 * Drives the equipment evolution screen, which shows the base equipment, the evolved result, the
 * required equipment and materials, the coin cost and the ability lists. View model data reaches
 * the widgets along two paths: a full refresh through the Set methods when the data context is set
 * or replaced, and a refresh of a single field when a property change is raised. Button clicks are
 * bound in SetBindingThis. They start coroutines that check preconditions, show dialogs if needed
 * and then push a value into one of the private subjects. The owning flow awaits those values
 * through the Await methods, so this page reports user choices and leaves navigation to the code
 * that awaits them.
 */
using Belsavio.Common;
using Belsavio.Common.Thumbnail;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using TaskNavigation.Behaviours;
using TaskNavigation.Navigatables.Dialogs;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.Smithy
{
	[DataContextType(typeof(SmithyEquipmentEvolutionPageModel))]
	public class SmithyEquipmentEvolutionPage : PageViewBase<MainScene>, IComposite, ICommonSuppressibleDialogUser, ICraftEquipmentDialogUser, IDataContextType, IAssetConsumer, IAudioConsumer, IConsumableDialogUser, IDialogUser, global::IGoldConsumptionDialogUser, IHelpDialogUser
	{
		[SerializeField]
		private Text _titleText;
		[SerializeField]
		private CommonButton _recipeButton;
		[SerializeField]
		private Text _cautionText;
		[SerializeField]
		ContentControl _baseEquipmentContent;
		[SerializeField]
		ContentControl _evolvedEquipmentContent;
		[SerializeField]
		Text _nameText;
		[SerializeField]
		Text _timeLabelText;
		[SerializeField]
		Text _timeValueText;
		[SerializeField]
		InfoProperty _level;
		[SerializeField]
		InfoProperty _grade;
		[SerializeField]
		InfoProperty _part;
		[SerializeField]
		Image _partIconImage;

		[SerializeField]
		GameObject _comparisonAbilityGroup;
		[SerializeField]
		Text _comparisonAbilityLabelText;
		[SerializeField]
		Image _comparisonAbilityIconImage;
		[SerializeField]
		Text _comparisonAbilityNameText;
		[SerializeField]
		Text _comparisonAbilityCurrentValueText;
		[SerializeField]
		Text _comparisonAbilityAfterValueText;
		[SerializeField]
		GameObject _comparisonAbilityArrowGroup;
		[SerializeField]
		Image _comparisonAbilityArrowImage;
		[SerializeField]
		private Text _requirementHeaderText;
		[SerializeField]
		GameObject _requirementEquipmentGroup;
		[SerializeField]
		ContentControl _requirementEquipmentContent;
		[SerializeField]
		Text _requirementEquipmentNameText;
		[SerializeField]
		InfoProperty _requirementEquipmentLevel;
		[SerializeField]
		InfoProperty _requirementEquipmentGrade;
		[SerializeField]
		InfoProperty _requirementEquipmentPart;
		[SerializeField]
		Image _requirementEquipmentPartIconImage;
		[SerializeField]
		ListView _requirementMaterialContentListView;
		[SerializeField]
		Image _costIconImage;
		[SerializeField]
		Text _costText;
		[SerializeField]
		Image _lackIconImage;
		[SerializeField]
		CommonButton _acquisitionButton;
		[SerializeField]
		private Text _abilityHeaderText;
		[SerializeField]
		ListView _abilityContentListView;
		[SerializeField]
		GameObject _instanceAbilityGroup;
		[SerializeField]
		private Text _instanceAbilityHeaderText;
		[SerializeField]
		ListView _instanceAbilityListView;
		[SerializeField]
		GameObject _enhancerAbilityGroup;
		[SerializeField]
		private Text _enhancerAbilityHeaderText;
		[SerializeField]
		ListView _enhancerAbilityListView;

		[SerializeField]
		Text _instantlyPriceText;

		[SerializeField]
		List<CommonButton> _footerButtons;
		[SerializeField]
		CommonButton _returnButton;

		/// <summary>
		/// Each subject fires only after its coroutine's check has passed. _selectEquipment fires
		/// when the required equipment is sufficient. _compareEquipments fires when a base
		/// equipment exists. _selectMaterial carries the clicked material's item Id. _evolution
		/// fires after the evolve call has been awaited.
		/// </summary>
		private ISubject<Null> _selectEquipment = new Subject<Null>();
		private ISubject<Null> _compareEquipments = new Subject<Null>();
		private ISubject<int> _selectMaterial = new Subject<int>();
		private ISubject<CraftEquipmentActionType> _evolution = new Subject<CraftEquipmentActionType>();

		public SmithyEquipmentEvolutionPage()
		{
		}

		Type IDataContextType.DataContextType { get { return typeof(SmithyEquipmentEvolutionPageModel); } }

		public SmithyEquipmentEvolutionPageModel ViewModel { get { return (SmithyEquipmentEvolutionPageModel)DataContext; } }

		/// <summary>
		/// The handlers are subscribed before the current view model is applied, so a later
		/// replacement or property change is not missed; the block at the end covers a view model
		/// that was already present.
		/// </summary>
		private void OnStart()
		{
			DataContextChanged.Subscribe(dc =>
			{
				// A data context cleared to null leaves the widgets as they were instead of
				// passing nulls into Set methods that dereference their argument.
				if (ViewModel == null) return;
				SetBindingThis(ViewModel);
				SetBaseEquipmentThumbnail(ViewModel?.BaseEquipmentThumbnail);
				SetEquipmentThumbnail(ViewModel?.EquipmentThumbnail);
				SetSmithyEquipment(ViewModel?.SmithyEquipment);
				SetEquipmentSufficiency(ViewModel?.EquipmentSufficiency);
				SetItemSufficiencies(ViewModel?.ItemSufficiencies);
				// The ?? 0 shows a price of 0 when there is no view model, because InstantlyPrice
				// is lifted to a nullable long by ?. and SetInstantlyPrice takes a plain long.
				SetInstantlyPrice(ViewModel?.InstantlyPrice ?? 0);
				SetCraftEquipmentInfo(ViewModel?.CraftEquipmentInfo);
				SetEquipmentAbilities(ViewModel?.EquipmentAbilities);
				SetInstanceAbilities(ViewModel?.InstanceAbilities);
				SetEnhancerAbilities(ViewModel?.EnhancerAbilities);
			});
			SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
					case nameof(SmithyEquipmentEvolutionPageModel.BaseEquipmentThumbnail):
						SetBaseEquipmentThumbnail(ViewModel?.BaseEquipmentThumbnail);
						break;
					case nameof(SmithyEquipmentEvolutionPageModel.EquipmentThumbnail):
						SetEquipmentThumbnail(ViewModel?.EquipmentThumbnail);
						break;
					case nameof(SmithyEquipmentEvolutionPageModel.SmithyEquipment):
						SetSmithyEquipment(ViewModel?.SmithyEquipment);
						break;
					// BaseEquipment changes are ignored here. The comparison ability row, which
					// reads BaseEquipment, is only built in SetBindingThis, so it changes only
					// when the whole data context is rebound.
					case nameof(SmithyEquipmentEvolutionPageModel.BaseEquipment):
						break;
					case nameof(SmithyEquipmentEvolutionPageModel.EquipmentSufficiency):
						SetEquipmentSufficiency(ViewModel?.EquipmentSufficiency);
						break;
					case nameof(SmithyEquipmentEvolutionPageModel.ItemSufficiencies):
						SetItemSufficiencies(ViewModel?.ItemSufficiencies);
						break;
					case nameof(SmithyEquipmentEvolutionPageModel.InstantlyPrice):
						SetInstantlyPrice(ViewModel?.InstantlyPrice ?? 0);
						break;
					case nameof(SmithyEquipmentEvolutionPageModel.CraftEquipmentInfo):
						SetCraftEquipmentInfo(ViewModel?.CraftEquipmentInfo);
						break;
					case nameof(SmithyEquipmentEvolutionPageModel.EquipmentAbilities):
						SetEquipmentAbilities(ViewModel?.EquipmentAbilities);
						break;
					case nameof(SmithyEquipmentEvolutionPageModel.InstanceAbilities):
						SetInstanceAbilities(ViewModel?.InstanceAbilities);
						break;
					case nameof(SmithyEquipmentEvolutionPageModel.EnhancerAbilities):
						SetEnhancerAbilities(ViewModel?.EnhancerAbilities);
						break;
					// InstanceAbilityIncrementRate has no widget on this page, so its change
					// notification is deliberately a no-op.
					case nameof(SmithyEquipmentEvolutionPageModel.InstanceAbilityIncrementRate):
						break;
				}
			});
			// Applies a view model that was assigned before OnStart ran, doing the same full
			// refresh as the DataContextChanged handler.
			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
				SetBaseEquipmentThumbnail(ViewModel?.BaseEquipmentThumbnail);
				SetEquipmentThumbnail(ViewModel?.EquipmentThumbnail);
				SetSmithyEquipment(ViewModel?.SmithyEquipment);
				SetEquipmentSufficiency(ViewModel?.EquipmentSufficiency);
				SetItemSufficiencies(ViewModel?.ItemSufficiencies);
				SetInstantlyPrice(ViewModel?.InstantlyPrice ?? 0);
				SetCraftEquipmentInfo(ViewModel?.CraftEquipmentInfo);
				SetEquipmentAbilities(ViewModel?.EquipmentAbilities);
				SetInstanceAbilities(ViewModel?.InstanceAbilities);
				SetEnhancerAbilities(ViewModel?.EnhancerAbilities);
			}
		}

		/// <summary>
		/// The footer buttons are looked up by position: index 0 compares, 1 evolves and 2
		/// completes instantly. The serialized list must therefore hold at least three buttons in
		/// that order.
		/// </summary>
		public CommonButton ComparisonButton { get { return _footerButtons[0]; } }

		public CommonButton EvolveButton { get { return _footerButtons[1]; } }

		public CommonButton InstantlyButton { get { return _footerButtons[2]; } }

		/// <summary>
		/// OnStart runs first so that bindings and the first data refresh are in place before the
		/// static localized labels and the coin icon are assigned.
		/// </summary>
		protected override void StartInternal()
		{
			OnStart();
			_costIconImage.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.Coin).FireAndForget();
			_titleText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.EquipmentEvolution;
			_recipeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Recipe;
			_grade.Label.text = I2.Loc.ScriptLocalization.TermDefinition_Common.Grade;
			_level.Label.text = I2.Loc.ScriptLocalization.TermDefinition_Common.EquipmentLevel;
			_part.Label.text = I2.Loc.ScriptLocalization.TermDefinition_Common.EquipmentSlot;
			_comparisonAbilityLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.AwakenAbility;
			_timeLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_SmithyCraftEquipmentView.UntilCompletion;
			_requirementHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.RequiredElements;
			_requirementEquipmentGrade.Label.text = I2.Loc.ScriptLocalization.TermDefinition_Common.Grade;
			_requirementEquipmentLevel.Label.text = I2.Loc.ScriptLocalization.TermDefinition_Common.EquipmentLevel;
			_requirementEquipmentPart.Label.text = I2.Loc.ScriptLocalization.TermDefinition_Common.EquipmentSlot;
			_acquisitionButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Gain;
			_abilityHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.EquipmentAbility;
			_instanceAbilityHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.AwakenAbility;
			_enhancerAbilityHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.CardAbility;
			ComparisonButton.Label = I2.Loc.ScriptLocalization.TermDefinition_SmithyCraftEquipmentView.Compare;
			EvolveButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.EvolveEquipment;
			InstantlyButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.InstantCompletion;
			_returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back;
			EvolveButton.Name = "EvolveButton";
			ComparisonButton.Name = "ComparisonButton";
			InstantlyButton.Name = "InstantlyButton";
		}

		private void SetBindingThis(SmithyEquipmentEvolutionPageModel value)
		{
			_returnButton.Sound = SoundEffectNames.Cancel;
			// Every handler captures the view model passed in here, not the current DataContext,
			// so a click works on the model that was bound at that time. The subscriptions are
			// registered in DataContextDisposables. The material click casts the list item to
			// ItemSufficiencyContentModel<Material>, which matches what SetItemSufficiencies puts
			// into that list. Both evolve buttons share one coroutine and differ only in the
			// action type; they pass the page's NavigationToken as the cancellation token.
			this.DataContextDisposables.Add(
				_recipeButton.Click.Subscribe(a => ShowSmithyCraftEquipmentRecipeDialogIterator(value).StartCoroutine().FireAndForget())
			  , _requirementMaterialContentListView.ItemClicked.Subscribe(x => _selectMaterial.OnNext(((ItemSufficiencyContentModel<DataModels.Material>)x.EventArgs.Item).Info.Item.Id))
			  , _acquisitionButton.Click.Subscribe(a => this.GetConsumableDialogManager().ShowResourceAsync(value.CraftEquipmentInfo.GetRequirementCost()).FireAndForget())
			  , ComparisonButton.Click.Subscribe(a => CompareEquipmentsIterator(value).StartCoroutine().FireAndForget())
			  , EvolveButton.Click.Subscribe(a => EvolveEquipmentIterator(value, CraftEquipmentActionType.Normal, this.NavigationToken).StartCoroutine().FireAndForget())
			  , InstantlyButton.Click.Subscribe(a => EvolveEquipmentIterator(value, CraftEquipmentActionType.Instantly, this.NavigationToken).StartCoroutine().FireAndForget())
			  , _baseEquipmentContent.Click.Subscribe(a => SelectBaseEquipmentIterator(value).StartCoroutine().FireAndForget())
			);
			// The comparison row is set up only when a base equipment exists and there is at least
			// one instance ability. The first instance ability is taken as the post-evolution
			// value. This code only ever activates the group and never deactivates it.
			var baseEquipment = value.BaseEquipment;
			if (baseEquipment != null && value.InstanceAbilities.EmptyIfNull().Any())
			{
				var instanceAbility = value.InstanceAbilities[0];
				_comparisonAbilityIconImage.SetParameterCodeIconAsync(this.GetAssetManager(), instanceAbility.Code).FireAndForget();
				_comparisonAbilityNameText.text = instanceAbility.Name;
				// First() needs the base equipment to yield at least one instance ability content
				// model; with none it throws.
				_comparisonAbilityCurrentValueText.text = baseEquipment.CreateAbilityContentModels(AbilityAggregationTarget.InstanceAbility).First().FormattedValue;
				_comparisonAbilityAfterValueText.text = instanceAbility.FormattedValue;
				var currentValue = baseEquipment.InstanceAbility.Ability.Value;
				var afterValue = instanceAbility.RawValue;
				// The raw numbers are compared, not the formatted strings. For example, current 10
				// and after 12 shows a green arrow rotated 90 degrees, and current 12 and after 10
				// shows a red arrow rotated 270 degrees.
				if (currentValue < afterValue)
				{
					_comparisonAbilityArrowGroup.SetActive(true);
					_comparisonAbilityAfterValueText.color = ColorConstants.Green;
					_comparisonAbilityArrowImage.color = ColorConstants.Green;
					_comparisonAbilityArrowImage.transform.eulerAngles = new Vector3(0, 0, 90f);
				}
				else if (currentValue > afterValue)
				{
					_comparisonAbilityArrowGroup.SetActive(true);
					_comparisonAbilityAfterValueText.color = ColorConstants.Red;
					_comparisonAbilityArrowImage.color = ColorConstants.Red;
					_comparisonAbilityArrowImage.transform.eulerAngles = new Vector3(0, 0, 270f);
				}
				else
				{
					// When the values are equal the arrow group is hidden and the text turns
					// black. The arrow image colour is left as it was, since the arrow is not
					// visible.
					_comparisonAbilityArrowGroup.SetActive(false);
					_comparisonAbilityAfterValueText.color = UnityEngine.Color.black;
				}
				_comparisonAbilityGroup.SetActive(true);
			}
		}

		private void SetBaseEquipmentThumbnail(ThumbnailContentModelBase value)
		{
			_baseEquipmentContent.DataContext = value;
		}

		private void SetEquipmentThumbnail(Pages.Equipment.EquipmentContentModel value)
		{
			_evolvedEquipmentContent.DataContext = value;
		}

		/// <summary>
		/// value is dereferenced without a check, so the view model must supply a non-null
		/// SmithyEquipment whenever this runs. RequiredSeconds is turned into a TimeSpan before
		/// formatting; for example, 5400 seconds becomes a one hour thirty minute span.
		/// </summary>
		private void SetSmithyEquipment(SmithyEquipmentModel value)
		{
			_nameText.text = value.Name;
			_grade.Value.text = value.Grade.FormatGrade();
			_level.Value.text = value.RequiredLevel.ToString();
			_part.Value.text = value.Part.Format();
			_partIconImage.SetEquipmentPartIconAsync(this.GetAssetManager(), value.Part).FireAndForget();
			_timeValueText.text = TimeSpan.FromSeconds(value.RequiredSeconds).Format();
		}

		/// <summary>
		/// A null sufficiency means no equipment is required. The content is cleared and the whole
		/// requirement block is hidden.
		/// </summary>
		private void SetEquipmentSufficiency(IItemSufficiency<DataModels.Equipment> value)
		{
			if (value == null)
			{
				_requirementEquipmentContent.DataContext = null;
				_requirementEquipmentGroup.SetActive(false);
			}
			else
			{
				// The sufficiency is wrapped in a content model for the thumbnail, and the text
				// fields are filled from that wrapper's Info.Item so both show the same item.
				var content = new ItemSufficiencyEquipmentContentModel(value);
				_requirementEquipmentContent.DataContext = content;
				var item = content.Info.Item;
				_requirementEquipmentNameText.text = item.Name;
				_requirementEquipmentGrade.Value.text = item.Grade.FormatGrade();
				_requirementEquipmentLevel.Value.text = item.RequiredLevel.ToString();
				_requirementEquipmentPart.Value.text = item.Part.Format();
				_requirementEquipmentPartIconImage.SetEquipmentPartIconAsync(this.GetAssetManager(), item.Part).FireAndForget();
				_requirementEquipmentGroup.SetActive(true);
			}
		}

		private void SetItemSufficiencies(ItemSufficiencyContentModel<DataModels.Material>[] value)
		{
			_requirementMaterialContentListView.DataContext = value;
		}

		/// <summary>
		/// The caution text is hidden when Format returns null or empty. The two evolve buttons
		/// take their enabled state straight from CanCraft and CanCraftInstantly, and value must be
		/// non-null.
		/// </summary>
		private void SetCraftEquipmentInfo(DataModels.CraftEquipmentInfo value)
		{
			var cautionText = value.Format();
			_cautionText.gameObject.SetActive(!string.IsNullOrEmpty(cautionText));
			_cautionText.text = cautionText;
			EvolveButton.Interactable = value.CanCraft;
			InstantlyButton.Interactable = value.CanCraftInstantly;
			// If coin is lacking, the cost turns red and the lack icon and acquisition button
			// appear; otherwise all three revert. The acquisition button opens the resource dialog
			// for GetRequirementCost.
			var costLack = value.LacksCoin();
			Color32 costColor = costLack ? ColorConstants.Red : ColorConstants.Black;
			_costText.color = costColor;
			_costText.text = value.Cost.ToSeparateString();
			_lackIconImage.gameObject.SetActive(costLack);
			_acquisitionButton.gameObject.SetActive(costLack);
		}

		private void SetInstantlyPrice(long value)
		{
			_instantlyPriceText.text = value.ToSeparateString();
		}

		private void SetEquipmentAbilities(AbilityContentModel[] value)
		{
			_abilityContentListView.DataContext = value;
		}

		/// <summary>
		/// EmptyIfNull makes a null array behave like an empty one, so the group is hidden in both
		/// cases. The list still receives the original value, null included.
		/// </summary>
		private void SetInstanceAbilities(AbilityContentModel[] value)
		{
			_instanceAbilityGroup.SetActive(value.EmptyIfNull().Any());
			_instanceAbilityListView.DataContext = value;
		}

		private void SetEnhancerAbilities(AbilityContentModel[] value)
		{
			_enhancerAbilityGroup.SetActive(value.EmptyIfNull().Any());
			_enhancerAbilityListView.DataContext = value;
		}

		/// <summary>
		/// If coin is lacking, a message is shown and the recipe dialog is never opened. After the
		/// modal dialog task is yielded, ThrowIfException rethrows any failure from it into the
		/// coroutine.
		/// </summary>
		private IEnumerator ShowSmithyCraftEquipmentRecipeDialogIterator(SmithyEquipmentEvolutionPageModel vm)
		{
			if (vm.CraftEquipmentInfo.LacksCoin())
			{
				yield return this.GetDialogGroup().ShowConfirmationMessageAsync(I2.Loc.ScriptLocalization.TermDefinition_TermExtensions.CraftEquipmentInfoLackCoinToEvolve);
				yield break;
			}
			var equipmentRecipeMaster = vm.CraftEquipmentInfo.Recipe;
			var model = this.GetDataBagValue<DialogModelFactory>().CreateSmithyCraftEquipmentRecipe(equipmentRecipeMaster.EquipmentMasterId, equipmentRecipeMaster.Grade);
			var task = this.GetDialogGroup().ShowModalDialogAsync(model);
			yield return task;
			task.ThrowIfException();
		}

		/// <summary>
		/// Comparison needs a base equipment; without one, the user sees a message and no
		/// comparison request is emitted.
		/// </summary>
		private IEnumerator CompareEquipmentsIterator(SmithyEquipmentEvolutionPageModel vm)
		{
			if (vm.BaseEquipment == null)
			{
				yield return this.GetDialogGroup().ShowConfirmationMessageAsync(I2.Loc.ScriptLocalization.TermDefinition_TermExtensions.CraftEquipmentInfoLackEquipmentToEvolve);
				yield break;
			}
			_compareEquipments.OnNext();
		}

		/// <summary>
		/// Reads EquipmentSufficiency.IsEnough directly, so it relies on the view model having a
		/// non-null EquipmentSufficiency when the base thumbnail is clicked.
		/// </summary>
		private IEnumerator SelectBaseEquipmentIterator(SmithyEquipmentEvolutionPageModel vm)
		{
			if (!vm.EquipmentSufficiency.IsEnough)
			{
				yield return this.GetDialogGroup().ShowConfirmationMessageAsync(I2.Loc.ScriptLocalization.TermDefinition_SmithyEquipmentEvolutionPage.DontHaveEvolvableEquipment);
				yield break;
			}
			_selectEquipment.OnNext();
		}

		/// <summary>
		/// The validation step may show a confirmation dialog built by
		/// CreateConfirmationDialogModel. A Cancel result ends the coroutine with no request sent.
		/// Any other result goes on to the evolve call and only then emits the action type and
		/// plays the start sound, so awaiters see the evolution after it has been requested.
		/// </summary>
		private IEnumerator EvolveEquipmentIterator(SmithyEquipmentEvolutionPageModel vm, CraftEquipmentActionType actionType, CancellationToken ct)
		{
			var confirmationValidation = this.ValidateEquipmentCraftingAsync(actionType, vm.SmithyEquipment, vm.CreateConfirmationDialogModel, ct);
			yield return confirmationValidation;
			confirmationValidation.ThrowIfException();
			if (confirmationValidation.Result == CraftEquipmentValidationResult.Cancel)
			{
				yield break;
			}
			yield return vm.EvolveEquipmentAsync(actionType);
			_evolution.OnNext(actionType);
			this.Play(SoundEffectNames.StartCraft);
		}

		/// <summary>
		/// Each Await method exposes one event source as a Task through ToFirstTask, with the
		/// caller's cancellation token. AwaitSelectMaterial and AwaitEvolution also carry the
		/// emitted Id or action type.
		/// </summary>
		public Task AwaitReturn(CancellationToken ct)
		{
			return _returnButton.Click.ToFirstTask(ct, false);
		}

		public Task AwaitSelectRequirementEquipment(CancellationToken ct)
		{
			return _selectEquipment.ToFirstTask(ct, false);
		}

		public Task AwaitComparison(CancellationToken ct)
		{
			return _compareEquipments.ToFirstTask(ct, false);
		}

		public Task<int> AwaitSelectMaterial(CancellationToken ct)
		{
			return _selectMaterial.ToFirstTask(ct, false);
		}

		public Task<CraftEquipmentActionType> AwaitEvolution(CancellationToken ct)
		{
			return _evolution.ToFirstTask(ct, false);
		}

		/// <summary>
		/// Serializable so that the inspector can pair a caption Text with its value Text for each
		/// detail row, such as grade, level or slot. StartInternal writes the captions, and the Set
		/// methods write the values.
		/// </summary>
		[Serializable]
		struct InfoProperty
		{
			[SerializeField]
			private Text _label;
			[SerializeField]
			private Text _value;

			public Text Label { get { return _label; } }
			public Text Value { get { return _value; } }
		}
	}
}
