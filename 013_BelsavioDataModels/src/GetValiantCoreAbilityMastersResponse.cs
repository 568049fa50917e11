/*
 * Holds an array of ValiantCoreAbilityMaster entries as a one-field record. The static constructor
 * registers it with TypeRepository, and the accessors expose the array at position 0. It
 * implements IDependent only for MasterRepository, which is passed on to the array when one is
 * set.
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
    public struct GetValiantCoreAbilityMastersResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public ValiantCoreAbilityMaster[] Masters { get; set; } // masters

        public GetValiantCoreAbilityMastersResponse(ValiantCoreAbilityMaster[] masters)
        {
            Masters = masters;
        }

        static GetValiantCoreAbilityMastersResponse()
        {
            // The array type is registered at index 0 with the wire name "masters". The factory
            // lambda returns an instance with a null array.
            TypeRepository.Register(typeof (GetValiantCoreAbilityMastersResponse), new ComplexTypeInfo(typeof (GetValiantCoreAbilityMastersResponse), new []{new RecordFieldInfo(typeof (ValiantCoreAbilityMaster[]), "masters", 0, false)}, 1792042715, (() => new GetValiantCoreAbilityMastersResponse()), null));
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
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                default:
                    return default(Number);
            }
        }
        /// <summary>
        /// A value of another array type throws InvalidCastException. Null passes and empties the
        /// record.
        /// </summary>
        void IRecordAccessor.Set(int index, Object value)
        {
            switch(index)
            {
                case 0:
                    Masters = (ValiantCoreAbilityMaster[])value;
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
        /// A null Masters is skipped, so an empty response accepts the repository without error.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (Masters != null) Masters.SetRepository(repository);
        }
    }
    
}
