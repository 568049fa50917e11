/*
 * Carries the fetch option for a universal alliance master request as a serializable record. The
 * static constructor registers its single field with TypeRepository. Serializers then get and set
 * that field by index 0 through the accessor interfaces rather than through the property.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary>連合マスタ取得リクエスト</summary>
    [Record]
    public struct GetUniversalAllianceMastersRequest : IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>取得オプション</summary>
        public GetMastersOption Option { get; set; }

        public GetUniversalAllianceMastersRequest(GetMastersOption option)
        {
            Option = option;
        }

        static GetUniversalAllianceMastersRequest()
        {
            // Index 0 here must match the case labels in Get and Set; the false flag goes with no
            // field being handled by GetNumber.
            var fields = new[]
            {
                new RecordFieldInfo(typeof(GetMastersOption), "option", 0, false),
            };
            TypeRepository.Register(typeof(GetUniversalAllianceMastersRequest),
                new ComplexTypeInfo(typeof(GetUniversalAllianceMastersRequest), fields, -1214145091,
                    () => default(GetUniversalAllianceMastersRequest), (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Option;
                // An unknown index gives null rather than an exception.
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // An object of another type throws InvalidCastException; being a struct, only the
                // boxed copy behind the interface call is changed.
                case 0: Option = (GetMastersOption)value; break;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            // There is no numeric field, so every index yields default(Number) and SetNumber does
            // nothing.
            return default(Number);
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }
    }
}
