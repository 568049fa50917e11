/*
 * Takes a snapshot of a city's buildings for the building list screen. GetBuildings(true) feeds
 * the inside list and GetBuildings(false) the outside list. Each building is wrapped in a
 * CitySummaryBuildingContentModel and passed through ToIndexedArray. Both properties are set only
 * in the constructor, so later city changes need a new instance.
 */
using System.Collections.Generic;
using System.Linq;
using WelneLio;
using Belsavio.Models;

namespace Belsavio.Pages.CitySummary
{
    public class CitySummaryBuildingViewModel
    {
        public CitySummaryBuildingViewModel
        (
            CityModel model
        )
        {
            this.InsideBuildingContentModels =
                model.GetBuildings(true).Select(x => new CitySummaryBuildingContentModel(x)).ToIndexedArray();
            this.OutsideBuildingContentModels =
                model.GetBuildings(false).Select(x => new CitySummaryBuildingContentModel(x)).ToIndexedArray();
        }

        public System.Collections.Generic.IEnumerable<CitySummaryBuildingContentModel> InsideBuildingContentModels
        {
            get; private set;
        }

        public System.Collections.Generic.IEnumerable<CitySummaryBuildingContentModel> OutsideBuildingContentModels
        {
            get; private set;
        }
    }
}
