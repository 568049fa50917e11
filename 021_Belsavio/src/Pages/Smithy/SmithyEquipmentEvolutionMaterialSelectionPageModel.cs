/*
 * Lists the owned equipment that can serve as the base for the selected evolution recipe, meaning
 * items whose master id and grade match what the recipe requires. The list is built once, on first
 * attach, and nothing here rebuilds it.
 */
using GeneratedCommon.Data;
using Belsavio.DataModels;
using Belsavio.Pages.Equipment;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using System.ComponentModel;
using System.Linq;



namespace Belsavio.Pages.Smithy
{
	public class SmithyEquipmentEvolutionMaterialSelectionPageModel : DisposeOnDetachingBindableBase
	{
		private NotifyRecord _value;

		private SmithyGroupModel _groupModel;
		private EquipmentRepository _repository;

		public SmithyEquipmentEvolutionMaterialSelectionPageModel(SmithyGroupModel groupModel)
		{
			this._groupModel = groupModel;
			this._repository = groupModel.InventoryModel.Equipments;
		}

		private struct NotifyRecord
		{
			public EquipmentContentModel[] ContentModels;
		}

		private static readonly PropertyChangedEventArgs ContentModelsProperty = new PropertyChangedEventArgs("ContentModels");
		public EquipmentContentModel[] ContentModels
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

		protected override void OnFirstAttaching()
		{
			base.OnFirstAttaching();

			var recipe = this._groupModel.SelectedEquipmentRecipeMaster;
			// RequiredEquipmentMasterId.Value throws if the recipe names no required equipment, so
			// this page only suits recipes that do.
			var equipments = this._repository.Equipments.GetItems(0)
				.Where(e => e.MasterId == recipe.RequiredEquipmentMasterId.Value && e.Grade == recipe.RequiredEquipmentGrade);
			// The filtered items are turned into content models and kept as a fixed array.
			this.ContentModels = equipments.ToEquipmentContentModels(false).ToArray();
		}
	}
}
