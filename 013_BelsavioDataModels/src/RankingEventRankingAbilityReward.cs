/*
 * Describes a rank range, from Top to Bottom, and the ability values awarded within it. Top and
 * Bottom are numeric and served at indices 0 and 1 by both accessor styles, while Abilities is
 * reached only through Get/Set at index 2. The master repository is stored and forwarded to the
 * Abilities array when that array is present.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class RankingEventRankingAbilityReward : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        protected MasterRepository _masters;

        /// <summary>
        /// Top and Bottom are stored exactly as given; nothing here compares them or limits their
        /// range.
        /// </summary>
        public int Top { get; set; }
        public int Bottom { get; set; }
        public AbilityIndexedValue[] Abilities { get; set; }

        public RankingEventRankingAbilityReward()
        {
        }

        public RankingEventRankingAbilityReward(int top, int bottom, AbilityIndexedValue[] abilities)
        {
            Top = top;
            Bottom = bottom;
            Abilities = abilities;
        }

        static RankingEventRankingAbilityReward()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(int), "top", 0, true),
                new RecordFieldInfo(typeof(int), "bottom", 1, true),
                new RecordFieldInfo(typeof(AbilityIndexedValue[]), "abilities", 2, false),
            };
            TypeRepository.Register(typeof(RankingEventRankingAbilityReward), new ComplexTypeInfo(typeof(RankingEventRankingAbilityReward), fields, 32255057, new Func<object>(() => new RankingEventRankingAbilityReward()), (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Top;
                case 1: return Bottom;
                case 2: return Abilities;
                default: return null;
            }
        }

        /// <summary>
        /// Index 2 holds an array, so it returns default(Number) just like any unknown index.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)Top;
                case 1: return (Number)Bottom;
                default: return default(Number);
            }
        }

        /// <summary>
        /// Top and Bottom need boxed ints. Abilities accepts null or an AbilityIndexedValue array,
        /// and any other type throws.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Top = (int)value; break;
                case 1: Bottom = (int)value; break;
                case 2: Abilities = (AbilityIndexedValue[])value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Top = (int)value; break;
                case 1: Bottom = (int)value; break;
            }
        }

        private MasterRepository MasterRepository
        {
            get { return _masters; }
        }

        /// <summary>
        /// Only Abilities is forwarded; Top and Bottom are plain values with nothing to inject.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Abilities != null) DependentExtensions.SetRepository<AbilityIndexedValue, MasterRepository>(Abilities, repository);
        }
    }
}
