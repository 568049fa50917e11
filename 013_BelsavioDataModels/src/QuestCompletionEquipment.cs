/*
 * Describes an equipment quest completion with no fields. Registration lists zero record fields,
 * and the factory builds instances through the implicit parameterless constructor. Since there is
 * nothing to address, every accessor call falls through: reads give null or a default Number, and
 * writes change nothing.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class QuestCompletionEquipment : QuestCompletion, IRecordAccessor, IRecordNumberAccessor
    {
        public override QuestCompletionType Discriminator => QuestCompletionType.Equipment;
        static QuestCompletionEquipment()
        {
            TypeRepository.Register(typeof (QuestCompletionEquipment), new MergedChildTypeInfo(typeof (QuestCompletionEquipment), new RecordFieldInfo[0], 883538138, (Func<object>)(() => (object)new QuestCompletionEquipment()), new int?(5), (Func<object, IRecordAccessor>)null));
        }
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                default:
                    return null;
            }
        }
        /// <summary>
        /// With no numeric fields, every index, including 0, lands in default.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                default:
                    return new Number();
            }
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }
    }
}
