/*
 * Describes a join-alliance quest completion that records a stronghold grade. One int field is
 * registered with TypeRepository at index 0. Both accessor interfaces route only that index to
 * StrongholdGrade and treat every other index as absent.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class QuestCompletionJoinAlliance : QuestCompletion, IRecordAccessor, IRecordNumberAccessor
    {
        public override QuestCompletionType Discriminator => QuestCompletionType.JoinAlliance;
        public int StrongholdGrade { get; set; }
        public QuestCompletionJoinAlliance() { }
        public QuestCompletionJoinAlliance(int strongholdGrade)
        {
            StrongholdGrade = strongholdGrade;
        }
        /// <summary>
        /// Field index 0 here is what the accessors below switch on. The static constructor runs
        /// before the type's first use, so the registration happens lazily.
        /// </summary>
        static QuestCompletionJoinAlliance()
        {
            TypeRepository.Register(typeof (QuestCompletionJoinAlliance), new MergedChildTypeInfo(typeof (QuestCompletionJoinAlliance), new RecordFieldInfo[1]
            {
                new RecordFieldInfo(typeof (int), "stronghold_grade", 0, true)
            }, -268126886, (Func<object>)(() => (object)new QuestCompletionJoinAlliance()), new int?(2), (Func<object, IRecordAccessor>)null));
        }
        object IRecordAccessor.Get(int index)
        {
            // Collapses all nonzero indexes to -1, so index 1 returns null just as index -7 does.
            switch (index != 0 ? -1 : 0)
            {
                case 0:
                    return this.StrongholdGrade;
                default:
                    return null;
            }
        }
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index != 0 ? -1 : 0)
            {
                case 0:
                    return (Number)this.StrongholdGrade;
                default:
                    return new Number();
            }
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index != 0 ? -1 : 0)
            {
                case 0:
                    // A null value throws NullReferenceException on unboxing because the property
                    // is a plain int.
                    this.StrongholdGrade = (int)value;
                    break;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index != 0 ? -1 : 0)
            {
                case 0:
                    this.StrongholdGrade = (int)value;
                    break;
            }
        }
    }
}
