/*
 * Holds an array of ValiantSkuGroupMaster entries as a record with one position. The static
 * constructor registers it with TypeRepository, and the explicit accessors map position 0 to
 * Masters. It accepts only a MasterRepository, which it forwards to the array when one is set.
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
    public struct GetValiantSkuGroupMastersResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public ValiantSkuGroupMaster[] Masters { get; set; } // masters

        public GetValiantSkuGroupMastersResponse(ValiantSkuGroupMaster[] masters)
        {
            Masters = masters;
        }

        static GetValiantSkuGroupMastersResponse()
        {
            // The array type is registered at index 0 with the wire name "masters". The lambda
            // returns an instance with a null array.
            TypeRepository.Register(typeof (GetValiantSkuGroupMastersResponse), new ComplexTypeInfo(typeof (GetValiantSkuGroupMastersResponse), new []{new RecordFieldInfo(typeof (ValiantSkuGroupMaster[]), "masters", 0, false)}, 572630315, (() => new GetValiantSkuGroupMastersResponse()), null));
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
        /// A different array type throws InvalidCastException. Null is accepted and clears the
        /// list.
        /// </summary>
        void IRecordAccessor.Set(int index, Object value)
        {
            switch(index)
            {
                case 0:
                    Masters = (ValiantSkuGroupMaster[])value;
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
        /// A missing array is skipped, so the call is harmless on an empty response.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (Masters != null) Masters.SetRepository(repository);
        }
    }
    
}
