/*
 * Describes a quest completion for departures to one expedition destination, stored as a master id
 * and a count. Its shape matches the area-group condition, with its own discriminator and
 * registration values. Two int fields are registered with TypeRepository along with a factory, and
 * the explicit accessors read and write them by index.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class QuestCompletionDepartExpeditionDestination : QuestCompletion, IRecordAccessor, IRecordNumberAccessor
    {
        public override QuestCompletionType Discriminator => QuestCompletionType.DepartExpeditionDestination;
        public int MasterId { get; set; }
        public int Count { get; set; }
        public QuestCompletionDepartExpeditionDestination() { }
        public QuestCompletionDepartExpeditionDestination(int masterId, int count)
        {
            MasterId = masterId;
            Count = count;
        }
        /// <summary>
        /// Runs once before first use of the type; until then TypeRepository has no entry for it.
        /// Index 0 is master_id and index 1 is count, matching the switches below.
        /// </summary>
        static QuestCompletionDepartExpeditionDestination()
        {
            TypeRepository.Register(typeof (QuestCompletionDepartExpeditionDestination), new MergedChildTypeInfo(typeof (QuestCompletionDepartExpeditionDestination), new RecordFieldInfo[2]
            {
                new RecordFieldInfo(typeof (int), "master_id", 0, true),
                new RecordFieldInfo(typeof (int), "count", 1, true)
            }, 60647831, (Func<object>)(() => (object)new QuestCompletionDepartExpeditionDestination()), new int?(28), (Func<object, IRecordAccessor>)null));
        }
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.MasterId;
                case 1:
                    return this.Count;
                default:
                    // Any other index returns null, so a caller cannot tell an unknown index from
                    // a missing value.
                    return null;
            }
        }
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return (Number)this.MasterId;
                case 1:
                    return (Number)this.Count;
                default:
                    // Indexes outside 0 and 1 give a default Number rather than an error.
                    return new Number();
            }
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // Expects exactly a boxed int; null or a boxed long throws on unboxing.
                    this.MasterId = (int)value;
                    break;
                case 1:
                    this.Count = (int)value;
                    break;
            }
        }
        /// <summary>
        /// Same layout as the object setter; out-of-range indexes are ignored and nothing changes.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    this.MasterId = (int)value;
                    break;
                case 1:
                    this.Count = (int)value;
                    break;
            }
        }
    }
}
