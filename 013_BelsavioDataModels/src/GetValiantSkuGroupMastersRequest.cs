/*
 * Carries one GetMastersOption value as a one-field record. The static constructor registers the
 * layout with TypeRepository, and position 0 is the only position the accessors read or write.
 * GetNumber returns default(Number) for every index.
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
    public struct GetValiantSkuGroupMastersRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public GetMastersOption Option { get; set; } // option

        public GetValiantSkuGroupMastersRequest(GetMastersOption option)
        {
            Option = option;
        }

        static GetValiantSkuGroupMastersRequest()
        {
            // The option is listed at index 0 as "option". The factory lambda creates an instance
            // whose Option is the default for its type.
            TypeRepository.Register(typeof (GetValiantSkuGroupMastersRequest), new ComplexTypeInfo(typeof (GetValiantSkuGroupMastersRequest), new []{new RecordFieldInfo(typeof (GetMastersOption), "option", 0, false)}, -1566589950, (() => new GetValiantSkuGroupMastersRequest()), null));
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
        /// The value must cast to GetMastersOption, or the call throws. Indexes other than 0 are
        /// dropped without error.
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
