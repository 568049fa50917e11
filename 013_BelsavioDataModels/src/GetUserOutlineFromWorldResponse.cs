/*
 * Holds an array of UserOutlineForWorldSearch entries as a one-field record and hands repositories
 * down to them. The static constructor registers the layout with TypeRepository, and position 0
 * maps to Users in both Get and Set. Both SetRepository implementations forward the given
 * SyncRepository or MasterRepository to the array, but only when it is non-null.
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
    public struct GetUserOutlineFromWorldResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        public UserOutlineForWorldSearch[] Users { get; set; } // users

        public GetUserOutlineFromWorldResponse(UserOutlineForWorldSearch[] users)
        {
            Users = users;
        }

        static GetUserOutlineFromWorldResponse()
        {
            TypeRepository.Register(typeof (GetUserOutlineFromWorldResponse), new ComplexTypeInfo(typeof (GetUserOutlineFromWorldResponse), new []{new RecordFieldInfo(typeof (UserOutlineForWorldSearch[]), "users", 0, false)}, 30120922, (() => new GetUserOutlineFromWorldResponse()), null));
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
        /// <summary>
        /// No field is numeric, so every index yields default(Number), and SetNumber below ignores
        /// every call.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                default:
                    return default(Number);
            }
        }
        void IRecordAccessor.Set(int index, Object value)
        {
            switch(index)
            {
                case 0:
                    // A wrong element type throws InvalidCastException. Null is accepted and
                    // leaves the record without a list.
                    Users = (UserOutlineForWorldSearch[])value;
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
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            if (Users != null) Users.SetRepository(repository);
        }
        /// <summary>
        /// This has the same null guard as the SyncRepository overload. Both forward to the same
        /// array, so a caller may supply either repository or both.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (Users != null) Users.SetRepository(repository);
        }
    }
    
}
