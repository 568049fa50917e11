/*
 * Pairs a request that looks users up by a username string with a response holding UserOutline
 * entries. Both classes register their field layout with TypeRepository statically and expose
 * fields by index through IRecordAccessor. The response takes two repositories, a MasterRepository
 * and a SyncRepository, through separate IDependent implementations. Each one is stored in its own
 * field and forwarded to the Users array when that array exists.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using System.Collections.Generic;
using System.Linq;
namespace Belsavio.DataModels
{
    public class GetUserOutlineFromUniverseRequest : IRecordAccessor
    {
        public string Username { get; set; }

        public GetUserOutlineFromUniverseRequest() { }

        public GetUserOutlineFromUniverseRequest(string username)
        {
            // A string is stored as given. Null is allowed and gives a request with no Username.
            Username = username;
        }

        public GetUserOutlineFromUniverseRequest(GetUserOutlineFromUniverseRequest x) : this(x.Username)
        { }

        static GetUserOutlineFromUniverseRequest()
        {
            // The name "username" at position 0 is what Get and Set rely on.
            TypeRepository.Register(typeof(GetUserOutlineFromUniverseRequest), new ComplexTypeInfo(typeof(GetUserOutlineFromUniverseRequest), new[]
            {
                new RecordFieldInfo(typeof(string), "username", 0),
            }, -1307794025, New, null));
        }

        static GetUserOutlineFromUniverseRequest New()
        {
            return new GetUserOutlineFromUniverseRequest();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Username;
            }
            // Any index other than 0 yields null.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Unknown indexes are ignored, and a non-string value throws InvalidCastException.
                case 0: Username = (string) value; break;
            }
        }

    }
    public class GetUserOutlineFromUniverseResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        public UserOutline[] Users { get; set; }

        public GetUserOutlineFromUniverseResponse() { }

        public GetUserOutlineFromUniverseResponse(IEnumerable<UserOutline> users)
        {
            // Each UserOutline passes through DeepClone into a new array. A null sequence leaves
            // Users null.
            if (users != null) Users = users.Select(a => a.DeepClone()).ToArray();
        }

        /// <summary>
        /// A null x throws when x.Users is read.
        /// </summary>
        public GetUserOutlineFromUniverseResponse(GetUserOutlineFromUniverseResponse x) : this(x.Users)
        { }

        static GetUserOutlineFromUniverseResponse()
        {
            TypeRepository.Register(typeof(GetUserOutlineFromUniverseResponse), new ComplexTypeInfo(typeof(GetUserOutlineFromUniverseResponse), new[]
            {
                new RecordFieldInfo(typeof(UserOutline[]), "users", 0),
            }, 1417395514, New, null));
        }

        static GetUserOutlineFromUniverseResponse New()
        {
            return new GetUserOutlineFromUniverseResponse();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Users;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Users replaced here is not given either repository unless the matching
                // SetRepository is called again afterwards.
                case 0: Users = (UserOutline[]) value; break;
            }
        }

        protected MasterRepository _masters;

        /// <summary>
        /// This is called through the IDependent&lt;MasterRepository&gt; interface. The overload of
        /// Users.SetRepository is chosen by the MasterRepository argument type.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Users != null) Users.SetRepository(repository);
        }

        /// <summary>
        /// This holds the last SyncRepository supplied, kept separately from _masters.
        /// </summary>
        protected SyncRepository _inventories;

        /// <summary>
        /// This works like the master path but selects the SyncRepository overload. If Users is
        /// null, only the field is updated, and the two repositories may be set in either order.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (Users != null) Users.SetRepository(repository);
        }
    }
}
