/*
 * Gives city views a draw order made from a per-type weight plus their vertical position.
 */
namespace Belsavio.Pages.City
{
    using WelneLio;
    using WelneLio.UI.Controls;
    using UnityEngine;

    public abstract class CityOrderableObject : CommonView, IOrderableObject
    {
        private const int OrderCoefficient = 1000000;

        protected abstract float FixedOrder { get; }

        float IOrderableObject.Order
        {
            get { return this.GetOrder(); }
        }

        protected float GetOrder()
        {
            if (this == null)
            {
                return this.FixedOrder;
            }

            var y = this.transform.localPosition.y;
            // The weight dominates, and within one weight a lower y sorts higher: FixedOrder 2 at
            // y 150 gives 2 * 1000000 + 9850 = 2009850.
            return this.FixedOrder * OrderCoefficient + (10000 - y);
        }
    }
}
