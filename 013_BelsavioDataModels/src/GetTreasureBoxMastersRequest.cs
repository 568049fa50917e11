/*
 * Carries the fetch option for a treasure box master request as a serializable record. The static
 * constructor registers the single field with TypeRepository when the type is first used.
 * Serializers then read and write that field by index 0 through the accessor interfaces rather
 * than through the property.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary>宝箱マスタ取得リクエスト</summary>
    [Record]
    public struct GetTreasureBoxMastersRequest : IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>取得オプション</summary>
        public GetMastersOption Option { get; set; }

        public GetTreasureBoxMastersRequest(GetMastersOption option)
        {
            Option = option;
        }

        static GetTreasureBoxMastersRequest()
        {
            // Index 0 here must match the case labels in Get and Set below; the false flag goes
            // with this record having no field that GetNumber handles.
            var fields = new[]
            {
                new RecordFieldInfo(typeof(GetMastersOption), "option", 0, false),
            };
            TypeRepository.Register(typeof(GetTreasureBoxMastersRequest),
                new ComplexTypeInfo(typeof(GetTreasureBoxMastersRequest), fields, -2145613217,
                    () => default(GetTreasureBoxMastersRequest), (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Option;
                // An unknown index yields null instead of throwing.
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // A value of another type throws InvalidCastException; because this is a struct, a
                // call through the interface changes the boxed copy it is made on, not the
                // caller's variable.
                case 0: Option = (GetMastersOption)value; break;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            // The record has no numeric field, so every index yields default(Number) and SetNumber
            // ignores its input.
            return default(Number);
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }
    }
}
