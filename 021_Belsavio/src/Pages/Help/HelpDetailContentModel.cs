/*
 * Holds a help section's title and its entry models.
 */
using WelneLio.Collections;
using GeneratedCommon.Data;
using System.Linq;

namespace Belsavio.Pages.Help
{
	public class HelpDetailContentModel : BindableBase
	{
		#region Constructors

		/// <summary>
		/// Builds one entry model per id in item.MasterIds, in the same order, by looking each id
		/// up through groupModel.GetHelp; an empty MasterIds gives an empty array.
		/// </summary>
		public HelpDetailContentModel(HelpGroupModel groupModel, DataModels.HelpGroupMasterItem item)
			: this(item.Title, item.MasterIds.Select(id => new HelpDetailContentItemModel(groupModel.GetHelp(id))).ToArray())
		{
		}

		public HelpDetailContentModel(string title, HelpDetailContentItemModel[] contentModels)
		{
			Title = title;
			ContentModels = contentModels;
		}

		#endregion Constructors

		#region Properties

		public string Title { get; private set; }

		public HelpDetailContentItemModel[] ContentModels { get; private set; }

		#endregion Properties
	}
}
