/*
 * Helpers on Valiant that work out how many point-granting consumables can be used. Two of them
 * forward an added amount to a level parameter object, and GetActualUsableCount caps
 * GetUsableCount by the number of items held.
 */
using WelneLio.Inventories;
using System;
using System.Linq;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 　兵種配下の系をまとめた拡張クラス。
    /// </summary>
    public static class ValiantExtensions
    {
        /// <summary>
        /// 加算分を含めた現在使用可能な友情ポイントのうち、使用できる個数を取得する。
        /// </summary>
        /// <param name="valiant"></param>
        /// <param name="addedValue"></param>
        /// <returns></returns>
        public static long GetFriendshipPointUsableQuantity(this Valiant valiant, long addedValue)
        {
            // Delegates to the friendship-point level parameter; the calculation itself lives in
            // GetPointAcquisitionItemUsableQuantity.
            return valiant.CreateFriendshipPointLevelParameter().GetPointAcquisitionItemUsableQuantity(addedValue);
        }

        /// <summary>
        /// 加算分を含めた現在使用可能な経験値のうち、使用できる個数を取得する。
        /// </summary>
        /// <param name="valiant"></param>
        /// <param name="addedValue"></param>
        /// <returns></returns>
        public static long GetExpUsableQuantity(this Valiant valiant, long addedValue)
        {
            return valiant.CreateLevelParameter().GetPointAcquisitionItemUsableQuantity(addedValue);
        }

        public static long GetUsableCount(this Valiant valiant, Consumable consumable)
        {
            // This cast throws InvalidCastException when the consumable's value master is not the
            // acquisition kind.
            var value = (ConsumableValueMasterAcquisition)consumable.ConsumableMaster.ValueMaster;
            // Calls the explicit ICurrentRepository implementation, keyed by the parameter code's
            // increment index and the quantity one item grants.
            return ((ICurrentRepository)valiant).GetUsableCount(consumable.ConsumableMaster.Code.ParameterCode.ConstantIncrementIndex, value.Quantity);
        }

        public static long GetActualUsableCount(this Valiant valiant, Consumable consumable)
        {
            // Example: holding 5 items with 3 usable gives 3, and holding 2 with 3 usable gives 2.
            return Math.Min(consumable.Quantity, valiant.GetUsableCount(consumable));
        }
    }
}
