/*
 * Index values for valiant gain kinds; numbering skips 0, 3 and 9, so the values are fixed
 * positions.
 */
using Belsavio.Models;

namespace Belsavio.DataModels
{
	public	enum	ValiantGainIndex
	{
		Critical                  = 1,
		ComboBonus                = 2,
		Attack                    = 4,
		Defense                   = 5,
		MarchSpeed                = 6,
		Payload                   = 7,
		CollectionSpeed           = 8,
		BattlePayload             = 10,
		ChargeCoinCollectionSpeed = 11,
	}
}
