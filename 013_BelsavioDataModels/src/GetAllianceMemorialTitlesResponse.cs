/*
 * Holds the memorial title list returned for an alliance and exposes it as a single indexed record
 * field. The static constructor registers that field as index 0 under "memorial_titles", and
 * Get/Set address it through that index. The number accessors carry no data because the only field
 * is an array.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 記念称号一覧を取得のレスポンスモデル
    /// </summary>
    public struct GetAllianceMemorialTitlesResponse : IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>
        /// 記念称号一覧
        /// </summary>
        public MemorialTitleDetail[] MemorialTitles { get; set; }

        public GetAllianceMemorialTitlesResponse(MemorialTitleDetail[] memorialTitles)
            : this()
        {
            MemorialTitles = memorialTitles;
        }

        static GetAllianceMemorialTitlesResponse()
        {
            // The default factory leaves MemorialTitles null, so readers of a record made this way
            // must allow for a missing list.
            TypeRepository.Register(typeof(GetAllianceMemorialTitlesResponse), new ComplexTypeInfo(
                typeof(GetAllianceMemorialTitlesResponse),
                new[]
                {
                    new RecordFieldInfo(typeof(MemorialTitleDetail[]), "memorial_titles", 0, false),
                },
                -1836184457,
                () => default(GetAllianceMemorialTitlesResponse),
                (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return MemorialTitles;
            }
            return null;
        }

        /// <summary>
        /// Returns default(Number) for every index, including 0.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: MemorialTitles = (MemorialTitleDetail[])value; break;
            }
        }

        /// <summary>
        /// Ignores every call, so numeric writes never change the list.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }
    }
}
