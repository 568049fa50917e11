/*
 * Supplies friendship-point level parameters from the Valiant: the current one, and the one
 * matching a given point total, which is used to show the friendship level after the consumables
 * are used.
 */
using Belsavio.DataModels;
using UnityEngine;

namespace Belsavio
{
    public class ConsumableUseMultipleFriendshipPointContentModel : ConsumableUseMultipleValiantContentModelBase
    {
        public ConsumableUseMultipleFriendshipPointContentModel(Consumable consumable, Valiant valiant)
            : base(consumable, valiant)
        {
        }

        protected override ILevelParameter GetCurrentLebelParameter()
        {
            return Valiant.CreateFriendshipPointLevelParameter();
        }

        protected override ILevelParameter GetAfterLebelParameter(long point)
        {
            return Valiant.CreateFriendshipPointLevelParameterByPoint(point);
        }
    }
}
