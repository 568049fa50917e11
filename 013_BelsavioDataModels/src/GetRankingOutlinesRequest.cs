/*
 * Carries two optional filters, a ranking target and a period type, as an indexed record. Object
 * access boxes the nullable values directly, while Number access goes through int?. An unset
 * filter therefore travels as a null number, and a set one as its integer value.
 */
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public struct GetRankingOutlinesRequest : global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor
    {
        public global::Belsavio.DataModels.RankingTarget? RankingType { get; set; }
        public global::Belsavio.DataModels.PeriodType? PeriodType { get; set; }
        public GetRankingOutlinesRequest(global::Belsavio.DataModels.RankingTarget? rankingType, global::Belsavio.DataModels.PeriodType? periodType)
        {
            RankingType = rankingType;
            PeriodType = periodType;
        }
        static GetRankingOutlinesRequest()
        {
            // Both fields are registered with the flag true, matching the nullable conversions
            // GetNumber and SetNumber perform for indexes 0 and 1.
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetRankingOutlinesRequest), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(GetRankingOutlinesRequest), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.RankingTarget?), "ranking_type", 0, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.PeriodType?), "period_type", 1, true) }, 1115134601, () => default(GetRankingOutlinesRequest), null));
        }
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                // Boxing a nullable with no value gives null, so an unset filter returns null,
                // just like an index outside 0 and 1.
                case 0: return RankingType;
                case 1: return PeriodType;
            }
            return null;
        }
        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    {
                        var rankingType = RankingType;
                        // For example, a target whose int value is 3 becomes (int?)3, while an
                        // unset RankingType stays a null int? rather than becoming 0.
                        var rankingTypeValue = rankingType == null ? default(int?) : (int)rankingType.GetValueOrDefault();
                        return (global::GeneratedCommon.Serialization.Number)rankingTypeValue;
                    }
                case 1:
                    {
                        var periodType = PeriodType;
                        // Same mapping as index 0: unset stays null, and a set period type becomes
                        // its int value.
                        var periodTypeValue = periodType == null ? default(int?) : (int)periodType.GetValueOrDefault();
                        return (global::GeneratedCommon.Serialization.Number)periodTypeValue;
                    }
            }
            return default(global::GeneratedCommon.Serialization.Number);
        }
        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Casting to the nullable type accepts null and clears the filter; a value of an
                // unrelated type throws.
                case 0: RankingType = (global::Belsavio.DataModels.RankingTarget?)value; break;
                case 1: PeriodType = (global::Belsavio.DataModels.PeriodType?)value; break;
            }
        }
        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
                case 0:
                    {
                        var rankingTypeValue = (int?)value;
                        // Nothing here checks that the integer matches a named RankingTarget, so
                        // an integer such as 99 is passed to the cast unchanged; a null number
                        // clears the filter.
                        var rankingType = rankingTypeValue == null ? default(global::Belsavio.DataModels.RankingTarget?) : (global::Belsavio.DataModels.RankingTarget)rankingTypeValue.GetValueOrDefault();
                        RankingType = rankingType;
                        break;
                    }
                case 1:
                    {
                        var periodTypeValue = (int?)value;
                        // Mirrors index 0: a null number clears PeriodType, and any other integer
                        // is cast without a check here.
                        var periodType = periodTypeValue == null ? default(global::Belsavio.DataModels.PeriodType?) : (global::Belsavio.DataModels.PeriodType)periodTypeValue.GetValueOrDefault();
                        PeriodType = periodType;
                        break;
                    }
            }
        }
    }
}
