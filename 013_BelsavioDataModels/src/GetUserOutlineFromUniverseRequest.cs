/*
 * Carries one username string as a record whose single field can be read and written by position
 * as well as through its property. The static constructor registers the struct's layout with
 * TypeRepository, and the explicit accessors map position 0 to Username.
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
    public struct GetUserOutlineFromUniverseRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public string Username { get; set; } // username

        public GetUserOutlineFromUniverseRequest(string username)
        {
            Username = username;
        }

        static GetUserOutlineFromUniverseRequest()
        {
            // Field 0 is described as a string with the wire name "username", and the lambda
            // yields an empty instance whose Username is null. For a struct this initializer runs
            // only when a static member is touched or the declared constructor is called, not on
            // default(...).
            TypeRepository.Register(typeof (GetUserOutlineFromUniverseRequest), new ComplexTypeInfo(typeof (GetUserOutlineFromUniverseRequest), new []{new RecordFieldInfo(typeof (string), "username", 0, false)}, 1841953814, (() => new GetUserOutlineFromUniverseRequest()), null));
        } //    表示ユーザー名


        Object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0:
                    return Username;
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
        /// Because this is a struct, calling Set through the interface on a boxed copy changes only
        /// that box. Any index other than 0 is ignored without error.
        /// </summary>
        void IRecordAccessor.Set(int index, Object value)
        {
            switch(index)
            {
                case 0:
                    Username = (string)value;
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
    }
    
}
