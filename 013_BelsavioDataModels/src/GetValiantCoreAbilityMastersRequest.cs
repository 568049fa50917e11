/*
 * Carries one GetMastersOption value as a record. The static constructor registers the layout with
 * TypeRepository, and the explicit accessors read and write the option at position 0. The numeric
 * accessors have no fields, so GetNumber returns default(Number) and SetNumber does nothing.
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
    public struct GetValiantCoreAbilityMastersRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public GetMastersOption Option { get; set; } // option

        public GetValiantCoreAbilityMastersRequest(GetMastersOption option)
        {
            Option = option;
        }

        static GetValiantCoreAbilityMastersRequest()
        {
            // The option is registered at index 0 under the wire name "option". The lambda gives
            // an instance whose Option holds the default for its type.
            TypeRepository.Register(typeof (GetValiantCoreAbilityMastersRequest), new ComplexTypeInfo(typeof (GetValiantCoreAbilityMastersRequest), new []{new RecordFieldInfo(typeof (GetMastersOption), "option", 0, false)}, -1203066815, (() => new GetValiantCoreAbilityMastersRequest()), null));
        } //    取得対象オプション


        Object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0:
                    return Option;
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
        /// The value must convert to GetMastersOption by cast, or the call throws. Indexes other
        /// than 0 are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, Object value)
        {
            switch(index)
            {
                case 0:
                    Option = (GetMastersOption)value;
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
