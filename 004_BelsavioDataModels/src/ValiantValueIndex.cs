/*
 * Names nine valiant value kinds at the consecutive indices 0 through 8, with no gaps.
 */
using Belsavio.Models;

namespace Belsavio.DataModels
{
	public	enum	ValiantValueIndex
	{
		EnergyMax            = 0,
		LifeMax              = 1,
		ValiantAttack        = 2,
		ValiantDefense       = 3,
		ValiantMarchSpeed    = 4,
		ValiantPayload       = 5,
		BossAttack           = 6,
		EnergyCost           = 7,
		BossReward           = 8,
	}
}
