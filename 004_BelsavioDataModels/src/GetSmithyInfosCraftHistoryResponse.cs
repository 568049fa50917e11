/*
 * Holds an array of SmithyInfo records, registered with TypeRepository as a one-field record under
 * "smithy_infos" at index 0, together with the New factory used to create empty instances.
 * Elements are DeepCloned on construction, and the accessor methods expose the array by index.
 * MasterRepository and SyncRepository instances are kept in separate fields and passed on to the
 * array.
 */
namespace Belsavio.DataModels
{
    using System.Collections.Generic;
    using System.Linq;
    using GeneratedCommon;
    using GeneratedCommon.Dependency;
    using GeneratedCommon.Reflection;


    public class GetSmithyInfosCraftHistoryResponse : IRecordAccessor,
        IDependent<MasterRepository>,
        IDependent<SyncRepository>
    {
        public SmithyInfo[] SmithyInfos
        {
            get;
            set;
        }


        public GetSmithyInfosCraftHistoryResponse() { }

        public GetSmithyInfosCraftHistoryResponse(IEnumerable<SmithyInfo> smithyInfos)
        {
            if (smithyInfos != null) SmithyInfos = smithyInfos.Select(a => a.DeepClone()).ToArray();
        }

        /// <summary>
        /// A null x throws NullReferenceException when x.SmithyInfos is read, while a null array on
        /// x simply yields a null array here.
        /// </summary>
        public GetSmithyInfosCraftHistoryResponse(GetSmithyInfosCraftHistoryResponse x) : this(x.SmithyInfos) { }

        static GetSmithyInfosCraftHistoryResponse()
        {
            TypeRepository.Register(typeof(GetSmithyInfosCraftHistoryResponse), new ComplexTypeInfo(typeof(GetSmithyInfosCraftHistoryResponse), new RecordFieldInfo[] { new RecordFieldInfo(typeof(SmithyInfo[]), "smithy_infos", 0) }, -1212910910, New, null));
        }

        private static GetSmithyInfosCraftHistoryResponse New()
        {
            return new GetSmithyInfosCraftHistoryResponse();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return SmithyInfos;
            }
            // Index 0 is the only field; any other index returns null.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: SmithyInfos = (SmithyInfo[])value; break;
            }
        }

        #region IDependents


        protected MasterRepository _masters;
        protected SyncRepository _inventories;


        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // Each call overwrites the stored repository, and with a null array only the field
            // changes.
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
