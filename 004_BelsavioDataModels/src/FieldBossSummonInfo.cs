/*
 * Records a boss summon: its timestamp, the member count at that time and the member count at
 * which the summon bonus is greatest. It is a three-field record registered with TypeRepository,
 * and its explicit Get and Set use the same indexes 0–2.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using Belsavio;
using Belsavio.DataModels;

namespace Belsavio.DataModels
{
    public class FieldBossSummonInfo : IRecordAccessor
    {
        /// <summary>
        /// 召喚日時
        /// </summary>
        public DateTimeOffset CreatedDate {
            get;
            set;
        }
        /// <summary>
        /// 召喚時のメンバ数
        /// </summary>
        public Int32 MemberCount {
            get;
            set;
        }
        /// <summary>
        /// 召喚ボーナスが最大になるメンバカウント
        /// </summary>
        public Int32 MaxSummonBonusMemberCount {
            get;
            set;
        }
        
        public FieldBossSummonInfo()
        {
        }
        
        public FieldBossSummonInfo(
            DateTimeOffset createdDate,
            Int32 memberCount,
            Int32 maxSummonBonusMemberCount)
        {
            // Values are stored as given. Nothing here relates MemberCount to
            // MaxSummonBonusMemberCount.
            CreatedDate = createdDate;
            MemberCount = memberCount;
            MaxSummonBonusMemberCount = maxSummonBonusMemberCount;
        }
        
        /// <summary>
        /// Copy constructor. DateTimeOffset is a value type, so the copy does not share state with
        /// the source. A null source throws NullReferenceException.
        /// </summary>
        public FieldBossSummonInfo(FieldBossSummonInfo x) : this(
            x.CreatedDate,
            x.MemberCount,
            x.MaxSummonBonusMemberCount)
        {
        }
        
        static FieldBossSummonInfo()
        {
            TypeRepository.Register(typeof(FieldBossSummonInfo), new ComplexTypeInfo(typeof(FieldBossSummonInfo),
                new[]
                {
                    new RecordFieldInfo(typeof(DateTimeOffset), "created_date", 0),
                    new RecordFieldInfo(typeof(Int32), "member_count", 1),
                    new RecordFieldInfo(typeof(Int32), "max_summon_bonus_member_count", 2),
                }, -1817202241, New));
        }
        
        private static FieldBossSummonInfo New()
        {
            return new FieldBossSummonInfo();
        }
        
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    // The DateTimeOffset is boxed with its offset as well as the instant.
                    return CreatedDate;
                case 1:
                    return MemberCount;
                case 2:
                    return MaxSummonBonusMemberCount;
            }
            // Other indexes return null.
            return null;
        }
        
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // Unboxing needs exactly a boxed DateTimeOffset, so a boxed DateTime or a null
                    // throws.
                    CreatedDate = (DateTimeOffset)value;
                    break;
                case 1:
                    MemberCount = (Int32)value;
                    break;
                case 2:
                    MaxSummonBonusMemberCount = (Int32)value;
                    break;
            }
        }
    }
}
