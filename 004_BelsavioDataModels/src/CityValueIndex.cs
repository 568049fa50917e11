/*
 * Names eleven city value kinds at the consecutive indices 0 through 10, with no gaps.
 */
using Belsavio.Models;

namespace Belsavio.DataModels
{
	public	enum	CityValueIndex
	{
		ResourceCapacity             = 0,
		ResourceProtection           = 1,
		SoldierCapacity              = 2,
		SoldierCreationCapacity      = 3,
		CityDefense                  = 4,
		SoldierHealingCapacity       = 5,
		ReinforcementCapacity        = 6,
		MarchSoldierCapacity         = 7,
		CraftReward                  = 8,
		Power                        = 9,
		MarchCount                   = 10,
	}
}
