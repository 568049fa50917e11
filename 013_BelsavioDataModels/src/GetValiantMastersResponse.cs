/*
 * Holds an array of ValiantMaster entries as a one-field record. The static constructor registers
 * the layout with TypeRepository, and the accessors read and write the array at position 0. Only a
 * MasterRepository can be handed down, and it reaches the array only when one is present.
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
    public struct GetValiantMastersResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public ValiantMaster[] Masters { get; set; } // masters

        public GetValiantMastersResponse(ValiantMaster[] masters)
        {
            Masters = masters;
        }

        static GetValiantMastersResponse()
        {
            // The array is described at index 0 with the wire name "masters". The lambda gives an
            // instance with Masters null.
            TypeRepository.Register(typeof (GetValiantMastersResponse), new ComplexTypeInfo(typeof (GetValiantMastersResponse), new []{new RecordFieldInfo(typeof (ValiantMaster[]), "masters", 0, false)}, -522762005, (() => new GetValiantMastersResponse()), null));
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
        /// No numeric fields exist, so each index yields default(Number).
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
        /// A non-matching array type throws InvalidCastException. Null is stored.
        /// </summary>
        void IRecordAccessor.Set(int index, Object value)
        {
            switch(index)
            {
                case 0:
                    Masters = (ValiantMaster[])value;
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
        /// The repository is forwarded only when there is an array.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (Masters != null) Masters.SetRepository(repository);
        }
    }
    
}
