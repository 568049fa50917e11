/*
 * Response holding an array of UserForAlliance records in field "members" at index 0, registered
 * in TypeRepository and accessed by index through IRecordAccessor. It depends on two repositories,
 * MasterRepository and SyncRepository, each received through its own SetRepository, stored in its
 * own field and passed on to the Members array. The two calls are independent and may come in
 * either order, but each reaches the elements only if Members is already set when it runs.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using MessagePack;
namespace Belsavio.DataModels
{
    public class GetAllianceMembersResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        protected MasterRepository _masters;
        protected SyncRepository _inventories;
        public UserForAlliance[] Members { get; set; }
        public GetAllianceMembersResponse(){}
        public GetAllianceMembersResponse(IEnumerable<UserForAlliance> members)
        {
            // Copies the sequence element by element with DeepClone into a new array; null input
            // leaves Members null.
            if (members != null) Members = members.Select(a => a.DeepClone()).ToArray();
        }
        // clone constructor
        public GetAllianceMembersResponse(GetAllianceMembersResponse x) : this(x.Members){}
        static GetAllianceMembersResponse()
        {
            TypeRepository.Register(typeof(GetAllianceMembersResponse), new ComplexTypeInfo(
                typeof(GetAllianceMembersResponse),
                new []{
                    new RecordFieldInfo(typeof (global::Belsavio.DataModels.UserForAlliance[]), "members", 0), 
                },
                queryKey: 200276532,
                factory: New 
            ));
        }
        static GetAllianceMembersResponse New()
        {
            return new GetAllianceMembersResponse();
        }
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Members;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Members = (global::Belsavio.DataModels.UserForAlliance[]) value;
                    break;
            }
        }
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Members != null) Members.SetRepository(repository);
        }
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            // The SyncRepository is kept in _inventories and forwarded through the array's
            // SetRepository for that repository type, separately from the MasterRepository path
            // above.
            if (Members != null) Members.SetRepository(repository);
        }
    }
}
