/*
 * Extends CityBuildingContentModel with an IsFront flag, which is fixed at construction and has no
 * setter outside the class.
 */
using WelneLio;
using WelneLio.Inventories;
using Belsavio.DataModels;
using Belsavio.Models;
using System.Linq.Expressions;

namespace Belsavio.Pages.City
{
	public class CityBuildingWallContentModel : CityBuildingContentModel
	{
        public CityBuildingWallContentModel(CityPlace place, InventoryItemHolder<JobContentModel> relatedBuildingJob, bool isFront) : base(place, relatedBuildingJob)
        {
            IsFront = isFront;
        }

        public bool IsFront { get; private set; }
    }
}
