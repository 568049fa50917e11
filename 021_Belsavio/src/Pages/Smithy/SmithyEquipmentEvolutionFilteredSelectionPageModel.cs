/*
 * Builds the filtered list of equipment evolution recipes: it keeps recipes whose body part is
 * among the filter's selected parts and whose level-1 abilities include any selected ability, then
 * sorts them. InitializeAsync loads the gallery items once into a set of equipment master ids and
 * then calls Invalidate. After that, changing CurrentSort rebuilds the list, while Condition and
 * ViewPosition only read and write fields on the shared group model. Invalidate reads the gallery
 * set, so InitializeAsync has to complete before it is called.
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
	public class SmithyEquipmentEvolutionFilteredSelectionPageModel : DisposeOnDetachingBindableBase
		, IAsyncInitializable
	{
		// Note: use `Invalidate()` to update the results

		private NotifyRecord _value;

		private SmithyGroupModel _groupModel;
		private Belsavio.Models.SmithyModel _smithyModel;
		/// <summary>
		/// Equipment master ids found among the gallery items. The field is null until
		/// InitializeIterator fills it, and it marks each listed recipe as in or out of the
		/// gallery.
		/// </summary>
		private HashSet<int> _galleryEquipmentItems;

		public SmithyEquipmentEvolutionFilteredSelectionPageModel(SmithyGroupModel groupModel)
		{
			this._groupModel = groupModel;
			this._smithyModel = this._groupModel.Model;
		}

		/// <summary>
		/// Backing storage for the notifying property, which SetProperty updates by reference.
		/// </summary>
		private struct NotifyRecord
		{
			public SmithyCraftEquipmentSelectionContentModel[] ContentModels;
		}

		/// <summary>
		/// Cached event args, reused on every set instead of allocated each time.
		/// </summary>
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

			// The cast assumes every gallery item's master is a GalleryMasterEquipment; any other
			// master type throws InvalidCastException here.
			this._galleryEquipmentItems = new HashSet<int>(task.Result
				.Select(item => ((GalleryMasterEquipment)item.GalleryMaster).EquipmentMaster.Id));
			this.Invalidate();
		}

		/// <summary>
		/// Gets or sets the filtering condition.
		/// </summary>
		public AbilityFilterCondition Condition
		{
			get { return _groupModel.SmithyEquipmentEvolutionFilteredSelectionCondition; }
			// Setting the condition does not rebuild the list; the caller must call Invalidate
			// afterwards.
			set { _groupModel.SmithyEquipmentEvolutionFilteredSelectionCondition = value; }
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
				// Sort changes rebuild the list at once, unlike Condition.
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the position of the list view.
		/// </summary>
		public float? ViewPosition
		{
			get { return _groupModel.SmithyEquipmentEvolutionFilteredSelectionViewPosition; }
			set { _groupModel.SmithyEquipmentEvolutionFilteredSelectionViewPosition = value; }
		}

		public void Invalidate()
		{
			// HasFlag keeps a recipe when the selected flags include its part; for example,
			// selecting Head and Body together keeps a Head recipe.
			var recipes = this._groupModel.EquipmentEvolutionRecipeMasters
				.Where(m => this.Condition.SelectedBodyPart.HasFlag(m.Part))
				.ToArray();
			// The sort option is mapped to a sorted type, which picks the comparer used in the
			// ordering step below.
			var comparer = this._smithyModel.CraftEquipmentComparers[this._smithyModel.GetEquipmentSortedType(this.CurrentSort)];
		
			// Per-recipe ability tables from the equipment master at level 1; ToDictionary throws
			// if two recipes share an Id.
			var abilities = recipes
				.ToDictionary(e => e.Id, e => new IndexedDictionary(e.EquipmentMaster.GetAbilities(1)));

			// A recipe stays only if some selected ability has a nonzero value in its table, so an
			// empty SelectedAbilities list gives an empty result. The survivors become dummy
			// evolve infos flagged by gallery membership and are ordered by recipe.
			ContentModels = recipes
				.Where(e => this.Condition.SelectedAbilities
					.Any((x) => abilities[e.Id].Get(x.Code) != 0))
				.Select(x => this._smithyModel.CreateDummyEvolveEquipmentInfo(x.Id, this._galleryEquipmentItems.Contains(x.EquipmentMasterId)))
				.OrderBy(e => e.Recipe, comparer)
				.ToEquipmentSelectionContentModels()
				.ToArray();
		}

		/// <summary>
		/// Collects ability display masters from the evolvable equipment of one part, counting both
		/// equipment and instance abilities.
		/// </summary>
		public AbilityDisplayMaster[] GetAllAbilities(BodyPart part)
		{
			return this._groupModel.EvolvableEquipments
				.Filter(part)
				.GetAbilityDisplayMasters(x => x.GetAbilities(AbilityAggregationTarget.Equipment | AbilityAggregationTarget.InstanceAbility));
		}
	}
}
