/*
 * Builds the list of craftable equipment entries, filtered by body part and by abilities and then
 * sorted. InitializeAsync has to run first: it loads the gallery items, keeps the equipment master
 * ids found there in a set, and then calls Update. The filter condition, the sort and the scroll
 * position are read from and written to the shared SmithyGroupModel, not stored here. Update
 * replaces ContentModels and raises a change for ContentListText. Setting CurrentSort runs Update
 * at once, but setting Condition does not.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WelneLio;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using UniRx;

namespace Belsavio.Pages.Smithy
{
	public class SmithyCraftEquipmentFilteredSelectionPageModel : DisposeOnDetachingBindableBase, IAsyncInitializable
	{
		/// <summary>
		/// Holds the backing field inside a struct so that SetProperty can take it by ref.
		/// </summary>
		private SmithyCraftEquipmentFilteredSelectionPageModel.NotifyRecord _value;
		private SmithyGroupModel _groupModel;
		private Belsavio.Models.SmithyModel _model;
		/// <summary>
		/// Null until InitializeIterator fills it, so Update needs initialization to have finished
		/// before any recipe passes the filter.
		/// </summary>
		private HashSet<int> _galleryEquipmentItems;
		public SmithyCraftEquipmentFilteredSelectionPageModel(SmithyGroupModel groupModel)
		{
			this._groupModel = groupModel;
			this._model = this._groupModel.Model;
		}

		private static readonly System.ComponentModel.PropertyChangedEventArgs ContentModelsProperty = new System.ComponentModel.PropertyChangedEventArgs("ContentModels");
		public SmithyCraftEquipmentSelectionContentModel[] ContentModels
		{
			get { return this._value.ContentModels; }
			set { this.SetProperty<SmithyCraftEquipmentSelectionContentModel[]>(ref this._value.ContentModels, value, SmithyCraftEquipmentFilteredSelectionPageModel.ContentModelsProperty); }
		}

		public Task InitializeAsync(System.Threading.CancellationToken ct)
		{
			return TaskHelper.StartCoroutine(InitializeIterator(), null);
		}

		private IEnumerator<Task> InitializeIterator()
		{
			var t = _groupModel.GetGalleryItemsAsync();
			yield return t;
			// Each gallery item's master is cast to GalleryMasterEquipment, so any other master
			// type throws InvalidCastException here.
			_galleryEquipmentItems = new HashSet<int>(t.Result.Select(item => ((GalleryMasterEquipment)item.GalleryMaster).EquipmentMaster.Id));
			Update();
		}

		public AbilityFilterCondition Condition
		{
			get { return this._groupModel.SmithyCraftEquipmentFilteredSelectionCondition; }
			set { this._groupModel.SmithyCraftEquipmentFilteredSelectionCondition = value; }
		}

		public ItemSort CurrentSort
		{
			get { return this._groupModel.CraftEquipmentSort; }
			set
			{
				this._groupModel.CraftEquipmentSort = value;
				this.Update();
			}
		}
		
		public float? ViewPosition
		{
			get { return this._groupModel.SmithyCraftEquipmentFilteredSelectionViewPosition; }
			set { this._groupModel.SmithyCraftEquipmentFilteredSelectionViewPosition = value; }
		}

		public void Update()
		{
			// HasFlag keeps a recipe only when all bits of its Part are set in SelectedBodyPart,
			// which lets one condition select several parts at once.
			var recipes = this._groupModel.EquipmentCreationRecipeMasters.Where(m => this.Condition.SelectedBodyPart.HasFlag(m.Part)).ToArray();
			var comparer = this._model.CraftEquipmentComparers[this._model.GetEquipmentSortedType(this.CurrentSort)];
			// Indexes each recipe's abilities by recipe id for the lookup below; a duplicate
			// recipe id would make ToDictionary throw.
			var abilities = recipes.ToDictionary(e => e.Id, e => new IndexedDictionary(e.EquipmentMaster.GetAbilities(1)));

			// A recipe stays when at least one selected ability has a nonzero value on its
			// equipment, so an empty ability selection gives no entries.
			var craftInfos =
				from e in recipes
				where Condition.SelectedAbilities.Any(x => abilities[e.Id].Get(x.Code) != 0)
				select this._model.CreateCraftEquipmentInfo(e.Id, null, _galleryEquipmentItems.Contains(e.EquipmentMasterId));

			// The comparer is picked by the equipment sort type that the current sort maps to, and
			// it orders the entries by recipe.
			this.ContentModels = craftInfos
				.OrderBy(e => e.Recipe, comparer)
				.ToEquipmentSelectionContentModels()
				.ToArray();
			
			// ContentListText is derived from ContentModels and has no setter, so its change is
			// raised by hand.
			OnPropertyChanged("ContentListText");
		}

		public string ContentListText
		{
			get
			{
				// Gives an empty string when there are entries, and the not-found message when
				// ContentModels is null or empty.
				if (EnumerableEx.EmptyIfNull(this.ContentModels).Any())
				{
					return string.Empty;
				}
				return I2.Loc.ScriptLocalization.TermDefinition_Common.EquipmentSearchResultNotFound;
			}
		}

		/// <summary>
		/// Gathers the ability display masters across all creation-recipe equipments of one part,
		/// using their Equipment-target abilities.
		/// </summary>
		public AbilityDisplayMaster[] GetAllAbilities(BodyPart part)
		{
			var equipments = this._groupModel.CraftEquipments
				.Filter(part)
				.GetAbilityDisplayMasters(x => x.GetAbilities(AbilityAggregationTarget.Equipment));

			return equipments;
		}

		private struct NotifyRecord
		{
			public SmithyCraftEquipmentSelectionContentModel[] ContentModels;
		}
	}
}
