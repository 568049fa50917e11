/*
 * Response record holding one SyncDifference<User>, read and written by field index through
 * reflection accessors and registered with TypeRepository in its static constructor. After it is
 * filled, repositories handed to either SetRepository method pass down to User, and Items reports
 * User as a labelled sync difference when it is present.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;
using System.Collections.Generic;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    #region Response

    public struct UpdateUserMemorialTitleResponse : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, GeneratedCommon.IDependent<SyncRepository>, GeneratedCommon.IDependent<MasterRepository>, GeneratedCommon.Repository.ISyncDifferenceResponse
    {

        /// <summary>
        /// User
        /// </summary>
        public SyncDifference<User> User { get; set; }
        public UpdateUserMemorialTitleResponse(SyncDifference<User> user)
        {
            this.User = user;
        }
        static UpdateUserMemorialTitleResponse()
        {
            // Field index 0 is registered under the wire name user, and Get and Set use that same
            // index 0. Renumbering one side without the other makes the serializer read or write
            // the wrong member. The parameterless factory yields a struct whose User is null.
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(UpdateUserMemorialTitleResponse), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(UpdateUserMemorialTitleResponse), new GeneratedCommon.Reflection.RecordFieldInfo[]{
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(SyncDifference<User>), "user", 0, false)
			}
, -1009871461, ()=>new UpdateUserMemorialTitleResponse(), null));
        }
        #region IRecordAccessor implementations
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return User;
            }
            return null;
        }

        /// <summary>
        /// There are no numeric fields, so every index returns default(Number).
        /// </summary>
        Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            }
            return default(Number);
        }
        /// <summary>
        /// Because this is a struct, Set through the interface changes the boxed copy it was called
        /// on, not a variable that copy came from. A value of another type throws on the cast, and
        /// unknown indexes are ignored.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: User = (SyncDifference<User>)value; break;
            }
        }
        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }
        #endregion
        /// <summary>
        /// A null User is skipped, so repositories can be set on a response that carries no user
        /// change.
        /// </summary>
        void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            if (User != null) User.SetRepository(repository);
        }

        void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (User != null) User.SetRepository(repository);
        }

        /// <summary>
        /// Yields nothing when User is null, and otherwise one item labelled User. The struct
        /// iterator works on a copy of the struct taken when Items is read.
        /// </summary>
        IEnumerable<GeneratedCommon.Repository.SyncDifferenceItem> GeneratedCommon.Repository.ISyncDifferenceResponse.Items
        {get{
            if (User != null) yield return new GeneratedCommon.Repository.SyncDifferenceItem("User", User);
        }
        }
    }
    #endregion
}
