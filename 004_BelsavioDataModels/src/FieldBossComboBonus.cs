/*
 * Holds two integers, a damage bonus value and an attacker count, as a record. Its TypeRepository
 * registration and its explicit Get and Set share indexes 0 (bonus) and 1 (attacker_count).
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using Belsavio;
using Belsavio.DataModels;

namespace Belsavio.DataModels
{
    public class FieldBossComboBonus : IRecordAccessor
    {
        /// <summary>
        /// ダメージボーナス値
        /// </summary>
        public Int32 Bonus {
            get;
            set;
        }
        /// <summary>
        /// グループ数
        /// </summary>
        public Int32 AttackerCount {
            get;
            set;
        }
        
        public FieldBossComboBonus()
        {
        }
        
        public FieldBossComboBonus(
            Int32 bonus,
            Int32 attackerCount)
        {
            // Plain value copy with no checks, so zero or negative values are stored as given.
            Bonus = bonus;
            AttackerCount = attackerCount;
        }
        
        /// <summary>
        /// Copy constructor. A null source throws NullReferenceException.
        /// </summary>
        public FieldBossComboBonus(FieldBossComboBonus x) : this(
            x.Bonus,
            x.AttackerCount)
        {
        }
        
        static FieldBossComboBonus()
        {
            TypeRepository.Register(typeof(FieldBossComboBonus), new ComplexTypeInfo(typeof(FieldBossComboBonus),
                new[]
                {
                    new RecordFieldInfo(typeof(Int32), "bonus", 0),
                    new RecordFieldInfo(typeof(Int32), "attacker_count", 1),
                }, -1737606684, New));
        }
        
        private static FieldBossComboBonus New()
        {
            return new FieldBossComboBonus();
        }
        
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Bonus;
                case 1:
                    return AttackerCount;
            }
            // Unknown indexes return null, while indexes 0 and 1 return the boxed Int32.
            return null;
        }
        
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // Unboxing null or a non-Int32 value throws, so callers must pass a boxed
                    // Int32 for both indexes.
                    Bonus = (Int32)value;
                    break;
                case 1:
                    AttackerCount = (Int32)value;
                    break;
            }
        }
    }
}
