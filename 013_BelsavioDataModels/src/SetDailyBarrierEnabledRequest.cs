/*
 * Holds one boolean as a record that the serialization layer reads and writes by field index. The
 * static constructor registers the one-field layout with TypeRepository, along with a factory that
 * gives a default instance with Enabled false. The explicit accessors map index 0 to Enabled in
 * both object and number form, and any other index reads as null or a default Number and is
 * ignored on write.
 */
using GeneratedCommon.Reflection;
using Serialization = GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public struct SetDailyBarrierEnabledRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public bool Enabled { get; set; }

        public SetDailyBarrierEnabledRequest(bool enabled)
        {
            Enabled = enabled;
        }

        static SetDailyBarrierEnabledRequest()
        {
            TypeRepository.Register(typeof(SetDailyBarrierEnabledRequest), new ComplexTypeInfo(typeof(SetDailyBarrierEnabledRequest), new RecordFieldInfo[]{
                new RecordFieldInfo(typeof(bool), "enabled", 0, true)
            }, 245003451, () => new SetDailyBarrierEnabledRequest(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Enabled;
            }
            return null;
        }

        Serialization.Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return Enabled;
            }
            return new Serialization.Number();
        }

        /// <summary>
        /// As a struct, a write through a boxed interface reference changes only that boxed copy,
        /// not the caller's variable.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Enabled = (bool)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value)
        {
            switch (index)
            {
                case 0: Enabled = (bool)value; break;
            }
        }
    }
}
