/*
 * Holds a response whose single field is an array of sync differences for user outlines, and
 * exposes it to generic code through index-based Get and Set, repository hand-off and a list of
 * sync items. The static constructor registers the field layout with TypeRepository once, so index
 * 0 in Get and Set must stay matched to the registered "blacklist_users" field. Both repository
 * setters and Items skip a null array.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class RemoveBlacklistResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, GeneratedCommon.Repository.ISyncDifferenceResponse
    {
        protected MasterRepository _masters;
        protected SyncRepository _inventories;
        public SyncDifference<UserOutline>[] BlacklistUsers { get; set; }
        public RemoveBlacklistResponse()
        {
        }
        /// <summary>
        /// Stores the result of DeepClone on each element as a new array; a null argument leaves
        /// BlacklistUsers null, while an empty sequence gives an empty array.
        /// </summary>
        public RemoveBlacklistResponse(IEnumerable<SyncDifference<UserOutline>> blacklistUsers)
        {
            if (blacklistUsers != null)
                BlacklistUsers = blacklistUsers.Select(a => a.DeepClone()).ToArray();
        }
        /// <summary>
        /// Throws NullReferenceException when x is null, since x.BlacklistUsers is read before any
        /// check.
        /// </summary>
        public RemoveBlacklistResponse(RemoveBlacklistResponse x) : this((IEnumerable<SyncDifference<UserOutline>>)(x.BlacklistUsers))
        {
        }
        static RemoveBlacklistResponse()
        {
            TypeRepository.Register(typeof(RemoveBlacklistResponse), new ComplexTypeInfo(typeof(RemoveBlacklistResponse), new RecordFieldInfo[]{new RecordFieldInfo(typeof(SyncDifference<UserOutline>[]), "blacklist_users", 0)}, 646497529, () => (new RemoveBlacklistResponse()), null));
        }
		object IRecordAccessor.Get(int index)
		{
		    switch (index)
		    {
		        case 0: return BlacklistUsers;
		        default: return null;
		    }
		}
        void IRecordAccessor.Set(int index, object value)
        {
		    switch (index)
		    {
            // Indices other than 0 are ignored; a value of another type throws
            // InvalidCastException, while null is stored as is.
            case 0: BlacklistUsers = (SyncDifference<UserOutline>[])value; break;
            }
        }
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (BlacklistUsers != null)
                BlacklistUsers.SetRepository(repository);
        }
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (BlacklistUsers != null)
                BlacklistUsers.SetRepository(repository);
        }
		IEnumerable<GeneratedCommon.Repository.SyncDifferenceItem> GeneratedCommon.Repository.ISyncDifferenceResponse.Items
		{
			get
			{
                // Yields at most one entry, keyed "BlacklistUsers"; as an iterator it reads the
                // property when enumerated, not when Items is fetched.
                if (BlacklistUsers != null) yield return new GeneratedCommon.Repository.SyncDifferenceItem("BlacklistUsers", BlacklistUsers);
			}
		}
    }
}
