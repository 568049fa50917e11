/*
 * Carries the result of GetPayableQuantity: the largest quantity the resources can pay for and the
 * total costs for that quantity, both set only through the constructor.
 */
using System.Collections.Generic;

namespace Belsavio.DataModels
{
    public struct QuantityAndCosts
    {
        /// <summary>
        /// 最大支払い可能数
        /// </summary>
        public long Quantity { get; private set; }

        /// <summary>
        /// 最大支払い可能数の場合に支払うリソースコスト
        /// </summary>
        public IEnumerable<ParameterIndexedValue> Costs { get; private set; }

        public QuantityAndCosts(long quantity, IEnumerable<ParameterIndexedValue> costs)
        {
            Quantity = quantity;
            Costs = costs;
        }
    }
}
