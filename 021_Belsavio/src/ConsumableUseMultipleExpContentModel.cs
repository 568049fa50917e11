/*
 * Supplies experience-level parameters from the Valiant: the current one with no argument, and the
 * one for a given experience point total when the after-use level is computed.
 */
using Belsavio.DataModels;
using UnityEngine;

namespace Belsavio
{
    public class ConsumableUseMultipleExpContentModel : ConsumableUseMultipleValiantContentModelBase
    {
        public ConsumableUseMultipleExpContentModel(Consumable consumable, Valiant valiant)
            : base(consumable, valiant)
        {
        }

        protected override ILevelParameter GetCurrentLebelParameter()
        {
            return Valiant.CreateLevelParameter();
        }

        protected override ILevelParameter GetAfterLebelParameter(long point)
        {
            return Valiant.CreateLevelParameter(point);
        }
    }
}
