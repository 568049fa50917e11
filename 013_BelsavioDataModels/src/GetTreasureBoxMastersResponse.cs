/*
 * Wraps the array of treasure box masters that the fetch returns as a serializable record,
 * registered with TypeRepository so that serializers address the array by index 0. Through
 * IDependent, a MasterRepository given to SetRepository is passed on to the masters in the array.
 * The struct itself keeps no reference to the repository.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary>宝箱マスタ取得レスポンス</summary>
    [Record]
    public struct GetTreasureBoxMastersResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        /// <summary>宝箱マスタ</summary>
        public TreasureBoxMaster[] Masters { get; set; }

        public GetTreasureBoxMastersResponse(TreasureBoxMaster[] masters)
        {
            Masters = masters;
        }

        static GetTreasureBoxMastersResponse()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(TreasureBoxMaster[]), "masters", 0, false),
            };
            TypeRepository.Register(typeof(GetTreasureBoxMastersResponse),
                new ComplexTypeInfo(typeof(GetTreasureBoxMastersResponse), fields, -508014837,
                    () => default(GetTreasureBoxMastersResponse), (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                // The array comes back as is, so a caller that changes its elements changes the
                // ones this response holds.
                case 0: return Masters;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // A null value is accepted and leaves Masters null; an object that is not a
                // TreasureBoxMaster array throws InvalidCastException.
                case 0: Masters = (TreasureBoxMaster[])value; break;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            // The only field is an array, so there is no numeric value to read, and SetNumber has
            // nothing to write.
            return default(Number);
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // A null array is skipped, so a response read without masters can still be given a
            // repository without a call on null.
            if (Masters != null)
                DependentExtensions.SetRepository<TreasureBoxMaster, MasterRepository>(Masters, repository);
        }
    }
}
