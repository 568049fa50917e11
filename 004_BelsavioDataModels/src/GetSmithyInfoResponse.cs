/*
 * Carries an array of SmithyInfo records as a one-field record registered with TypeRepository
 * under "smithy_infos" at index 0. Construction clones every element through DeepClone, and the
 * IRecordAccessor methods read and write the array by that index. Each of the two repository kinds
 * is stored in its own field and forwarded to the array when one is present.
 */
namespace Belsavio.DataModels
{
    using System.Collections.Generic;
    using System.Linq;
    using GeneratedCommon;
    using GeneratedCommon.Dependency;
    using GeneratedCommon.Reflection;


    public class GetSmithyInfoResponse : IRecordAccessor,
        IDependent<MasterRepository>,
        IDependent<SyncRepository>
    {
        public SmithyInfo[] SmithyInfos
        {
            get;
            set;
        }


        public GetSmithyInfoResponse() { }

        public GetSmithyInfoResponse(IEnumerable<SmithyInfo> smithyInfos)
        {
            // Null gives a null SmithyInfos, not an empty array. Select runs lazily, and ToArray
            // forces every DeepClone to happen here.
            if (smithyInfos != null) SmithyInfos = smithyInfos.Select(a => a.DeepClone()).ToArray();
        }

        public GetSmithyInfoResponse(GetSmithyInfoResponse x) : this(x.SmithyInfos) { }

        static GetSmithyInfoResponse()
        {
            TypeRepository.Register(typeof(GetSmithyInfoResponse), new ComplexTypeInfo(typeof(GetSmithyInfoResponse), new RecordFieldInfo[] { new RecordFieldInfo(typeof(SmithyInfo[]), "smithy_infos", 0) }, 689524287, New, null));
        }

        private static GetSmithyInfoResponse New()
        {
            return new GetSmithyInfoResponse();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return SmithyInfos;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Stores the array as given, without cloning. A non-array value throws
                // InvalidCastException, and null clears the field.
                case 0: SmithyInfos = (SmithyInfo[])value; break;
            }
        }

        #region IDependents


        protected MasterRepository _masters;
        protected SyncRepository _inventories;


        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (SmithyInfos != null) SmithyInfos.SetRepository(repository);
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (SmithyInfos != null) SmithyInfos.SetRepository(repository);
        }

        #endregion
    }
}
