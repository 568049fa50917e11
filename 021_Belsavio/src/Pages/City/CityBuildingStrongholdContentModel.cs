/*
 * Adds nothing to CityBuildingContentModel. It is the type that CityBuildingStrongholdContent
 * checks for in SetData.
 */
using WelneLio;
using WelneLio.Inventories;
using Belsavio.DataModels;
using Belsavio.Models;
using System.Linq.Expressions;

namespace Belsavio.Pages.City
{
	public class CityBuildingStrongholdContentModel : CityBuildingContentModel
	{
        public CityBuildingStrongholdContentModel(CityPlace place, InventoryItemHolder<JobContentModel> relatedBuildingJob) : base(place, relatedBuildingJob)
        {
        }
    }
}
