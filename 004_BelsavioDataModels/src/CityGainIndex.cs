/*
 * Index values for city gain kinds; the numbering skips 2 to 6, 10 and 12, so the values are fixed
 * positions, not a dense sequence.
 */
using Belsavio.Models;

namespace Belsavio.DataModels
{
	public	enum	CityGainIndex
	{
		BuildingSpeed                  = 0,
		ResearchSpeed                  = 1,
		SoldierCreationSpeed           = 7,
		SoldierCreationCost            = 8,
		SoldierCost                    = 9,
		SoldierHealingSpeed            = 11,
		CraftSpeed                     = 13,
		Shortening                     = 14,
		CraftCost                      = 15,
	}
}
