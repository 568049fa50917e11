/*
 * Describes a power-threshold quest completion holding a single long value. Registration gives it
 * one field at index 0, and both the object accessor and the number accessor expose Power only at
 * that index.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class QuestCompletionPower : QuestCompletion, IRecordAccessor, IRecordNumberAccessor
    {
        public override QuestCompletionType Discriminator => QuestCompletionType.Power;
        public long Power { get; set; }
        public QuestCompletionPower() { }
        public QuestCompletionPower(long power)
        {
            Power = power;
        }
        static QuestCompletionPower()
        {
            TypeRepository.Register(typeof (QuestCompletionPower), new MergedChildTypeInfo(typeof (QuestCompletionPower), new RecordFieldInfo[1]
            {
                new RecordFieldInfo(typeof (long), "power", 0, true)
            }, -984199685, (Func<object>)(() => (object)new QuestCompletionPower()), new int?(17), (Func<object, IRecordAccessor>)null));
        }
        object IRecordAccessor.Get(int index)
        {
            switch (index != 0 ? -1 : 0)
            {
                case 0:
                    // The value is boxed as long, so readers must unbox it to long, not int.
                    return this.Power;
                default:
                    return null;
            }
        }
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index != 0 ? -1 : 0)
            {
                case 0:
                    return (Number)this.Power;
                default:
                    // Every index but 0 yields a default Number.
                    return new Number();
            }
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index != 0 ? -1 : 0)
            {
                case 0:
                    // A null or a boxed int throws here, because unboxing must match long exactly.
                    this.Power = (long)value;
                    break;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index != 0 ? -1 : 0)
            {
                case 0:
                    // The Number goes through its explicit conversion to long; any other index
                    // leaves Power unchanged.
                    this.Power = (long)value;
                    break;
            }
        }
    }
}
