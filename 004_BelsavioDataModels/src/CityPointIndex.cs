/*
 * Names four city point kinds at consecutive indices 0 through 3.
 */
using Belsavio.Models;

namespace Belsavio.DataModels
{
	public	enum	CityPointIndex
	{
		ChargeCoin             = 0,
		Loyalty                = 1,
		BuildingLevel21        = 2,
		DarkCrystal            = 3,
	}
}
