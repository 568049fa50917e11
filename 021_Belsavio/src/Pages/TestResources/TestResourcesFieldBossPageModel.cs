/*
 * Field boss test page model whose constructor stores nothing from the group model.
 */
using WelneLio.ComponentModel;
using Belsavio.DataModels;

namespace Belsavio.Pages.TestResources
{
	public class TestResourcesFieldBossPageModel
	{
		public TestResourcesFieldBossPageModel(TestResourcesGroupModel groupModel)
		{

		}
	}
}
