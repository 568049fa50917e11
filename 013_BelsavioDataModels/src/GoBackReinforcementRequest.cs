/*
 * Carries one integer id as a request record, readable and writable at field index 0 through both
 * the object accessor and the Number accessor, and registered with TypeRepository as a single
 * field.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
namespace Belsavio.DataModels
{
    public struct GoBackReinforcementRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public int Id { get; set; }
        
        public GoBackReinforcementRequest(
            int id)
        {
            Id = id;
        }
        
        static GoBackReinforcementRequest()
        {
            TypeRepository.Register(typeof(GoBackReinforcementRequest), new ComplexTypeInfo(typeof(GoBackReinforcementRequest), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int), "id", 0, true),
            }, 755587962, () => new GoBackReinforcementRequest(), null));
        }
        
        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0: return Id;
            }
            return null;
        }
        
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch(index)
            {
                // With Id 7, this returns the Number converted from 7; any other index returns
                // default.
                case 0: return (Number)Id;
            }
            return default;
        }
        
        /// <summary>
        /// Unboxing needs an exact boxed int: a boxed long throws InvalidCastException and null
        /// throws NullReferenceException. Other indices are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                case 0: Id = (int)value; break;
            }
        }
        
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch(index)
            {
                case 0: Id = (int)value; break;
            }
        }
    }
}
