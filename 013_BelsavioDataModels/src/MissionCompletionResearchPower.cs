/*
 * Describes the research-power kind of mission completion. It has no field of its own beyond the
 * RequiredPoint inherited from MissionCompletion. The static constructor registers a one-field
 * table with TypeRepository, and the index-based accessors below expose that field as index 0
 * only.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon.Repository;
/* Schema

{
  type: Composite
  name: MissionCompletionResearchPower
  namespace: Belsavio.DataModels
  base: MissionCompletion
  discriminator: ResearchPower
}
*/
namespace Belsavio.DataModels
{
    public class MissionCompletionResearchPower
        : MissionCompletion, IRecordAccessor, IRecordNumberAccessor
    {
        public override MissionCompletionType Discriminator => MissionCompletionType.ResearchPower;
        
        public MissionCompletionResearchPower() { }

        public MissionCompletionResearchPower(
            Int64 requiredPoint)
        {
            this.RequiredPoint = requiredPoint;
        }

        static MissionCompletionResearchPower()
        {
            // The single entry must keep index 0 to match the switch cases, and the factory
            // creates blank instances for Set to fill.
            TypeRepository.Register(typeof(MissionCompletionResearchPower), new MergedChildTypeInfo(typeof(MissionCompletionResearchPower), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(Int64), "required_point", 0, true),
            }, -1305610984, () => new MissionCompletionResearchPower(), 11));
        }

        Object IRecordAccessor.Get(Int32 index)
        {
            switch (index) {
                case 0: return this.RequiredPoint;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(Int32 index)
        {
            switch (index) {
                case 0: return (Int64)this.RequiredPoint;
                default: return default;
            }
        }

        void IRecordAccessor.Set(Int32 index, Object value)
        {
            switch (index) {
                case 0:
                    // Unboxing needs exactly a boxed Int64: a boxed Int32 throws
                    // InvalidCastException and null throws NullReferenceException. Any index other
                    // than 0 is silently ignored.
                    this.RequiredPoint = (Int64)value;
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber(Int32 index, Number value)
        {
            switch (index) {
                case 0:
                    this.RequiredPoint = (Int64)value;
                    break;
            }
        }
    }
}
