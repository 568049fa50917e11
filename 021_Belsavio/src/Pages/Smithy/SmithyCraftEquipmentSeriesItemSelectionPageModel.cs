/*
 * Lists the creation recipes of the equipment series picked on the group model, each wrapped as a
 * selection content model. The sort order is stored on the group model, not here, so setting
 * CurrentSort writes it back and rebuilds the list, and a later page on the same group starts in
 * that order. Update runs once in the constructor and again on each sort change.
 */
using System.ComponentModel;
using System.Linq;
using Belsavio.DataModels;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.Smithy
{
	/// <summary>
	/// The creation recipes of the chosen series, in the sort kept on the smithy model.
	/// </summary>
	public class SmithyCraftEquipmentSeriesItemSelectionPageModel : DisposeOnDetachingBindableBase
	{
		private readonly SmithyGroupModel _groupModel;

		private SmithyCraftEquipmentSelectionContentModel[] _contentModels;

		private static readonly PropertyChangedEventArgs ContentModelsProperty = new PropertyChangedEventArgs("ContentModels");

		public SmithyCraftEquipmentSeriesItemSelectionPageModel(SmithyGroupModel groupModel)
		{
			_groupModel = groupModel;
			SeriesName = _groupModel.SelectedEquipmentSeriesMaster.Name;
			Update();
		}

		public string SeriesName { get; private set; }

		public SmithyCraftEquipmentSelectionContentModel[] ContentModels
		{
			get { return _contentModels; }
			set { SetProperty(ref _contentModels, value, ContentModelsProperty); }
		}

		public ItemSort CurrentSort
		{
			get { return _groupModel.CraftEquipmentSeriesItemSort; }
			set
			{
				_groupModel.CraftEquipmentSeriesItemSort = value;
				Update();
			}
		}

		private void Update()
		{
			var model = _groupModel.Model;
			ContentModels = model.GetSortedEquipmentCreationRecipeMastersBySeries(_groupModel.SelectedEquipmentSeriesMaster.Id, CurrentSort)
				.Select(x => model.CreateCraftEquipmentInfo(x, null))
				.ToEquipmentSelectionContentModels().ToArray();
		}
	}
}
