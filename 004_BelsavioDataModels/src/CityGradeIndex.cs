/*
 * Named city grade indices; only 0 and 3 have names.
 */
using Belsavio.Models;

namespace Belsavio.DataModels
{
	public	enum	CityGradeIndex
	{
		Scout      = 0,
		Watchtower = 3,
	}
}
