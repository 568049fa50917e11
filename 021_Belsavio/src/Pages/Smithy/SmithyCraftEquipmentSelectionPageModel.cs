/*
 * Backs the craft equipment selection page. The selected tab, the sort and the scroll position are
 * stored on the shared SmithyGroupModel, and this class only forwards to them. InitializeAsync
 * loads the gallery items into a set of equipment master ids and then builds the first list.
 * Changing the tab or the sort rebuilds ContentModels through Update, which reads that set, so
 * initialization must finish first.
 */
using System;
using System.Collections.Generic;
using GeneratedCommon.Data;
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio;
using WelneLio.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using Belsavio.Common;

namespace Belsavio.Pages.Smithy
{
	public class SmithyCraftEquipmentSelectionPageModel
		: DisposeOnDetachingBindableBase, IAsyncInitializable
	{
		public SmithyCraftEquipmentSelectionPageModel(
			SmithyGroupModel groupModel
			)
		{
			_groupModel = groupModel;
			_model = _groupModel.Model;
		}

		SmithyGroupModel _groupModel;
        SmithyModel _model;
        HashSet<int> _galleryEquipmentItems;

		static readonly System.ComponentModel.PropertyChangedEventArgs ContentModelsProperty = new System.ComponentModel.PropertyChangedEventArgs("ContentModels");


		struct NotifyRecord
		{
			public SmithyCraftEquipmentSelectionContentModel[] ContentModels;
        }
		NotifyRecord _value;

		public SmithyCraftEquipmentSelectionContentModel[] ContentModels
		{
			get { return _value.ContentModels; }
			set { SetProperty(ref _value.ContentModels, value, ContentModelsProperty); }
        }


        public Task InitializeAsync(CancellationToken ct)
        {
            // Runs InitializeIterator as a coroutine and returns the Task produced by TaskHelper.
            return TaskHelper.StartCoroutine(InitializeIterator(), null);
        }

        private System.Collections.IEnumerator InitializeIterator()
        {
            var t = _groupModel.GetGalleryItemsAsync();
            // Yielding the task suspends the coroutine until the gallery load finishes, so
            // t.Result is ready on the next line.
            yield return t;
            // The cast assumes that every gallery item's master is a GalleryMasterEquipment.
            _galleryEquipmentItems = new HashSet<int>(t.Result.Select(item => ((GalleryMasterEquipment)item.GalleryMaster).EquipmentMaster.Id));
            Update(_groupModel.SelectedCraftEquipmentSelectionTab);
		}

		public BodyPart SelectedTab
		{
			get { return _groupModel.SelectedCraftEquipmentSelectionTab; }
			set
			{
				// The shared value is written before the rebuild, so Update and later reads see
				// the new tab.
				_groupModel.SelectedCraftEquipmentSelectionTab = value;
				Update(_groupModel.SelectedCraftEquipmentSelectionTab);
			}
		}

		public ItemSort CurrentSort
		{
			get
			{
				return _groupModel.CraftEquipmentSort;
			}
			set
			{
				_groupModel.CraftEquipmentSort = value;
				Update(_groupModel.SelectedCraftEquipmentSelectionTab);
			}
		}

		public float? ViewPosition
		{
			get { return _groupModel.SmithyCraftEquipmentSelectionViewPosition; }
			// Only stores the position and triggers no rebuild.
			set { _groupModel.SmithyCraftEquipmentSelectionViewPosition = value; }
		}

		private void Update(BodyPart part)
		{
			var sorted = _model.GetSortedEquipmentCreationRecipeMasters(part, CurrentSort);

            // An empty recipe list yields null rather than an empty array. Each recipe is marked
            // as gallery-completed when its equipment master id is in the loaded set.
            ContentModels = sorted.Any() ? sorted.Select(x => _model.CreateCraftEquipmentInfo(x.Id, null, _galleryEquipmentItems.Contains(x.EquipmentMasterId))).ToEquipmentSelectionContentModels().ToArray() : null;
		}

		/// <summary>
		/// Collects ability display masters from the group's craft equipments for one body part,
		/// using each equipment's abilities aggregated for the Equipment target.
		/// </summary>
		public AbilityDisplayMaster[] GetAllAbilities(Belsavio.DataModels.BodyPart part)
		{
			return AbilityFilter.GetAbilityDisplayMasters(
				_groupModel.CraftEquipments.Filter(part),
				x => x.GetAbilities(AbilityAggregationTarget.Equipment)
				);
		}
	}
}
