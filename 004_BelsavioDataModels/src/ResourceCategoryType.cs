/*
 * Three plain resource categories; All is zero, not a combination of others.
 */
using Belsavio.Models;

namespace Belsavio.DataModels
{
	public	enum	ResourceCategoryType
	{
		All           = 0x00,
		WithoutCoin   = 0x01,
		Coin          = 0x02,
	}
}
