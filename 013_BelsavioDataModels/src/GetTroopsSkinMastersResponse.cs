/*
 * Wraps the array of troops skin masters that the fetch returns as a serializable record,
 * registered with TypeRepository under field index 0. Through IDependent, a MasterRepository given
 * to SetRepository is forwarded to the masters in the array. The struct holds no repository of its
 * own.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary>討伐隊スキンマスタ取得レスポンス</summary>
    [Record]
    public struct GetTroopsSkinMastersResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        /// <summary>討伐隊スキンマスタ</summary>
        public TroopsSkinMaster[] Masters { get; set; }

        public GetTroopsSkinMastersResponse(TroopsSkinMaster[] masters)
        {
            Masters = masters;
        }

        static GetTroopsSkinMastersResponse()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(TroopsSkinMaster[]), "masters", 0, false),
            };
            TypeRepository.Register(typeof(GetTroopsSkinMastersResponse),
                new ComplexTypeInfo(typeof(GetTroopsSkinMastersResponse), fields, -1565670669,
                    () => default(GetTroopsSkinMastersResponse), (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                // The stored array reference is returned directly, not copied.
                case 0: return Masters;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Null is accepted and leaves Masters null; an object that is not a
                // TroopsSkinMaster array throws InvalidCastException.
                case 0: Masters = (TroopsSkinMaster[])value; break;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            // The only field is an array, so the number accessors have nothing to read or write.
            return default(Number);
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // A null array is skipped, so the repository is forwarded only when masters were
            // actually set.
            if (Masters != null)
                DependentExtensions.SetRepository<TroopsSkinMaster, MasterRepository>(Masters, repository);
        }
    }
}
