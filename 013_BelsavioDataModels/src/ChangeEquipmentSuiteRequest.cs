/*
 * Request record with two integers, a ValiantId and a Suite number, that the record serializer
 * reads and writes by index. The static constructor registers their names, indexes 0 and 1, and a
 * factory for default instances.
 */
namespace Belsavio.DataModels
{
    using GeneratedCommon.Reflection;
    using GeneratedCommon.Serialization;

    public struct ChangeEquipmentSuiteRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public int ValiantId { get; set; }
        public int Suite { get; set; }

        public ChangeEquipmentSuiteRequest(int valiantId, int suite)
        {
            ValiantId = valiantId;
            Suite = suite;
        }

        static ChangeEquipmentSuiteRequest()
        {
            TypeRepository.Register(typeof(ChangeEquipmentSuiteRequest), new ComplexTypeInfo(typeof(ChangeEquipmentSuiteRequest), new[] {
                new RecordFieldInfo(typeof(int), "valiant_id", 0, true),
                new RecordFieldInfo(typeof(int), "suite", 1, true),
                }, 811415329, () => new ChangeEquipmentSuiteRequest(), null));
        }

        /// <summary>
        /// Returns the int boxed as object; an index other than 0 or 1 gives null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0: return ValiantId;
            case 1: return Suite;
            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            case 0: return (Number)ValiantId;
            case 1: return (Number)Suite;
            }
            return new Number();
        }

        /// <summary>
        /// Changes made through this explicit implementation reach only the boxed copy the
        /// interface call works on.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            case 0: ValiantId = (int)value; break;
            case 1: Suite = (int)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            // The conversion from Number to int uses a conversion defined on Number.
            case 0: ValiantId = (int)value; break;
            case 1: Suite = (int)value; break;
            }
        }
    }
}
