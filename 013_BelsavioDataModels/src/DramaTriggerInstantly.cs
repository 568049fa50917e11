/*
 * Defines a drama trigger kind whose only record field is the inherited Conditions array at index
 * 0. That field is not numeric, so the Number accessors do nothing: GetNumber always returns
 * default, and SetNumber ignores every index, including 0. SetRepository stores the repository and
 * passes it on to the conditions.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio;
using WelneLio.ComponentModel;

namespace Belsavio.DataModels
{
    public class DramaTriggerInstantly : DramaTrigger, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public override DramaTriggerType Discriminator => DramaTriggerType.Instantly;

        public DramaTriggerInstantly()
        {
        }

        public DramaTriggerInstantly(DramaTriggerCondition[] conditions)
        {
            Conditions = conditions;
        }

        static DramaTriggerInstantly()
        {
            TypeRepository.Register(typeof(DramaTriggerInstantly),
                new MergedChildTypeInfo(
                    typeof(DramaTriggerInstantly),
                    new [] 
                    {
                        new RecordFieldInfo(typeof(DramaTriggerCondition[]), "conditions", 0, false),
                    },
                    -1790458553,
                    () => new DramaTriggerInstantly(),
                    1
                )
            );
        }

        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
            case 0:
                return Conditions;
            default:
                return default;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            return default;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
            case 0:
                Conditions = (DramaTriggerCondition[])value;
                break;
            default:
                break;
            }
        }

        /// <summary>
        /// Case 0 is empty because an array cannot come from a Number, so writes at index 0 must go
        /// through IRecordAccessor.Set.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch(index)
            {
            case 0:
                break;
            default:
                break;
            }
        }

        /// <summary>
        /// Because of the null check, a trigger with no conditions array only keeps the repository.
        /// When the array is present, the array extension SetRepository forwards the repository to
        /// the conditions.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Conditions != null)
                Conditions.SetRepository(repository);
        }
    }
}
