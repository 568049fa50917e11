/*
 * Reports the reinforcement soldier capacity, read from the city's current ability on each access.
 */
using Belsavio.DataModels;

namespace Belsavio.Models;

public class MilitaryOfficeModel(CityModel cityModel)
{
    private CityModel _cityModel = cityModel;
    public int ReinforcementSoldierCapacity => _cityModel.Ability.ReinforcementSoldierCapacity;
}
