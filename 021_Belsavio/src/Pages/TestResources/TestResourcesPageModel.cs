/*
 * Test resources page model that keeps the given group model in a private property and exposes no
 * other members.
 */
using WelneLio.ComponentModel;

namespace Belsavio.Pages.TestResources
{
	public class TestResourcesPageModel
	{
		public TestResourcesPageModel(TestResourcesGroupModel groupModel)
		{
			GroupModel = groupModel;
		}

		// properties

		/// <summary>
		/// グループデータモデルを取得します。
		/// </summary>
		private TestResourcesGroupModel GroupModel { get; set; }
	}
}
