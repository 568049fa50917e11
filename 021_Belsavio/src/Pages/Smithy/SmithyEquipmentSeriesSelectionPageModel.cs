/*
 * Turns the group model's equipment series masters into content models once, at construction, and
 * exposes them with their image ids.
 */
using System.Collections.Generic;
using System.Linq;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.Smithy
{
	/// <summary>
	/// The equipment series that are not hidden, in their master order.
	/// </summary>
	public class SmithyEquipmentSeriesSelectionPageModel : DisposeOnDetachingBindableBase
	{
		public SmithyEquipmentSeriesSelectionPageModel(SmithyGroupModel groupModel)
		{
			SeriesMasters = groupModel.Model.GetEquipmentSeriesMasters()
				.Select(x => new SmithyEquipmentSeriesContentModel(x)).ToArray();
		}

		public SmithyEquipmentSeriesContentModel[] SeriesMasters { get; private set; }

		public IEnumerable<int> SeriesMasterImageIds
		{
			// A lazy query over the array, so it runs again each time it is enumerated.
			get { return SeriesMasters.Select(x => x.ImageId); }
		}
	}
}
