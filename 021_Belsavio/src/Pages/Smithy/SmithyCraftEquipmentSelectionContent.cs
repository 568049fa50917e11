/*
 * Renders one craftable equipment entry in the smithy: name, thumbnail, required level, base
 * abilities, coin cost, an optional required-equipment slot, a material list, a gallery icon and a
 * select button. Each view-model property has its own setter. All setters run when the data
 * context is replaced, and once at start if a model is already bound. Each setter runs again on
 * its own when its property raises a change. Clicks on the select button are forwarded as clicks
 * of this control, so a parent list can tell which entry was chosen.
 */
using I2.Loc;
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Tasks;
using Belsavio.Common;
using Belsavio.DataModels;
using Belsavio.Pages.Equipment;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Smithy
{
	[DataContextType(typeof(SmithyCraftEquipmentSelectionContentModel))]
	public class SmithyCraftEquipmentSelectionContent : CommonView, IComposite, IAssetConsumer
	{
		#region Editor

		[SerializeField]
		Text _nameText;
		[SerializeField]
		Image _galleryIconImage;
		[SerializeField]
		Text _requiredLevelLabelText;
		[SerializeField]
		Text _requiredLevelValueText;
		[SerializeField]
		ContentControl _thumbnailContent;
		[SerializeField]
		ListView _abilityListView;
		[SerializeField]
		Image _costIconImage;
		[SerializeField]
		Text _costText;
		[SerializeField]
		ContentControl _requirementEquipmentContent;
		[SerializeField]
		ListView _materialList;
		[SerializeField]
		CommonButton _craftButton;

		#endregion

		#region View Model

		public SmithyCraftEquipmentSelectionContentModel ViewModel
		{
			get { return (SmithyCraftEquipmentSelectionContentModel)DataContext; }
		}

		#endregion

		#region Setup

		private void OnStart()
		{
			DataContextChanged
				.Subscribe(dc =>
				{
					// A null context returns early without clearing, so the previous entry's
					// values stay visible.
					if (ViewModel == null)
						return;

					SetInfo(ViewModel?.Info);
					SetThumbnail(ViewModel?.Thumbnail);
					SetName(ViewModel?.Name);
					// The guard above means ViewModel is not null here. The ?? fallbacks only turn
					// the null-propagated values back into plain int and bool.
					SetRequiredLevel(ViewModel?.RequiredLevel ?? 0);
					SetBaseAbilities(ViewModel?.BaseAbilities);
					SetEquipmentSufficiency(ViewModel?.EquipmentSufficiency);
					SetItemSufficiencies(ViewModel?.ItemSufficiencies);
					SetIsGalleryQuestCompleted(ViewModel?.IsGalleryQuestCompleted ?? false);
				})
				;

			SourcePropertyChangedEvent
				.Subscribe(value =>
				{
					switch (value.EventArgs.PropertyName)
					{
						case nameof(ViewModel.Info):
							SetInfo(ViewModel?.Info);
							break;

						case nameof(ViewModel.Thumbnail):
							SetThumbnail(ViewModel?.Thumbnail);
							break;

						case nameof(ViewModel.Name):
							SetName(ViewModel?.Name);
							break;

						case nameof(ViewModel.RequiredLevel):
							SetRequiredLevel(ViewModel?.RequiredLevel ?? 0);
							break;

						case nameof(ViewModel.BaseAbilities):
							SetBaseAbilities(ViewModel?.BaseAbilities);
							break;

						case nameof(ViewModel.EquipmentSufficiency):
							SetEquipmentSufficiency(ViewModel?.EquipmentSufficiency);
							break;

						case nameof(ViewModel.ItemSufficiencies):
							SetItemSufficiencies(ViewModel?.ItemSufficiencies);
							break;

						case nameof(ViewModel.IsGalleryQuestCompleted):
							SetIsGalleryQuestCompleted(ViewModel?.IsGalleryQuestCompleted ?? false);
							break;

						// Changes to Equipment fall through to default and are ignored, because no
						// setter reads it directly.
						case nameof(ViewModel.Equipment):
						default:
							break;
					}
				})
				;

			if (ViewModel != null)
			{
				SetInfo(ViewModel?.Info);
				SetThumbnail(ViewModel?.Thumbnail);
				SetName(ViewModel?.Name);
				SetRequiredLevel(ViewModel?.RequiredLevel ?? 0);
				SetBaseAbilities(ViewModel?.BaseAbilities);
				SetEquipmentSufficiency(ViewModel?.EquipmentSufficiency);
				SetItemSufficiencies(ViewModel?.ItemSufficiencies);
				SetIsGalleryQuestCompleted(ViewModel?.IsGalleryQuestCompleted ?? false);
			}
		}

		protected override void StartInternal()
		{
			OnStart();

			base.StartInternal();

			// The coin icon loads in the background and is not awaited, so start-up finishes
			// before the image arrives.
			_costIconImage.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.Coin).FireAndForget();

			_requiredLevelLabelText.text = ScriptLocalization.TermDefinition_Common.EquipmentLevel;
			_craftButton.Label = ScriptLocalization.TermDefinition_Common.Select;

			// Each click passes this control itself as the payload, so a receiver knows which
			// entry was selected.
			_craftButton.Click.Subscribe(() => _Click.OnNext(this));
		}

		#endregion

		#region Property

		private void SetInfo(CraftEquipmentInfo value)
		{
			// The cost turns red when LacksCoin reports a shortfall and is black otherwise.
			var isCoinLack = value.LacksCoin();
			_costText.color = isCoinLack ? ColorConstants.Red : ColorConstants.Black;
			_costText.text = value.Cost.ToSeparateString();

			// The button name is made distinct per entry from the crafted equipment's MasterId;
			// for example, MasterId 42 gives CraftButton42.
			_craftButton.Name = "CraftButton" + value.CraftedEquipment.MasterId;
		}

		private void SetName(string value)
		{
			_nameText.text = value;
		}

		private void SetThumbnail(EquipmentContentModel value)
		{
			_thumbnailContent.DataContext = value;
		}

		private void SetRequiredLevel(int value)
		{
			_requiredLevelValueText.text = value.ToString();
		}

		private void SetBaseAbilities(IEnumerable<AbilityContentModel> value)
		{
			// ToArray copies the sequence, so the list view is bound to a fixed array rather than
			// to a lazily evaluated one.
			_abilityListView.DataContext = value.ToArray();
		}

		private void SetEquipmentSufficiency(IItemSufficiency<Belsavio.DataModels.Equipment> value)
		{
			// When there is no equipment requirement, the slot is hidden and its context cleared.
			// Otherwise the slot is shown again and bound to a new wrapper around the sufficiency.
			if (value == null)
			{
				_requirementEquipmentContent.DataContext = null;
				_requirementEquipmentContent.gameObject.SetActive(false);
				return;
			}

			_requirementEquipmentContent.gameObject.SetActive(true);
			_requirementEquipmentContent.DataContext = new ItemSufficiencyEquipmentContentModel(value, true);
		}

		private void SetItemSufficiencies(ItemSufficiencyContentModel<Belsavio.DataModels.Material>[] value)
		{
			// The array is copied before binding, so the list view never holds the model's own
			// array.
			_materialList.DataContext = value.ToArray();
		}

		private void SetIsGalleryQuestCompleted(bool value)
		{
			// The gallery icon is visible only while the gallery quest is completed.
			_galleryIconImage.gameObject.SetActive(value);
		}

		#endregion
	}
}
