/*
 * Limits how many chests from one stack can be opened at once. A null box gives 0; otherwise the
 * result is the smaller of 20 and Quantity, so a stack of 35 gives 20 and a stack of 7 gives 7.
 */
using System;
using Belsavio.DataModels;

namespace Belsavio.Pages.TreasureBox
{
    public static class TreasureBoxExtensions
    {
        public static long GetOpenableQuantity(
            this DataModels.TreasureBox box)
        {
            if (box == null)
            {
                return 0;
            }

            var breakthroughQuantity = 20;
            return Math.Min(breakthroughQuantity, box.Quantity);
        }
    }
}
