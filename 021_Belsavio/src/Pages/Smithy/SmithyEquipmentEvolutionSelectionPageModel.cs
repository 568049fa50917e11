/*
 * Lists every evolution recipe for one body part in the current sort order, with no ability
 * filtering. InitializeAsync loads gallery ids first and then builds the list from the part stored
 * in the group model. Changing SelectedPart or CurrentSort rebuilds it. ViewPosition reads and
 * writes the same group-model field as the filtered selection page, so both pages share one stored
 * position.
 */
using GeneratedCommon.Data;
using Belsavio.DataModels;
using Belsavio.Pages.Equipment;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace Belsavio.Pages.Smithy
{
	public class SmithyEquipmentEvolutionSelectionPageModel : DisposeOnDetachingBindableBase
		, IAsyncInitializable
	{
		private NotifyRecord _value;

		private SmithyGroupModel _groupModel;
		private Belsavio.Models.SmithyModel _smithyModel;
		/// <summary>
		/// Equipment master ids from the gallery, used to mark each recipe; the field is null until
		/// initialization completes.
		/// </summary>
		private HashSet<int> _galleryEquipmentItems;

		public SmithyEquipmentEvolutionSelectionPageModel(SmithyGroupModel groupModel)
		{
			this._groupModel = groupModel;
			this._smithyModel = this._groupModel.Model;
		}

		private struct NotifyRecord
		{
			public SmithyCraftEquipmentSelectionContentModel[] ContentModels;
		}

		private static readonly PropertyChangedEventArgs ContentModelsProperty = new PropertyChangedEventArgs("ContentModels");
		public SmithyCraftEquipmentSelectionContentModel[] ContentModels
		{
			get
			{
				return _value.ContentModels;
			}
			set
			{
				base.SetProperty(ref _value.ContentModels, value, ContentModelsProperty);
			}
		}

		public Task InitializeAsync(System.Threading.CancellationToken ct)
		{
			return TaskHelper.StartCoroutine(this.InitializeIterator(), null);
		}

		private IEnumerator InitializeIterator()
		{
			var task = _groupModel.GetGalleryItemsAsync();
			yield return task;

			// The cast requires every gallery item's master to be a GalleryMasterEquipment.
			this._galleryEquipmentItems = new HashSet<int>(task.Result
				.Select(item => ((GalleryMasterEquipment)item.GalleryMaster).EquipmentMaster.Id));
			this.Invalidate(this._groupModel.SelectedEquipmentEvolutionSelectionPart);
		}

		/// <summary>
		/// Gets or sets the selected part.
		/// </summary>
		public BodyPart SelectedPart
		{
			get { return _groupModel.SelectedEquipmentEvolutionSelectionPart; }
			set
			{
				_groupModel.SelectedEquipmentEvolutionSelectionPart = value;
				// Rebuilds from the value just stored on the group model, so the list and the
				// stored part stay in step.
				Invalidate(_groupModel.SelectedEquipmentEvolutionSelectionPart);
			}
		}

		/// <summary>
		/// Gets or sets the sorting method.
		/// </summary>
		public ItemSort CurrentSort
		{
			get { return _groupModel.EvolutionEquipmentItemSort; }
			set
			{
				_groupModel.EvolutionEquipmentItemSort = value;
				// Sort changes rebuild the list for the stored part.
				Invalidate(_groupModel.SelectedEquipmentEvolutionSelectionPart);
			}
		}

		/// <summary>
		/// Gets or sets the position of the list view.
		/// </summary>
		public float? ViewPosition
		{
			// Same field as the filtered selection page.
			get { return _groupModel.SmithyEquipmentEvolutionFilteredSelectionViewPosition; }
			set { _groupModel.SmithyEquipmentEvolutionFilteredSelectionViewPosition = value; }
		}

		private void Invalidate(BodyPart part)
		{
			// The smithy model filters by part and sorts, and this method keeps that order
			// unchanged.
			var recipes = this._smithyModel.GetSortedEquipmentEvolutionRecipeMasters(part, this.CurrentSort);
			// Each recipe becomes a craft info keyed by its required equipment master id and
			// flagged by gallery membership, unlike the dummy evolve info the filtered page
			// builds.
			ContentModels = recipes
				.Select(x => this._smithyModel.CreateCraftEquipmentInfo(x.Id, x.RequiredEquipmentMasterId, this._galleryEquipmentItems.Contains(x.EquipmentMasterId)))
				.ToEquipmentSelectionContentModels()
				.ToArray();
		}

		public AbilityDisplayMaster[] GetAllAbilities(BodyPart part)
		{
			// Same ability aggregation as the filtered page: equipment plus instance abilities of
			// the part's evolvable equipment.
			return this._groupModel.EvolvableEquipments
				.Filter(part)
				.GetAbilityDisplayMasters(x => x.GetAbilities(AbilityAggregationTarget.Equipment | AbilityAggregationTarget.InstanceAbility));
		}
	}
}
