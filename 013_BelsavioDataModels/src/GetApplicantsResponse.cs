/*
 * Holds the users who have applied to join an alliance as an indexed record with one array field,
 * index 0 "applicants", read and written by Get/Set. It takes a SyncRepository and a
 * MasterRepository through separate IDependent implementations and passes each to the applicant
 * array on its own call. The numeric accessors carry nothing.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 入会申請者一覧取得のレスポンスモデル
    /// </summary>
    public struct GetApplicantsResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        /// <summary>
        /// 同盟参加申請者
        /// </summary>
        public UserForAlliance[] Applicants { get; set; }

        public GetApplicantsResponse(UserForAlliance[] applicants)
            : this()
        {
            Applicants = applicants;
        }

        static GetApplicantsResponse()
        {
            TypeRepository.Register(typeof(GetApplicantsResponse), new ComplexTypeInfo(
                typeof(GetApplicantsResponse),
                new[]
                {
                    new RecordFieldInfo(typeof(UserForAlliance[]), "applicants", 0, false),
                },
                1210604022,
                () => default(GetApplicantsResponse),
                (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Applicants;
            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Stores the given array reference. A null value clears the list, and an array of
                // another type throws InvalidCastException.
                case 0: Applicants = (UserForAlliance[])value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }

        /// <see cref="IDependent{T}.SetRepository"/>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // Each repository arrives on its own call, so an array that has received only one of
            // them holds only that one. A null list skips forwarding.
            if (Applicants != null) Applicants.SetRepository<UserForAlliance, SyncRepository>(repository);
        }

        /// <see cref="IDependent{T}.SetRepository"/>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // Uses the same null guard as the SyncRepository path, with the element type
            // UserForAlliance fixed in both calls.
            if (Applicants != null) Applicants.SetRepository<UserForAlliance, MasterRepository>(repository);
        }
    }
}
