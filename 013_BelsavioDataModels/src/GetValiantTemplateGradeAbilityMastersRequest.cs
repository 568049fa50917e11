/*
 * Carries one GetMastersOption value as a record addressed by position. The static constructor
 * registers its layout with TypeRepository, and the accessors map position 0 to Option. Neither
 * numeric accessor touches any field.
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
    public struct GetValiantTemplateGradeAbilityMastersRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public GetMastersOption Option { get; set; } // option

        public GetValiantTemplateGradeAbilityMastersRequest(GetMastersOption option)
        {
            Option = option;
        }

        static GetValiantTemplateGradeAbilityMastersRequest()
        {
            // The field is registered at index 0 under the wire name "option". The lambda returns
            // an instance holding the default Option.
            TypeRepository.Register(typeof (GetValiantTemplateGradeAbilityMastersRequest), new ComplexTypeInfo(typeof (GetValiantTemplateGradeAbilityMastersRequest), new []{new RecordFieldInfo(typeof (GetMastersOption), "option", 0, false)}, -2038832929, (() => new GetValiantTemplateGradeAbilityMastersRequest()), null));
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
        /// A value that cannot be cast to GetMastersOption throws. Indexes other than 0 are
        /// ignored, and because this is a struct, Set on a boxed copy changes only the box.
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
