/*
 * Carries the option that says which range of alliance mission masters to fetch, as an indexed
 * record with one field, index 0 "option". Get/Set read and write it by that index. The numeric
 * accessors do nothing, so the option travels only through the object path.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 同盟ミッションマスタ一覧のリクエストモデル
    /// </summary>
    public struct GetAllianceMissionMastersRequest : IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>
        /// 取得するマスタの範囲
        /// </summary>
        public GetMastersOption Option { get; set; }

        public GetAllianceMissionMastersRequest(GetMastersOption option)
            : this()
        {
            Option = option;
        }

        static GetAllianceMissionMastersRequest()
        {
            // The default factory gives a record whose Option is default(GetMastersOption).
            TypeRepository.Register(typeof(GetAllianceMissionMastersRequest), new ComplexTypeInfo(
                typeof(GetAllianceMissionMastersRequest),
                new[]
                {
                    new RecordFieldInfo(typeof(GetMastersOption), "option", 0, false),
                },
                -1214194216,
                () => default(GetAllianceMissionMastersRequest),
                (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Option;
            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            return default(Number);
        }

        /// <summary>
        /// The value must be a GetMastersOption, and a different type throws InvalidCastException.
        /// Any index but 0 is ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Option = (GetMastersOption)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }
    }
}
