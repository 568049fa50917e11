/*
 * Carries one GetMastersOption value as a single-field record. The static constructor registers
 * the layout with TypeRepository, and position 0 maps to Option in the object accessors. The
 * numeric accessors hold no fields.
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
    public struct GetVipRankMastersRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public GetMastersOption Option { get; set; } // option

        public GetVipRankMastersRequest(GetMastersOption option)
        {
            Option = option;
        }

        static GetVipRankMastersRequest()
        {
            // The option is registered at index 0 with the wire name "option". The lambda gives an
            // instance with the default Option.
            TypeRepository.Register(typeof (GetVipRankMastersRequest), new ComplexTypeInfo(typeof (GetVipRankMastersRequest), new []{new RecordFieldInfo(typeof (GetMastersOption), "option", 0, false)}, 1313295360, (() => new GetVipRankMastersRequest()), null));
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
        /// The value must cast to GetMastersOption, or the call throws. Any other index returns
        /// without effect.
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
