/*
 * Shows one building entry of the city's building-creation list: its name, description, thumbnail
 * and, while the building is locked, the requirement text over a locked overlay. After the base
 * start-up, OnStart wires two subscriptions. A data-context change renames the GameObject and
 * pushes every displayed value at once. A source property change refreshes only the value whose
 * name it reports. If a model is already attached when OnStart runs, the same full push happens at
 * once, so the view is filled without waiting for an event. In this class a click on the entry
 * only plays the OkSmall sound.
 */
using System;
using System.ComponentModel;
using UnityEngine;
using TaskNavigation;
using TaskNavigation.Navigatables;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.Inventories;
using Belsavio;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using Belsavio.DataModels;
using Belsavio.Models;
using UniRx;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Belsavio.Pages.City
{
	[DataContextType(typeof(CityBuildingCreationContentModel))]
	public class CityBuildingCreationContent : CommonTangible,
		IComposite, IDataContextType, IAssetConsumer, IAudioConsumer
	{
		#region UI

		[SerializeField]
		Text _nameText;

		[SerializeField]
		Text _descriptionText;

		[SerializeField]
		Image _thumbnailImage;

		[SerializeField]
		GameObject _lockedObject;

		[SerializeField]
		Text _requirementText;

		#endregion

		Type IDataContextType.DataContextType
		{
			get { return typeof(CityBuildingCreationContentModel); }
		}

		public CityBuildingCreationContentModel ViewModel
		{
			get { return (CityBuildingCreationContentModel)DataContext; }
		}

		#region Control

		void OnStart()
		{
			// A context change can leave no model attached; the early return keeps the previous
			// texts and thumbnail in that case.
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null)
				{
					return;
				}

				SetBindingThis(ViewModel);
				SetBuildingName(ViewModel == null ? default(string) : ViewModel.BuildingName);
				SetDescription(ViewModel == null ? default(string) : ViewModel.Description);
				SetAssetName(ViewModel == null ? default(string) : ViewModel.AssetName);
				SetRequirement(ViewModel == null ? default(string) : ViewModel.Requirement);

				return;
			});

			SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
					// Outline changes are ignored here: the GameObject name built by
					// SetBindingThis is set only on a context change and on the first push.
					case "Outline":
						break;
					case "BuildingName":
						SetBuildingName(ViewModel == null ? default(string) : ViewModel.BuildingName);
						break;
					case "Description":
						SetDescription(ViewModel == null ? default(string) : ViewModel.Description);
						break;
					case "AssetName":
						SetAssetName(ViewModel == null ? default(string) : ViewModel.AssetName);
						break;
					case "Requirement":
						SetRequirement(ViewModel == null ? default(string) : ViewModel.Requirement);
						break;
				}

				return;
			});

			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
				SetBuildingName(ViewModel == null ? default(string) : ViewModel.BuildingName);
				SetDescription(ViewModel == null ? default(string) : ViewModel.Description);
				SetAssetName(ViewModel == null ? default(string) : ViewModel.AssetName);
				SetRequirement(ViewModel == null ? default(string) : ViewModel.Requirement);
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();

			OnStart();

			// The sound task is not awaited, so the click handler returns at once.
			Click
				.Subscribe(() =>
				{
					this.Play(SoundEffectNames.OkSmall)
					.FireAndForget();
				});
		}

		void SetBuildingName(string value)
		{
			_nameText.text = value;
		}

		void SetDescription(string value)
		{
			_descriptionText.text = value;
		}

		void SetAssetName(string value)
		{
			// The thumbnail is loaded asynchronously through the asset manager reached from this
			// object, so the image may appear after the texts.
			_thumbnailImage.SetBuildingThumbnailAsync(this.GetAssetManager(), value);
		}

		void SetRequirement(string value)
		{
			// Null and empty both mean no requirement, which hides the locked overlay and clears
			// the text; any other string, such as two lines joined by a newline, shows the overlay
			// with that text.
			var hasRequirement = !string.IsNullOrEmpty(value);
			_lockedObject.SetActive(hasRequirement);
			_requirementText.text = hasRequirement ? value : string.Empty;
		}

		void SetBindingThis(CityBuildingCreationContentModel value)
		{
			// The name embeds the building master's discriminator, giving names of the form
			// CityBuildingCreationContent<discriminator>Button.
			Name = "CityBuildingCreationContent" + value.Outline.BuildingMaster.Discriminator.ToString() + "Button";
		}

		#endregion
	}
}
