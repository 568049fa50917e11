/*
 * Wraps the array of universal alliance masters that the fetch returns as a serializable record,
 * registered with TypeRepository so that serializers reach the array at index 0. Through
 * IDependent, the MasterRepository given to SetRepository is handed on to the masters in the
 * array. The response keeps no repository reference itself.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary>連合マスタ取得レスポンス</summary>
    [Record]
    public struct GetUniversalAllianceMastersResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        /// <summary>連合マスタ</summary>
        public UniversalAllianceMaster[] Masters { get; set; }

        public GetUniversalAllianceMastersResponse(UniversalAllianceMaster[] masters)
        {
            Masters = masters;
        }

        static GetUniversalAllianceMastersResponse()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(UniversalAllianceMaster[]), "masters", 0, false),
            };
            TypeRepository.Register(typeof(GetUniversalAllianceMastersResponse),
                new ComplexTypeInfo(typeof(GetUniversalAllianceMastersResponse), fields, 1033743755,
                    () => default(GetUniversalAllianceMastersResponse), (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                // The array is returned as stored, so later changes to its elements are shared
                // with this response.
                case 0: return Masters;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // A null value leaves Masters null; an object that is not a
                // UniversalAllianceMaster array throws InvalidCastException.
                case 0: Masters = (UniversalAllianceMaster[])value; break;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            // The only field is an array, so no index has a Number value, and SetNumber is a
            // no-op.
            return default(Number);
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // A null array is skipped, so SetRepository is safe to call on a response that carries
            // no masters.
            if (Masters != null)
                DependentExtensions.SetRepository<UniversalAllianceMaster, MasterRepository>(Masters, repository);
        }
    }
}
