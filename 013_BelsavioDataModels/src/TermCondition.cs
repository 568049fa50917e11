/*
 * Wraps one array of ConditionAbilityNode values as a record with a single field at index 0,
 * registered with TypeRepository by the static constructor. Get and Set read and replace the array
 * reference itself. The numeric accessors have no cases, so every index yields the default Number
 * and SetNumber changes nothing. SetRepository keeps the MasterRepository and hands it on to the
 * array.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class TermCondition : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        protected MasterRepository _masters;

        public ConditionAbilityNode[] AndConditions { get; set; }

        public TermCondition()
        {
        }

        public TermCondition(ConditionAbilityNode[] andConditions)
        {
            AndConditions = andConditions;
        }

        static TermCondition()
        {
            TypeRepository.Register(typeof(TermCondition), new ComplexTypeInfo(typeof(TermCondition), new RecordFieldInfo[] { new RecordFieldInfo(typeof(ConditionAbilityNode[]), "and_conditions", 0, false) }, -726477039, () => new TermCondition(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return AndConditions;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                default: return default;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Replaces the whole array reference, and a repository given earlier is not passed
                // to the new array. SetRepository has to be called again after this for the new
                // array to get it.
                case 0: AndConditions = (ConditionAbilityNode[])value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }

        private MasterRepository MasterRepository => _masters;

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // A null array is skipped, so a record without conditions accepts a repository without
            // error.
            if (AndConditions != null) (AndConditions).SetRepository(repository);
        }
    }
}
