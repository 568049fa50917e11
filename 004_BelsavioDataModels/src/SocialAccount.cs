/*
 * Pairs a SocialType with an access token string and registers both with TypeRepository as fields
 * 0 and 1. The Get and Set accessors map those indices to the two properties.
 */
using System;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class SocialAccount : IRecordAccessor
    {
        public SocialType Type {
            get; set;
        }
        public String AccessToken {
            get; set;
        }

        public SocialAccount() {
        }
        public SocialAccount(SocialType type, String accessToken) {
            Type = type;
            AccessToken = accessToken;
        }
        /// <summary>
        /// The copy shares the same token string. Strings are immutable, so this shared reference
        /// cannot be changed through either object.
        /// </summary>
        public SocialAccount(SocialAccount x)
            : this(x.Type, x.AccessToken) {
        }

        static SocialAccount() {
            var fields = new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(SocialType), "type", 0),
                new RecordFieldInfo(typeof(String), "access_token", 1),
            };
            TypeRepository.Register(typeof(SocialAccount),
                new ComplexTypeInfo(typeof(SocialAccount), fields, -2013002760, new Func<Object>(New), (Func<Object, IRecordAccessor>)null));
        }
        private static SocialAccount New() {
            return new SocialAccount();
        }

        Object IRecordAccessor.Get(Int32 index) {
            switch (index) {
                case 0: return Type;
                case 1: return AccessToken;
                default: return null;
            }
        }
        /// <summary>
        /// Index 1 accepts null, because String is a reference type.
        /// </summary>
        void IRecordAccessor.Set(Int32 index, Object value) {
            switch (index) {
                case 0: Type = (SocialType)value; break;
                case 1: AccessToken = (String)value; break;
            }
        }
    }
}
