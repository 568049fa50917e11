/*
 * Wraps an array of FieldBossHelp entries as a single-field record. Through its TypeRepository
 * registration, generic code can create it with New and fill it through IRecordAccessor by index.
 * Each repository type is stored and passed on to the array if the array exists when SetRepository
 * is called, so the array must be populated first.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    public class GetFieldBossHelpRequestsResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        protected MasterRepository _masters;
        protected SyncRepository _inventories;
        public FieldBossHelp[] FieldBosses { get; set; }
        public GetFieldBossHelpRequestsResponse() {}
        /// <summary>
        /// A null sequence leaves FieldBosses null, while an empty one yields a zero-length array.
        /// </summary>
        public GetFieldBossHelpRequestsResponse(IEnumerable<FieldBossHelp> fieldBosses)
            {
            if (fieldBosses != null) FieldBosses = fieldBosses.Select(a => a.DeepClone()).ToArray();
        }
        public GetFieldBossHelpRequestsResponse(GetFieldBossHelpRequestsResponse x)
            : this(x.FieldBosses)
            {
        }
        static GetFieldBossHelpRequestsResponse()
        {
            // The field index 0 registered here is the one Get and Set switch on.
            TypeRepository.Register(typeof(GetFieldBossHelpRequestsResponse), new ComplexTypeInfo(typeof(GetFieldBossHelpRequestsResponse), new RecordFieldInfo[] { new RecordFieldInfo(typeof(FieldBossHelp[]), "field_bosses", 0) }, 1643706656, New, null));
        }
        private static GetFieldBossHelpRequestsResponse New() {
            return new GetFieldBossHelpRequestsResponse();
        }
        object IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                case 0 : return FieldBosses;
            }
            return null;
        }
        void IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                // A value of another array type throws InvalidCastException, and null clears the
                // property.
                case 0 : FieldBosses = (FieldBossHelp[])value; break;
            }
        }
        void IDependent<MasterRepository>.SetRepository( MasterRepository repository )
        {
            _masters = repository;
            // An array assigned later through Set does not receive this repository.
            if (FieldBosses != null) FieldBosses.SetRepository(repository);
        }
        void IDependent<SyncRepository>.SetRepository( SyncRepository repository )
        {
            _inventories = repository;
            if (FieldBosses != null) FieldBosses.SetRepository(repository);
        }
    }
}
