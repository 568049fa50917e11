/*
 * Carries an array of SoldierMaster records as a one-field record registered with TypeRepository
 * under "masters" at index 0. Construction copies each element through DeepClone into a new array,
 * while the index-based accessors read and replace the array itself.
 */
namespace Belsavio.DataModels
{
    using System.Collections.Generic;
    using System.Linq;
    using GeneratedCommon;
    using GeneratedCommon.Reflection;


    public class GetSoldierMastersResponse : IRecordAccessor
    {
        public SoldierMaster[] Masters
        {
            get;
            set;
        }


        public GetSoldierMastersResponse() { }

        public GetSoldierMastersResponse(IEnumerable<SoldierMaster> masters)
        {
            // A null sequence leaves Masters null instead of giving an empty array.
            if (masters != null) Masters = masters.Select(a => a.DeepClone()).ToArray();
        }

        public GetSoldierMastersResponse(GetSoldierMastersResponse x) : this(x.Masters) { }

        static GetSoldierMastersResponse()
        {
            TypeRepository.Register(typeof(GetSoldierMastersResponse), new ComplexTypeInfo(typeof(GetSoldierMastersResponse), new RecordFieldInfo[] { new RecordFieldInfo(typeof(SoldierMaster[]), "masters", 0) }, -588545688, New, null));
        }

        private static GetSoldierMastersResponse New()
        {
            return new GetSoldierMastersResponse();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Masters;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // The assigned array is stored as is, with no per-element cloning, and a value of
                // another type throws InvalidCastException.
                case 0: Masters = (SoldierMaster[])value; break;
            }
        }
    }
}
