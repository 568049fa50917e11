/*
 * Field march test page model that only stores the given group model in a private property.
 */
using Belsavio.DataModels;

namespace Belsavio.Pages.TestResources
{
	public class TestResourcesFieldMarchPageModel
	{
		public TestResourcesFieldMarchPageModel(TestResourcesGroupModel groupModel)
		{
			GroupModel = groupModel;
		}

		// properties

		private TestResourcesGroupModel GroupModel { get; set; }
	}
}
