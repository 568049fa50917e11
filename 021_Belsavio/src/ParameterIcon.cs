/*
 * Maps parameter and ability codes to five-digit icon names: the code value times ten, plus a
 * variation digit, zero-padded to five characters. GetIconVariation picks the digit for an ability
 * code. Resource parameters use Plus or Up by ability type, and two capacity parameters use
 * LightMode for one wounded-soldier target. Any remaining ActiveBoost uses Up, and everything else
 * uses Normal. IconName lists fixed names whose values follow the same scheme.
 */
using System;
using WelneLio;
using Belsavio.DataModels;

using DataModels = Belsavio.DataModels;

namespace Belsavio
{
    /// <summary>
    /// アイコンを取得するために用います。<see cref="IconName"/> の数値から 5 桁の文字列へ変換するために <see cref="FormatIconName(IconName)"/> を使用してください。
    /// </summary>
    public static class ParameterIcon
    {
        public static string FormatIconName(this ParameterCode code)
        {
            return code.FormatIconName(IconVariation.Normal);
        }

        public static string FormatIconName(this AbilityCode code)
        {
            return code.ParameterCode.FormatIconName(code.GetIconVariation());
        }

        /// <summary>
        /// IconName values already include the variation digit, so they are padded without
        /// multiplying.
        /// </summary>
        public static string FormatIconName(this IconName name)
        {
            return ((int)name).ToZeroPadding(5);
        }

        public static IconVariation GetIconVariation(this AbilityCode code)
        {
            // Resource parameters are checked first; a resource code of any other ability type
            // falls through to the checks below.
            if (code.ParameterCode.IsResource)
            {
                switch (code.Type)
                {
                    case AbilityType.ActiveBoost:
                        return IconVariation.Up;

                    case AbilityType.ActiveBoostedGainedValue:
                    case AbilityType.ActiveBoostedGain:
                        return IconVariation.Plus;
                }
            }

            var parameter = code.ParameterCode;
            // Only healing or repair capacity under the BarbarianCylind target gets LightMode;
            // other targets fall through.
            if (code.Option.WoundedSoldiersAggregationTarget == WoundedSoldiersAggregationTarget.BarbarianCylind)
            {
                if (parameter == ParameterCode.SoldierHealingCapacity || parameter == ParameterCode.DefenseSoldierRepairingCapacity)
                {
                    return IconVariation.LightMode;
                }
            }

            // Non-resource ActiveBoost codes get Up; every other case ends at Normal.
            switch (code.Type)
            {
                case AbilityType.ActiveBoost:
                    return IconVariation.Up;
            }

            return IconVariation.Normal;
        }

        public static IconVariation GetBoostIconVariation(this ConsumableType type)
        {
            // Alliance and FixedNpc get their own variations, and every other consumable type gets
            // Up.
            switch (type)
            {
                case ConsumableType.Alliance:
                    return IconVariation.Alliance;
                case ConsumableType.FixedNpc:
                    return IconVariation.Fixed;
                default:
                    return IconVariation.Up;
            }
        }

        public static string FormatIconName(this ParameterCode code, IconVariation variation)
        {
			// Example: code value 12 with Up (3) gives 123, padded to "00123". Variation values
			// stay below 10, so they never carry into the code digits, and results longer than
			// five digits are not truncated.
			return (code.Value * 10 + (int)variation).ToString().PadLeft(5, '0');
        }

        /// <summary>
        /// The last digit of each member matches an IconVariation value, for example WoodPlus 1
        /// (Plus), FoodMinus 32 (Minus) and WoodUp 3 (Up).
        /// </summary>
        public enum IconName
        {

            Wood = 0,

            WoodPlus = 1,

            WoodUp = 3,


            Stone = 10,

            StonePlus = 11,

            StoneUp = 13,


            Ore = 20,

            OrePlus = 21,

            OreUp = 23,


            FoodPlus = 31,

            FoodMinus = 32,

            FoodUp = 33,


            Coin = 40,

            CoinPlus = 41,


            ChargeCoin = 160,

            Loyalty = 170,


            SoldierCapacity = 660,

            SoldierHealingCapacity = 690,


            BuildingSpeed = 800,

            ResearchSpeed = 810,


            Power = 970,


            Exp = 1440,


            EnergyPlus = 1280,

            LifePlus = 1290,


            Energy = 1920,

            Life = 1930,

        }

        public enum IconVariation
        {
            Normal = 0,
            Plus = 1,
            Minus = 2,
            Up = 3,
            Down = 4,
            LightMode = 5,
            Alliance = 6,
            Fixed = 7
        }
    }
}
