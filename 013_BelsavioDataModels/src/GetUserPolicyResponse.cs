/*
 * Wraps a user policy text as a one-field record. The static constructor registers the layout with
 * TypeRepository, and the explicit accessors expose the string at position 0. The numeric
 * accessors hold nothing.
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
    public struct GetUserPolicyResponse : IRecordAccessor, IRecordNumberAccessor
    {
        public string UserPolicy { get; set; } // user_policy

        public GetUserPolicyResponse(string userPolicy)
        {
            UserPolicy = userPolicy;
        }

        static GetUserPolicyResponse()
        {
            // The field is registered as a string at index 0 with the wire name "user_policy". The
            // lambda builds an instance whose UserPolicy is null.
            TypeRepository.Register(typeof (GetUserPolicyResponse), new ComplexTypeInfo(typeof (GetUserPolicyResponse), new []{new RecordFieldInfo(typeof (string), "user_policy", 0, false)}, -1143997620, (() => new GetUserPolicyResponse()), null));
        } //    ユーザー管理方針


        Object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0:
                    return UserPolicy;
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
        /// Only position 0 is writable, and any other index returns without effect. A value that is
        /// not a string throws InvalidCastException, while null is stored as is.
        /// </summary>
        void IRecordAccessor.Set(int index, Object value)
        {
            switch(index)
            {
                case 0:
                    UserPolicy = (string)value;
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
