/*
 * Carries a PaymentInfo sync difference as a response record. The static constructor registers its
 * single field with TypeRepository, the generic record layer reads and writes that field by index
 * through Get and Set, and the Items iterator exposes it to code that processes sync differences.
 */
using System.Collections.Generic;
using GeneratedCommon.Reflection;
using System.Collections;
using GeneratedCommon.Dependency;
using GeneratedCommon;
using GeneratedCommon.Repository;


namespace Belsavio.DataModels
{
    public class SetBirthDateResponse : IRecordAccessor, ISyncDifferenceResponse
    {
        public SyncDifference<PaymentInfo> PaymentInfo { get; set; }
        public SetBirthDateResponse()
        {
        }

        public SetBirthDateResponse(SyncDifference<PaymentInfo> paymentInfo)
        {
            // A null argument leaves the property null; otherwise the property holds what
            // DeepClone returns rather than the caller's object.
            if (paymentInfo != null) {PaymentInfo = paymentInfo.DeepClone();}
        }
        
        public SetBirthDateResponse (SetBirthDateResponse x) : this(x.PaymentInfo)
        {
        }


        static SetBirthDateResponse()
        {
            // Runs once, before the type is first used. Field index 0 here must match the case
            // labels in Get and Set, and New is the factory used to create empty instances.
            TypeRepository.Register(typeof(SetBirthDateResponse), new ComplexTypeInfo(typeof(SetBirthDateResponse), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(SyncDifference<PaymentInfo>), "payment_info", 0),
            }, -1514823849, New, null));
        }
        
        static SetBirthDateResponse New()
        {
            return new SetBirthDateResponse();
        }


        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return PaymentInfo;
                default: break;
            }
            // Any index other than 0 returns null instead of throwing.
            return null;
        }


        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: PaymentInfo = (SyncDifference<PaymentInfo>)value; break;
                default: break;
            }
        }


        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items { get {
            // This is a lazy iterator: it yields one item keyed "PaymentInfo" when the property is
            // set, and nothing when it is null.
            if (PaymentInfo != null) yield return new SyncDifferenceItem("PaymentInfo", PaymentInfo);
        } }
    }
} // Belsavio.DataModels
