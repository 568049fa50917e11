/*
 * Holds an array of UserOutline entries as a record addressable by position, and passes
 * repositories on to those entries. The static constructor registers the layout with
 * TypeRepository, and the explicit accessors expose the array at position 0. The two SetRepository
 * implementations forward a SyncRepository or a MasterRepository to the array, but only when an
 * array is present.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System.Runtime.CompilerServices;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using static GeneratedCommon.Dependency.DependentExtensions;
namespace Belsavio.DataModels
{
    public struct GetUserOutlineFromUniverseResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        public UserOutline[] Users { get; set; } // users

        public GetUserOutlineFromUniverseResponse(UserOutline[] users)
        {
            Users = users;
        }

        static GetUserOutlineFromUniverseResponse()
        {
            TypeRepository.Register(typeof (GetUserOutlineFromUniverseResponse), new ComplexTypeInfo(typeof (GetUserOutlineFromUniverseResponse), new []{new RecordFieldInfo(typeof (UserOutline[]), "users", 0, false)}, -1777373144, (() => new GetUserOutlineFromUniverseResponse()), null));
        } //    ユーザー一覧


        Object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0:
                    return Users;
                default:
                    return null;
            }
        }
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                default:
                    return default(Number);
            }
        }
        /// <summary>
        /// A value that is not a UserOutline[] throws InvalidCastException. Null passes the cast
        /// and clears the list. On a boxed copy, only the box is changed.
        /// </summary>
        void IRecordAccessor.Set(int index, Object value)
        {
            switch(index)
            {
                case 0:
                    Users = (UserOutline[])value;
                    return;
                default:
                    return;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                default:
                    return;
            }
        }
        /// <summary>
        /// A null Users is skipped, so a response without a list still accepts a repository.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            if (Users != null) Users.SetRepository(repository);
        }
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (Users != null) Users.SetRepository(repository);
        }
    }
    
}
