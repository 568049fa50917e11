/*
 * Describes a scout quest completion measured as a count of unique users. One int field is
 * registered at index 0 with TypeRepository, and both accessor pairs route only that index to
 * UniqueUserCount.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class QuestCompletionScout : QuestCompletion, IRecordAccessor, IRecordNumberAccessor
    {
        public override QuestCompletionType Discriminator => QuestCompletionType.Scout;
        public int UniqueUserCount { get; set; }
        public QuestCompletionScout() { }
        public QuestCompletionScout(int uniqueUserCount)
        {
            UniqueUserCount = uniqueUserCount;
        }
        /// <summary>
        /// The field index 0 registered here must match the case 0 used by the accessors.
        /// </summary>
        static QuestCompletionScout()
        {
            TypeRepository.Register(typeof (QuestCompletionScout), new MergedChildTypeInfo(typeof (QuestCompletionScout), new RecordFieldInfo[1]
            {
                new RecordFieldInfo(typeof (int), "unique_user_count", 0, true)
            }, 1398219391, (Func<object>)(() => (object)new QuestCompletionScout()), new int?(9), (Func<object, IRecordAccessor>)null));
        }
        object IRecordAccessor.Get(int index)
        {
            // Any nonzero index is rewritten to -1, so index 1 returns null instead of an error.
            switch (index != 0 ? -1 : 0)
            {
                case 0:
                    return this.UniqueUserCount;
                default:
                    return null;
            }
        }
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index != 0 ? -1 : 0)
            {
                case 0:
                    return (Number)this.UniqueUserCount;
                default:
                    return new Number();
            }
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index != 0 ? -1 : 0)
            {
                case 0:
                    // Unboxing expects exactly a boxed int; null or a boxed long throws.
                    this.UniqueUserCount = (int)value;
                    break;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index != 0 ? -1 : 0)
            {
                // Through the -1 mapping, any other index leaves the count unchanged.
                case 0:
                    this.UniqueUserCount = (int)value;
                    break;
            }
        }
    }
}
