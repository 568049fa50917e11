/*
 * Wraps the user sync difference sent back after a profile comment update and exposes it to the
 * serializer as field 0. Unlike the daily barrier response, it accepts both a sync repository and
 * a master repository, and hands each one unchanged to the User difference. Items reports the
 * difference under the key User, so a caller merging this response sees at most one item.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;
using System.Collections.Generic;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public struct UpdateProfileCommentResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
    {
        public SyncDifference<User> User { get; set; }

        public UpdateProfileCommentResponse(SyncDifference<User> user)
        {
            this.User = user;
        }

        static UpdateProfileCommentResponse()
        {
            // The factory builds a response with User null, and reading fills it through Set(0,
            // ...).
            TypeRepository.Register(typeof(UpdateProfileCommentResponse), new ComplexTypeInfo(typeof(UpdateProfileCommentResponse), new[]
            {
                new RecordFieldInfo(typeof(SyncDifference<User>), "user", 0, false),

            }, 1882453970, () => new UpdateProfileCommentResponse(), null));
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
                // A value of any other type fails the cast, and a null value clears User.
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
        /// Both overloads check for null, so a response read without a user field can still take
        /// either repository without error.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (this.User != null) this.User.SetRepository(repository);
        }
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                // The key is the property name User, not the registered name user.
                if (this.User != null) yield return new SyncDifferenceItem("User", this.User);
            }
        }
    }
}
