/*
 * Carries two integers, an ordinal and a total count, as a record registered with TypeRepository.
 * The explicit Get and Set address them as indexes 0 and 1.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using Belsavio;
using Belsavio.DataModels;

namespace Belsavio.DataModels
{
    public class FieldBossTimeAttackInfo : IRecordAccessor
    {
        /// <summary>
        /// 召喚日時から別途算出した「今何回目の時間帯か…」を汎用クライアントから参照できるように渡す
        /// </summary>
        public Int32 Ordinal {
            get;
            set;
        }
        /// <summary>
        /// 召喚日時から別途算出した「毎日の回数が何回か…」を汎用クライアントから参照できるように渡す
        /// </summary>
        public Int32 TotalCount {
            get;
            set;
        }
        
        public FieldBossTimeAttackInfo()
        {
        }
        
        public FieldBossTimeAttackInfo(
            Int32 ordinal,
            Int32 totalCount)
        {
            // Neither value is computed or checked here. Whatever the caller derived is stored
            // unchanged, so nothing keeps Ordinal within TotalCount.
            Ordinal = ordinal;
            TotalCount = totalCount;
        }
        
        /// <summary>
        /// A null source throws NullReferenceException.
        /// </summary>
        public FieldBossTimeAttackInfo(FieldBossTimeAttackInfo x) : this(
            x.Ordinal,
            x.TotalCount)
        {
        }
        
        static FieldBossTimeAttackInfo()
        {
            TypeRepository.Register(typeof(FieldBossTimeAttackInfo), new ComplexTypeInfo(typeof(FieldBossTimeAttackInfo),
                new[]
                {
                    new RecordFieldInfo(typeof(Int32), "ordinal", 0),
                    new RecordFieldInfo(typeof(Int32), "total_count", 1),
                }, -1753379484, New));
        }
        
        private static FieldBossTimeAttackInfo New()
        {
            return new FieldBossTimeAttackInfo();
        }
        
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Ordinal;
                case 1:
                    return TotalCount;
            }
            // Indexes other than 0 and 1 return null.
            return null;
        }
        
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // Null or a non-Int32 value throws on unboxing. Other indexes are ignored.
                    Ordinal = (Int32)value;
                    break;
                case 1:
                    TotalCount = (Int32)value;
                    break;
            }
        }
    }
}
