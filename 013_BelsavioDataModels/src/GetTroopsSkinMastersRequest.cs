/*
 * Carries the fetch option for a troops skin master request as a serializable record. The static
 * constructor registers its one field with TypeRepository. Serializers then reach that field by
 * index 0 through Get and Set instead of through the property.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary>討伐隊スキンマスタ取得リクエスト</summary>
    [Record]
    public struct GetTroopsSkinMastersRequest : IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>取得オプション</summary>
        public GetMastersOption Option { get; set; }

        public GetTroopsSkinMastersRequest(GetMastersOption option)
        {
            Option = option;
        }

        static GetTroopsSkinMastersRequest()
        {
            // Index 0 must agree with the case labels in Get and Set; the false flag fits a record
            // with no field that GetNumber handles.
            var fields = new[]
            {
                new RecordFieldInfo(typeof(GetMastersOption), "option", 0, false),
            };
            TypeRepository.Register(typeof(GetTroopsSkinMastersRequest),
                new ComplexTypeInfo(typeof(GetTroopsSkinMastersRequest), fields, 1855929291,
                    () => default(GetTroopsSkinMastersRequest), (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Option;
                // Indexes other than 0 return null rather than throwing.
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // A value of the wrong type throws InvalidCastException; on this struct the
                // assignment lands in the boxed copy the interface call is made on.
                case 0: Option = (GetMastersOption)value; break;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            // No field has a Number form, so every index yields default(Number) and SetNumber
            // leaves the record unchanged.
            return default(Number);
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }
    }
}
