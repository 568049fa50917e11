/*
 * Holds an array of ValiantTemplateGradeAbilityMaster entries as a one-field record. The static
 * constructor registers its layout with TypeRepository, and the explicit accessors read and write
 * the array at position 0. It implements IDependent only for MasterRepository, which it passes to
 * the array when the array is not null.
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
    public struct GetValiantTemplateGradeAbilityMastersResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public ValiantTemplateGradeAbilityMaster[] Masters { get; set; } // masters

        public GetValiantTemplateGradeAbilityMastersResponse(ValiantTemplateGradeAbilityMaster[] masters)
        {
            Masters = masters;
        }

        static GetValiantTemplateGradeAbilityMastersResponse()
        {
            // The array type is described at index 0 with the wire name "masters". The factory
            // lambda returns an instance whose Masters is null.
            TypeRepository.Register(typeof (GetValiantTemplateGradeAbilityMastersResponse), new ComplexTypeInfo(typeof (GetValiantTemplateGradeAbilityMastersResponse), new []{new RecordFieldInfo(typeof (ValiantTemplateGradeAbilityMaster[]), "masters", 0, false)}, -1300551733, (() => new GetValiantTemplateGradeAbilityMastersResponse()), null));
        } //    マスター一覧


        Object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0:
                    return Masters;
                default:
                    return null;
            }
        }
        /// <summary>
        /// There is no numeric field, so each index yields default(Number) and SetNumber ignores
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
        /// <summary>
        /// A mismatched array type throws InvalidCastException. Null is stored.
        /// </summary>
        void IRecordAccessor.Set(int index, Object value)
        {
            switch(index)
            {
                case 0:
                    Masters = (ValiantTemplateGradeAbilityMaster[])value;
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
        /// <summary>
        /// A null array is skipped, so an empty response takes the repository without error.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (Masters != null) Masters.SetRepository(repository);
        }
    }
    
}
