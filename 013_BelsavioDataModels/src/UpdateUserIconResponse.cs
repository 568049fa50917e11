/*
 * Wraps the user sync difference sent back after a user icon update, stored as field 0 under the
 * name user. Each SetRepository overload hands its sync or master repository to that difference.
 * Items gives the difference to the sync step under the key User. A response with no difference
 * gets neither repository and yields no items.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;
using System.Collections.Generic;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public struct UpdateUserIconResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
    {
        public SyncDifference<User> User { get; set; }

        public UpdateUserIconResponse(SyncDifference<User> user)
        {
            this.User = user;
        }

        static UpdateUserIconResponse()
        {
            // The layout has the same shape as the profile comment response, but it is registered
            // for this type with its own number.
            TypeRepository.Register(typeof(UpdateUserIconResponse), new ComplexTypeInfo(typeof(UpdateUserIconResponse), new[]
            {
                new RecordFieldInfo(typeof(SyncDifference<User>), "user", 0, false),

            }, 1381178018, () => new UpdateUserIconResponse(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.User;
            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            }
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // A null value clears User, and a value of another type throws
                // InvalidCastException.
                case 0: this.User = (SyncDifference<User>)value; return;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            if (this.User != null) this.User.SetRepository(repository);
        }
        /// <summary>
        /// The master repository goes to the same User difference as the sync repository above, and
        /// uses the same null check.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (this.User != null) this.User.SetRepository(repository);
        }
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                // At most one item is produced, so an empty sequence means the response has no
                // user change.
                if (this.User != null) yield return new SyncDifferenceItem("User", this.User);
            }
        }
    }
}
