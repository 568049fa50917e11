/*
 * Supplies VIP rank level parameters to the level-point base through a function given at
 * construction, called with null for the current rank and with the point value the base passes in
 * for the rank after use.
 */
using System;
using UnityEngine;
using WelneLio;
using System.Reactive.Linq;
using UniRx;
using WelneLio.ComponentModel;
using WelneLio.Inventories;

namespace Belsavio
{
    public class ConsumableUseMultipleVipPointContentModel : ConsumableUseMultipleLevelPointContentModelBase
    {
        #region Model
        private Func<long?, Belsavio.DataModels.ILevelParameter> _getVipRankParameter;
        #endregion

        public ConsumableUseMultipleVipPointContentModel(Belsavio.DataModels.Consumable consumable, Func<long?, Belsavio.DataModels.ILevelParameter> getVipRankParameter)
            : base(consumable)
        {
            _getVipRankParameter = getVipRankParameter;
        }

        protected override Belsavio.DataModels.ILevelParameter GetCurrentLebelParameter()
        {
            // Passing null asks the function for the current rank, with no point value applied.
            return _getVipRankParameter(null);
        }

        protected override Belsavio.DataModels.ILevelParameter GetAfterLebelParameter(long point)
        {
            // The point argument from the base is passed on unchanged.
            return _getVipRankParameter(point);
        }

    }
}
