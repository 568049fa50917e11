/*
 * Carries the quest id of a next-main-quest request as a single-field value type. It is registered
 * with TypeRepository and exposed as index 0 through the explicit record accessors.
 */
using System;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;
/* Schema

{
  type: Complex
  name: NextMainQuestRequest
  namespace: Belsavio.DataModels
  properties: {
    quest_id: int
  }
}
*/
namespace Belsavio.DataModels
{
    public struct NextMainQuestRequest
        : IRecordAccessor, IRecordNumberAccessor
    {
        public Int32 QuestId { get; set; }
        
        public NextMainQuestRequest(
            Int32 questId)
        {
            this.QuestId = questId;
        }

        static NextMainQuestRequest()
        {
            // Registration runs once, when the runtime initializes the type. The factory returns a
            // struct whose QuestId is 0.
            TypeRepository.Register(typeof(NextMainQuestRequest), new ComplexTypeInfo(typeof(NextMainQuestRequest), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(Int32), "quest_id", 0, true),
            }, -1937734782, () => new NextMainQuestRequest()));
        }

        Object IRecordAccessor.Get(Int32 index)
        {
            switch (index) {
                case 0: return this.QuestId;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(Int32 index)
        {
            switch (index) {
                case 0: return (Int32)this.QuestId;
                default: return default;
            }
        }

        /// <summary>
        /// Any index other than 0 is ignored. A boxed value that is not an Int32 throws
        /// InvalidCastException, and a call through the interface changes only the boxed copy it
        /// was made on.
        /// </summary>
        void IRecordAccessor.Set(Int32 index, Object value)
        {
            switch (index) {
                case 0:
                    this.QuestId = (Int32)value;
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber(Int32 index, Number value)
        {
            switch (index) {
                case 0:
                    this.QuestId = (Int32)value;
                    break;
            }
        }
    }
}
