/*
 * Response record returning an array of User entries at index 0, registered with TypeRepository
 * for factory creation and access by index. It accepts both MasterRepository and SyncRepository.
 * Each one is stored in its own field and passed to the Users array if the array exists at call
 * time, so data must be assigned before either SetRepository call.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    public class GetForceLoginUserResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        protected MasterRepository _masters;
        protected SyncRepository _inventories;
        public User[] Users { get; set; }
        public GetForceLoginUserResponse() {}
        public GetForceLoginUserResponse(IEnumerable<User> users)
            {
            // Each user's DeepClone result goes into a new array, and a null sequence leaves Users
            // null.
            if (users != null) Users = users.Select(a => a.DeepClone()).ToArray();
        }
        /// <summary>
        /// A null x throws NullReferenceException when x.Users is read.
        /// </summary>
        public GetForceLoginUserResponse(GetForceLoginUserResponse x)
            : this(x.Users)
            {
        }
        static GetForceLoginUserResponse()
        {
            TypeRepository.Register(typeof(GetForceLoginUserResponse), new ComplexTypeInfo(typeof(GetForceLoginUserResponse), new RecordFieldInfo[] { new RecordFieldInfo(typeof(User[]), "users", 0) }, -510243662, New, null));
        }
        private static GetForceLoginUserResponse New() {
            return new GetForceLoginUserResponse();
        }
        object IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                case 0 : return Users;
            }
            return null;
        }
        void IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                // Replacing Users here does not pass either stored repository to the new array.
                case 0 : Users = (User[])value; break;
            }
        }
        void IDependent<MasterRepository>.SetRepository( MasterRepository repository )
        {
            _masters = repository;
            if (Users != null) Users.SetRepository(repository);
        }
        void IDependent<SyncRepository>.SetRepository( SyncRepository repository )
        {
            _inventories = repository;
            // Forwarding works the same as for MasterRepository, and the two calls may run in
            // either order.
            if (Users != null) Users.SetRepository(repository);
        }
    }
}
