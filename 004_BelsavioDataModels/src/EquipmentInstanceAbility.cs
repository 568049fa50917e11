/*
 * Pairs one ability value with a rank for a single equipment instance. The pair is registered with
 * TypeRepository as two indexed fields, and the explicit Get and Set switch on those same indexes.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using Belsavio;
using Belsavio.DataModels;

namespace Belsavio.DataModels
{
    public class EquipmentInstanceAbility : IRecordAccessor
    {
        /// <summary>
        /// 追加スキル定義群
        /// </summary>
        public AbilityIndexedValue Ability {
            get;
            set;
        }
        /// <summary>
        /// 装備品ランク
        /// </summary>
        public Int32 Rank {
            get;
            set;
        }
        
        public EquipmentInstanceAbility()
        {
        }
        
        public EquipmentInstanceAbility(
            AbilityIndexedValue ability,
            Int32 rank)
        {
            // A null ability leaves Ability null. Otherwise a DeepClone is stored, so the caller's
            // object is not shared with this record.
            if (ability != null)
                Ability = ability.DeepClone();
            Rank = rank;
        }
        
        /// <summary>
        /// Reuses the main constructor, so the ability is cloned again. A null source throws
        /// NullReferenceException.
        /// </summary>
        public EquipmentInstanceAbility(EquipmentInstanceAbility x) : this(
            x.Ability,
            x.Rank)
        {
        }
        
        static EquipmentInstanceAbility()
        {
            TypeRepository.Register(typeof(EquipmentInstanceAbility), new ComplexTypeInfo(typeof(EquipmentInstanceAbility),
                new[]
                {
                    new RecordFieldInfo(typeof(AbilityIndexedValue), "ability", 0),
                    new RecordFieldInfo(typeof(Int32), "rank", 1),
                }, 838418305, New));
        }
        
        private static EquipmentInstanceAbility New()
        {
            return new EquipmentInstanceAbility();
        }
        
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Ability;
                case 1:
                    return Rank;
            }
            // Any index other than 0 or 1 returns null.
            return null;
        }
        
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Ability = (AbilityIndexedValue)value;
                    break;
                case 1:
                    // A null value throws on unboxing, because Rank is a non-nullable Int32.
                    Rank = (Int32)value;
                    break;
            }
        }
    }
}
