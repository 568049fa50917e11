/*
 * Reaches the game's offense and defense soldier repositories through the owning city's parent
 * GameModel, resolving them again on each read; the job repository is used only inside the class.
 */
using Belsavio.DataModels;

namespace Belsavio.Models;

public class HospitalModel(CityModel model)
{
    private readonly CityModel _parent = model;
    private GameModel GrandParent => _parent.Parent;
    private JobRepository JobRepository => GrandParent.Repository.JobRepository;
    public OffenseSoldierRepository OffenseSoldierRepository => GrandParent.Repository.OffenseSoldierRepository;
    public DefenseSoldierRepository DefenseSoldierRepository => GrandParent.Repository.DefenseSoldierRepository;
}
