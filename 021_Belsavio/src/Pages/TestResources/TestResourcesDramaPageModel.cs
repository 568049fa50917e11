/*
 * Wraps every DramaMaster of the group model in a TestResourcesDramaContentModel. ToArray builds
 * the list once here, so later changes to the group's dramas are not reflected.
 */
using System.Collections.Generic;
using System.Linq;
using Belsavio.DataModels;

namespace Belsavio.Pages.TestResources
{
	public class TestResourcesDramaPageModel
	{
		public TestResourcesDramaPageModel(TestResourcesGroupModel groupModel)
		{
			GroupModel = groupModel;
			Dramas = groupModel.Dramas.Select(x => new TestResourcesDramaContentModel(x)).ToArray();
		}

		// properties

		/// <summary>
		/// グループデータモデルを取得します。
		/// </summary>
		private TestResourcesGroupModel GroupModel { get; set; }

		/// <summary>
		/// ドラマの情報を取得します。
		/// </summary>
		public IEnumerable<TestResourcesDramaContentModel> Dramas { get; private set; }
	}
}
