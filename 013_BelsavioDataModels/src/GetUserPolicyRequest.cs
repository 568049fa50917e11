/*
 * Wraps a language code string as a one-field record. The static constructor registers its layout
 * with TypeRepository, and the explicit accessors read and write it at position 0. The numeric
 * accessors carry no fields.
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
    public struct GetUserPolicyRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public string LanguageCode { get; set; } // language_code

        public GetUserPolicyRequest(string languageCode)
        {
            LanguageCode = languageCode;
        }

        static GetUserPolicyRequest()
        {
            // The string is listed at index 0 under the wire name "language_code". The factory
            // lambda returns an instance whose LanguageCode is null.
            TypeRepository.Register(typeof (GetUserPolicyRequest), new ComplexTypeInfo(typeof (GetUserPolicyRequest), new []{new RecordFieldInfo(typeof (string), "language_code", 0, false)}, 1575603966, (() => new GetUserPolicyRequest()), null));
        } //    言語コード


        Object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0:
                    return LanguageCode;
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
        /// Indexes other than 0 are dropped silently, so a mismatched position loses the value
        /// instead of raising an error. A non-string value throws InvalidCastException.
        /// </summary>
        void IRecordAccessor.Set(int index, Object value)
        {
            switch(index)
            {
                case 0:
                    LanguageCode = (string)value;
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
