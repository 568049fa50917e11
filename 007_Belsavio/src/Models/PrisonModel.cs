using System.Collections.Generic;
using System.Linq;
using Belsavio.DataModels;
using WelneLio.Inventories;

namespace Belsavio.Models;

/// <summary>
/// Every property resolves through the city's parent game on each read, so nothing here is cached.
/// </summary>
public class PrisonModel(CityModel cityModel)
{
    private readonly CityModel _parent = cityModel;
    private GameModel GrandParent => _parent.Parent;
    private JobRepository JobRepository => GrandParent.Repository.JobRepository;
    /// <summary>
    /// Takes the first building whose master is a prison; null when the city has none.
    /// </summary>
    private BuildingOutline PrisonBuildingOutline => _parent.GetBuildings().FirstOrDefault(x => x.BuildingMaster.Discriminator == BuildingMasterType.Prison);
    /// <summary>
    /// EmptyIfNull covers the displays call and also the case of no prison building,
    /// so an empty sequence is returned instead of null.
    /// </summary>
    public IEnumerable<AbilityDisplay> CapturingAbilityDisplays() => (PrisonBuildingOutline?.GetCapturingAbilityDisplays()).EmptyIfNull();
    public int MaxPrisonerLevel => JobRepository.MaxPrisonerLevel;
    public INotifyItemChangedInventory<JobCapturing> CapturingJobs => JobRepository.CapturingJobs;
}
