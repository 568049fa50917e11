/*
 * Carries a payment id string as a class record registered with TypeRepository. Get and Set map
 * index 0 to PaymentId. The field is flagged false and the number accessors have no cases, so
 * GetNumber always returns default(Number) and SetNumber does nothing.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels
{
    public class GetFulfillResultRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public String PaymentId { get; set; }

        public GetFulfillResultRequest() { }
        public GetFulfillResultRequest(String paymentId)
        {
            this.PaymentId = paymentId;
        }

        static GetFulfillResultRequest()
        {
            // Because this is a class, the factory's new instance starts with PaymentId null, and
            // the interface methods act on the same object the caller holds.
            TypeRepository.Register(typeof(GetFulfillResultRequest), new ComplexTypeInfo(typeof(GetFulfillResultRequest), new RecordFieldInfo[] { new RecordFieldInfo(typeof(String), "payment_id", 0, false) }, -709287314, () => new GetFulfillResultRequest(), null));
        }

        object IRecordAccessor.Get(Int32 index)
        {
            switch (index)
            {
                case 0: return PaymentId;
            }
            return null;
        }
        Number IRecordNumberAccessor.GetNumber(Int32 index)
        {
            switch (index)
            {
            }
            return default(Number);
        }

        void IRecordAccessor.Set(Int32 index, Object value)
        {
            switch (index)
            {
                // A value that is not a string throws InvalidCastException, while null is
                // accepted.
                case 0: PaymentId = (String)value; break;
            }
        }
        void IRecordNumberAccessor.SetNumber(Int32 index, Number value)
        {
            switch (index)
            {
            }
        }
    }
}
