/*
 * Prepares the help top page data: one group content model per group master, built in the
 * constructor, and a keyword search packaged as a group master.
 */
using GeneratedCommon.Data;
using System.Linq;

namespace Belsavio.Pages.Help
{
	public class HelpPageModel
	{
		public HelpPageModel(HelpGroupModel groupModel)
		{
			GroupModel = groupModel;
			ContentModels = groupModel.GroupMasters.Select(m => new HelpGroupContentModel(m)).ToArray();
		}

		#region Properties
		HelpGroupModel GroupModel { get; set; }

		public HelpGroupContentModel[] ContentModels { get; private set; }

		/// <summary>
		/// キーワードの検索結果を表すヘルプグループマスタを作成します。
		/// </summary>
		/// <param name="keyword">検索キーワード</param>
		/// <returns>検索結果</returns>
		public DataModels.HelpGroupMaster CreateCustomHelpGroupMaster(string keyword)
		{
			// With no matches this returns null. Otherwise the result is one master holding one
			// item, both titled with the localized search result text, that lists the matched help
			// ids in the order they were returned.
			var helps = GroupModel.GetHelps(keyword);
			if (!helps.Any())
				return null;
			var title = I2.Loc.ScriptLocalization.TermDefinition_HelpPage.SearchResult;
			return new DataModels.HelpGroupMaster(-1, title, new[] { new DataModels.HelpGroupMasterItem(title, helps.Select(x => x.Id).ToArray()) });
		}
		#endregion Properties
	}
}
