/*
 * Computes boosted attack values for each field boss type from city abilities. It then uses them
 * to estimate what fraction of a boss's life one attack removes. GetFieldBossAttacks builds the
 * per-type table that GetExpectedDamageRate reads, including the type 0 entry used as the generic
 * fallback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belsavio.DataModels;

namespace Belsavio.Models
{
    public struct FieldBossAttack
    {
        public int FieldBossType { get; }

        public int Value { get; }

        public bool IsEffective { get; set; }

        internal FieldBossAttack(int fieldBossType, int value, bool isEffective)
        {
            FieldBossType = fieldBossType;
            Value = value;
            IsEffective = isEffective;
        }
    }

    public static class FieldBossAttackExtensions
    {
        private const int AnyType = 0;
        private const int DefenseLevelRate = 10;
        /// <summary>
        /// Covers types 0 to 15, and builds a new array on each access.
        /// </summary>
        private static int[] BossTypes => Enumerable.ToArray(Enumerable.Range(0, 16));

        public static Dictionary<int, FieldBossAttack> GetFieldBossAttacks(this CityAbility cityAbility)
        {
            var values = BossTypes.Select(x =>
                cityAbility.GetActiveBoostedGainedValue(ParameterCode.BossAttack.Ability(AbilityOptionalCode.Boss(0, x, 0)), true)).ToArray();
            // Every type tied for the highest value is marked effective, so several entries can be
            // effective at once.
            var max = values.Max();

            var boostedValues = new Dictionary<int, FieldBossAttack>();
            foreach (var type in BossTypes)
            {
                var value = values[type];
                boostedValues[type] = new FieldBossAttack(type, value, value == max);
            }

            return boostedValues;
        }

        private static int GetDefense(FieldBoss boss)
        {
            return boss.FieldBossMaster.Level * DefenseLevelRate;
        }

        /// <summary>
        /// Takes the larger of the type-specific and type 0 attack, subtracts defense of level
        /// times 10, and divides by max life. For example, attack 500, level 20 and life 1000 give
        /// (500 - 200) / 1000 = 0.3. The result is negative when defense exceeds attack.
        /// </summary>
        public static double GetExpectedDamageRate(this FieldBoss target, Dictionary<int, FieldBossAttack> attacks)
        {
            var defense = GetDefense(target);
            // The dictionary indexer throws if the boss type or type 0 key is absent.
            var specialized = attacks[target.FieldBossMaster.BossType];
            var any = attacks[AnyType];
            return (double)((specialized.Value > any.Value ? specialized : any).Value - defense)
                / target.FieldBossMaster.MaxLife;
        }
    }
}
