/*
 * Extensions on valiants. One builds the ability-learning repository for an observed valiant. The
 * others work out how much experience, friendship or consumable item a valiant can still use.
 */
using System;
using System.Linq;

using WelneLio;
using WelneLio.Inventories;
using WelneLio.Inventories.Extensions;
using System.Reactive.Linq;

namespace Belsavio.DataModels
{
    public static class ValiantExtensions
    {
        public static AbilityLearningRepository GetAbilityLearning(this INotifyItemChangedItem<Valiant> valiant)
        {
            // Each call builds a new repository with its own subscription, which the caller owns
            // and must dispose.
            var learner = new ValiantAbilityRepository(valiant, valiant.Item.Masters);
            return new AbilityLearningRepository(learner);
        }

        /// <summary>friendshipの使用量取得</summary>
        public static long GetFriendshipPointUsableQuantity(this Valiant valiant, long addedValue)
        {
            return valiant.CreateFriendshipPointLevelParameter().GetPointAcquisitionItemUsableQuantity(addedValue);
        }

        /// <summary>Expの使用量取得</summary>
        public static long GetExpUsableQuantity(this Valiant valiant, long addedValue)
        {
            return valiant.CreateLevelParameter().GetPointAcquisitionItemUsableQuantity(addedValue);
        }

        /// <summary>指定消費アイテムの利用可能数量の上限。</summary>
        public static long GetUsableCount(this Valiant valiant, Consumable consumable)
        {
            // Precondition: the consumable's value master must be an acquisition master, or this
            // cast throws.
            var acquisition = (ConsumableValueMasterAcquisition)consumable.ConsumableMaster.ValueMaster;
            // The limit comes from the overload that takes the parameter's constant increment
            // index and the quantity each item gives.
            return valiant.GetUsableCount(consumable.ConsumableMaster.Code.ParameterCode.ConstantIncrementIndex, acquisition.Quantity);
        }

        /// <summary>利用可能数量と <paramref name="consumable"/> の数の小さいほうを取得</summary>
        public static long GetActualUsableCount(this Valiant valiant, Consumable consumable)
        {
            // Caps the result at what is held, so 10 in stock with 4 usable gives 4, and 3 in
            // stock with 4 usable gives 3.
            return Math.Min(consumable.Quantity, valiant.GetUsableCount(consumable));
        }
    }
}
