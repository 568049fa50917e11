/*
 * Builds the detail page data for the group master currently selected in the group model. It
 * creates one section model per master item once, in the constructor, while Title is read live
 * from the selection.
 */
using WelneLio.Collections;
using System.Linq;

namespace Belsavio.Pages.Help
{
	public class HelpDetailPageModel
	{
		#region Fields
		private readonly HelpGroupModel _groupModel;
		#endregion Fields

		public HelpDetailPageModel(HelpGroupModel groupModel)
		{
			_groupModel = groupModel;
			ContentModels = groupModel.SelectedGroupMaster.Items.Select(item => new HelpDetailContentModel(groupModel, item)).ToArray();
		}

		public string Title { get { return _groupModel.SelectedGroupMaster.Title; } }

		public HelpDetailContentModel[] ContentModels { get; private set; }
	}
}
