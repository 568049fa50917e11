/*
 * Describes a quest completion that counts departures for an expedition area group, stored as a
 * master id paired with a count. The static constructor registers both int fields with
 * TypeRepository, together with a factory for the parameterless constructor. The explicit accessor
 * pairs address the fields by the same indexes: 0 for the id and 1 for the count.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class QuestCompletionDepartExpeditionAreaGroup : QuestCompletion, IRecordAccessor, IRecordNumberAccessor
    {
        public override QuestCompletionType Discriminator => QuestCompletionType.DepartExpeditionAreaGroup;
        public int MasterId { get; set; }
        public int Count { get; set; }
        public QuestCompletionDepartExpeditionAreaGroup() { }
        public QuestCompletionDepartExpeditionAreaGroup(int masterId, int count)
        {
            MasterId = masterId;
            Count = count;
        }
        /// <summary>
        /// Indexes 0 and 1 in the field table are the positions the accessor switches use.
        /// Reordering one side alone would pair a field name with the wrong property.
        /// </summary>
        static QuestCompletionDepartExpeditionAreaGroup()
        {
            TypeRepository.Register(typeof (QuestCompletionDepartExpeditionAreaGroup), new MergedChildTypeInfo(typeof (QuestCompletionDepartExpeditionAreaGroup), new RecordFieldInfo[2]
            {
                new RecordFieldInfo(typeof (int), "master_id", 0, true),
                new RecordFieldInfo(typeof (int), "count", 1, true)
            }, -829165677, (Func<object>)(() => (object)new QuestCompletionDepartExpeditionAreaGroup()), new int?(29), (Func<object, IRecordAccessor>)null));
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
                    // Unknown indexes return null instead of throwing.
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
                    // Indexes outside 0 and 1 give a default Number.
                    return new Number();
            }
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // Unboxing requires a boxed int exactly: null throws NullReferenceException
                    // and a boxed long throws InvalidCastException.
                    this.MasterId = (int)value;
                    break;
                case 1:
                    this.Count = (int)value;
                    break;
            }
        }
        /// <summary>
        /// Mirrors the object setter, but converts from Number; an unknown index leaves both
        /// properties unchanged.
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
