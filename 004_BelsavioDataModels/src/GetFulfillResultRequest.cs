/*
 * Holds a request whose only field is a payment id string, registered with TypeRepository as
 * "payment_id" at index 0 and exposed by that index through IRecordAccessor.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class GetFulfillResultRequest : IRecordAccessor
    {
        public string PaymentId { get; set; }
        
        public GetFulfillResultRequest()
        {
        }

        public GetFulfillResultRequest(
            string paymentId
        )
        {
            PaymentId = paymentId;
        }

        public GetFulfillResultRequest(
            GetFulfillResultRequest x) : this(x.PaymentId)
        {
        }

        static GetFulfillResultRequest()
        {
            TypeRepository.Register(typeof(GetFulfillResultRequest), new ComplexTypeInfo(
                typeof(GetFulfillResultRequest),
                new[] { new RecordFieldInfo(typeof(string), "payment_id", 0) },
                1026327184,
                New,
                null));
        }

        private static GetFulfillResultRequest New()
        {
            return new GetFulfillResultRequest();
        }

        object IRecordAccessor.Get(int index)
        {
            if (index == 0) return PaymentId;
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            // A string value or null is accepted, and null leaves PaymentId null; any other type
            // throws InvalidCastException, and indices other than 0 are ignored.
            if (index == 0) PaymentId = (string)value;
        }
    }
}
