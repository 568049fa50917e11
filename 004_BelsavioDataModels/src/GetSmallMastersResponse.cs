/*
 * Carries an array of SmallMaster records as a one-field record registered with TypeRepository
 * under "masters" at index 0. Constructors build a fresh array of DeepClone copies, and the
 * accessor methods get and set that array by index. A MasterRepository handed in is kept and
 * forwarded to the array.
 */
namespace Belsavio.DataModels
{
    using System.Collections.Generic;
    using System.Linq;
    using GeneratedCommon;
    using GeneratedCommon.Dependency;
    using GeneratedCommon.Reflection;


    public class GetSmallMastersResponse : IRecordAccessor,
        IDependent<MasterRepository>
    {
        public SmallMaster[] Masters
        {
            get;
            set;
        }


        public GetSmallMastersResponse() { }

        public GetSmallMastersResponse(IEnumerable<SmallMaster> masters)
        {
            // Null input leaves Masters null, and the copy constructor routes through here, so it
            // clones too.
            if (masters != null) Masters = masters.Select(a => a.DeepClone()).ToArray();
        }

        public GetSmallMastersResponse(GetSmallMastersResponse x) : this(x.Masters) { }

        static GetSmallMastersResponse()
        {
            TypeRepository.Register(typeof(GetSmallMastersResponse), new ComplexTypeInfo(typeof(GetSmallMastersResponse), new RecordFieldInfo[] { new RecordFieldInfo(typeof(SmallMaster[]), "masters", 0) }, 1120353469, New, null));
        }

        private static GetSmallMastersResponse New()
        {
            return new GetSmallMastersResponse();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Masters;
            }
            // Any index other than 0 yields null rather than throwing.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Masters = (SmallMaster[])value; break;
            }
        }

        #region IDependents


        protected MasterRepository _masters;


        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // This is skipped when Masters is null, so an array assigned later has to be given the
            // repository again.
            if (Masters != null) Masters.SetRepository(repository);
        }

        #endregion
    }
}
