/*
 * Carries one GetMastersOption value as a record addressed by position. The static constructor
 * registers it with TypeRepository, and position 0 maps to Option in Get and Set. The numeric
 * accessors carry nothing.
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
    public struct GetValiantMastersRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public GetMastersOption Option { get; set; } // option

        public GetValiantMastersRequest(GetMastersOption option)
        {
            Option = option;
        }

        static GetValiantMastersRequest()
        {
            // The single field sits at index 0 under the wire name "option". The lambda yields an
            // instance with a default Option.
            TypeRepository.Register(typeof (GetValiantMastersRequest), new ComplexTypeInfo(typeof (GetValiantMastersRequest), new []{new RecordFieldInfo(typeof (GetMastersOption), "option", 0, false)}, -1829164318, (() => new GetValiantMastersRequest()), null));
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
        /// Any index besides 0 returns without effect. A value that cannot be cast to
        /// GetMastersOption throws.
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
