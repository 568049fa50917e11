/*
 * Describes what unlocks an enhancer slot: a body part, a minimum grade and an optional ability
 * condition node, at record indices 0 to 2. Get and Set box and unbox all three fields. GetNumber
 * and SetNumber handle only the part and the grade, converting the enum through int. SetRepository
 * stores the MasterRepository and passes it down to the condition node when one is present.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio;
using WelneLio.ComponentModel;

namespace Belsavio.DataModels
{
    public class EnhancerSlotUnlockCondition : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        protected MasterRepository _masters;
        public BodyPart Part { get; set; }
        public int MinGrade { get; set; }
        public ConditionAbilityNode? Condition { get; set; }

        public EnhancerSlotUnlockCondition()
        {
        }

        public EnhancerSlotUnlockCondition(BodyPart part, int minGrade, ConditionAbilityNode? condition)
        {
            Part = part;
            MinGrade = minGrade;
            Condition = condition;
        }

        static EnhancerSlotUnlockCondition()
        {
            TypeRepository.Register(typeof(EnhancerSlotUnlockCondition),
                new ComplexTypeInfo(
                    typeof(EnhancerSlotUnlockCondition),
                    new [] 
                    {
                        new RecordFieldInfo(typeof(BodyPart), "part", 0),
                        new RecordFieldInfo(typeof(int), "min_grade", 1),
                        new RecordFieldInfo(typeof(ConditionAbilityNode), "condition", 2, false),
                    },
                    93136240,
                    () => new EnhancerSlotUnlockCondition()
                )
            );
        }

        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
            case 0:
                return Part;
            case 1:
                return MinGrade;
            case 2:
                return Condition;
            default:
                return default;
            }
        }

        /// <summary>
        /// Part is cast to its int value before it becomes a Number. Condition at index 2 has no
        /// numeric form, so it returns default like any unknown index.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch(index)
            {
            case 0:
                return (int)Part;
            case 1:
                return MinGrade;
            default:
                return default;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
            case 0:
                Part = (BodyPart)value;
                break;
            case 1:
                MinGrade = (int)value;
                break;
            case 2:
                Condition = (ConditionAbilityNode?)value;
                break;
            default:
                break;
            }
        }

        /// <summary>
        /// The Number is converted to int first and then to BodyPart. C# does no range check on
        /// this cast, so a value of, say, 3 is stored as (BodyPart)3 whether or not BodyPart
        /// defines it.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch(index)
            {
            case 0:
                Part = (BodyPart)(int)value;
                break;
            case 1:
                MinGrade = (int)value;
                break;
            default:
                break;
            }
        }

        /// <summary>
        /// Declared nullable because _masters stays null until SetRepository runs.
        /// </summary>
        private MasterRepository? MasterRepository => _masters;

        /// <summary>
        /// The condition node receives the repository only when Condition is non-null.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Condition != null)
                Condition.SetRepository(repository);
        }
    }
}
