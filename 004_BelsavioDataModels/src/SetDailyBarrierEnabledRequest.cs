/*
 * Request record carrying one bool, Enabled. The static constructor registers field "enabled" at
 * index 0 with TypeRepository, and Get and Set give the generic record layer index-based access to
 * it.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon;
using GeneratedCommon.Repository;


namespace Belsavio.DataModels
{
    public class SetDailyBarrierEnabledRequest : IRecordAccessor
    {
        public bool Enabled { get; set; }
        public SetDailyBarrierEnabledRequest()
        {
        }

        public SetDailyBarrierEnabledRequest(bool enabled)
        {
            Enabled = enabled;
        }
        
        /// <summary>
        /// Throws NullReferenceException if x is null, since x.Enabled is read before any body
        /// runs.
        /// </summary>
        public SetDailyBarrierEnabledRequest (SetDailyBarrierEnabledRequest x) : this(x.Enabled)
        {
        }


        static SetDailyBarrierEnabledRequest()
        {
            TypeRepository.Register(typeof(SetDailyBarrierEnabledRequest), new ComplexTypeInfo(typeof(SetDailyBarrierEnabledRequest), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(bool), "enabled", 0),
            }, 2022757181, New, null));
        }
        
        static SetDailyBarrierEnabledRequest New()
        {
            return new SetDailyBarrierEnabledRequest();
        }


        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                // Returns the bool boxed; assigning to the returned object does not change
                // Enabled.
                case 0: return Enabled;
                default: break;
            }
            return null;
        }


        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Unboxing a null value throws NullReferenceException, and a non-bool value throws
                // InvalidCastException. Indexes other than 0 are ignored.
                case 0: Enabled = (bool)value; break;
                default: break;
            }
        }
    }
} // Belsavio.DataModels
