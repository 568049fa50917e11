/*
 * Defines the drama trigger kind reported as OnTapHelp, whose only record field is the Conditions
 * array at index 0, registered with TypeRepository when the class is first used. Get and Set hand
 * over the array reference itself. The Number accessors have no numeric field to serve, so
 * GetNumber returns default and SetNumber changes nothing.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio;
using WelneLio.ComponentModel;

namespace Belsavio.DataModels
{
    public class DramaTriggerOnTapHelp : DramaTrigger, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public override DramaTriggerType Discriminator => DramaTriggerType.OnTapHelp;

        public DramaTriggerOnTapHelp()
        {
        }

        public DramaTriggerOnTapHelp(DramaTriggerCondition[] conditions)
        {
            Conditions = conditions;
        }

        static DramaTriggerOnTapHelp()
        {
            TypeRepository.Register(typeof(DramaTriggerOnTapHelp),
                new MergedChildTypeInfo(
                    typeof(DramaTriggerOnTapHelp),
                    new [] 
                    {
                        new RecordFieldInfo(typeof(DramaTriggerCondition[]), "conditions", 0, false),
                    },
                    -1077158080,
                    () => new DramaTriggerOnTapHelp(),
                    6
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

        /// <summary>
        /// Index 0 casts to DramaTriggerCondition[]: null is accepted, a value of a different type
        /// throws InvalidCastException, and other indices are ignored.
        /// </summary>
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
        /// The repository is stored before it is forwarded, and it is forwarded only when
        /// Conditions is not null, so a trigger loaded without conditions still receives the
        /// repository.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Conditions != null)
                Conditions.SetRepository(repository);
        }
    }
}
