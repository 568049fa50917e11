/*
 * Plain holder that carries one DramaMaster for the drama list views.
 */
using Belsavio.DataModels;

namespace Belsavio.Pages.TestResources
{
	public class TestResourcesDramaContentModel
	{
		public TestResourcesDramaContentModel(DramaMaster master)
		{
			Master = master;
		}

		public DramaMaster Master { get; private set; }
	}
}
