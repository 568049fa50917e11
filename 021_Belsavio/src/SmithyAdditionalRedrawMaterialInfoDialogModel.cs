/*
 * Plain holder for the Material shown by the material info dialog; it raises no change
 * notifications.
 */
using WelneLio.ComponentModel;
using Belsavio.DataModels;

namespace Belsavio
{
	public class SmithyAdditionalRedrawMaterialInfoDialogModel : DisposeOnDetachingBindableBase
	{
		public Material Material;

		public SmithyAdditionalRedrawMaterialInfoDialogModel(Material material)
		{
			Material = material;
		}
	}
}
