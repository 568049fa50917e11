/*
 * Carries three fields as a record the generic serializer fills by index: a list of ranking-event
 * outline differences, a top announcement entry and rotation banners. None of the fields are
 * numeric, so both Number accessors fall through to their defaults. Repository injection is split:
 * the sync repository reaches the outlines and the announcement, while the master repository
 * reaches the outlines and the banners. Through ISyncDifferenceResponse the outline differences
 * are also exposed as a named SyncDifferenceItem.
 */
using System.Collections.Generic;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
    public struct GetRankingEventOutlinesResponse : global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor, global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>, global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>, ISyncDifferenceResponse
    {
        public global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.RankingEventOutline>[] RankingEventOutlines { get; set; }
        public global::Belsavio.DataModels.AnnouncementOutlineEndDatePair TopAnnouncementInfo { get; set; }
        public global::Belsavio.DataModels.RotationBanner[] Banners { get; set; }
        public GetRankingEventOutlinesResponse(global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.RankingEventOutline>[] rankingEventOutlines, global::Belsavio.DataModels.AnnouncementOutlineEndDatePair topAnnouncementInfo, global::Belsavio.DataModels.RotationBanner[] banners)
        {
            RankingEventOutlines = rankingEventOutlines;
            TopAnnouncementInfo = topAnnouncementInfo;
            Banners = banners;
        }
        static GetRankingEventOutlinesResponse()
        {
            // Indexes 0 to 2 here must match the cases in Get and Set, or values land in the wrong
            // property. All three flags are false, which is why GetNumber and SetNumber have no
            // cases.
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetRankingEventOutlinesResponse), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(GetRankingEventOutlinesResponse), new global::GeneratedCommon.Reflection.RecordFieldInfo[] {new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncDifference<RankingEventOutline>[]), "ranking_event_outlines", 0, false), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.AnnouncementOutlineEndDatePair), "top_announcement_info", 1, false), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.RotationBanner[]), "banners", 2, false)}, 1009080607, () => default(GetRankingEventOutlinesResponse), null));
        }
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return RankingEventOutlines;
                case 1: return TopAnnouncementInfo;
                case 2: return Banners;
            }
            // Indexes outside 0 to 2 return null, as does an unset field, so a caller cannot tell
            // the two apart from the result alone.
            return null;
        }
        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            }
            return default(global::GeneratedCommon.Serialization.Number);
        }
        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Each case casts to the exact field type, so a value of another type throws
                // InvalidCastException; unknown indexes are ignored.
                case 0: RankingEventOutlines = (global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.RankingEventOutline>[])value; break;
                case 1: TopAnnouncementInfo = (global::Belsavio.DataModels.AnnouncementOutlineEndDatePair)value; break;
                case 2: Banners = (global::Belsavio.DataModels.RotationBanner[])value; break;
            }
        }
        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
        {
            // No field is numeric, so every index is ignored here.
            switch (index)
            {
            }
        }
        void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>.SetRepository(global::Belsavio.DataModels.SyncRepository repository)
        {
            // Banners is not given the sync repository; only the outline array and the
            // announcement pair receive it, each only when non-null.
            if (RankingEventOutlines != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.RankingEventOutline>, global::Belsavio.DataModels.SyncRepository>(RankingEventOutlines, repository);
            if (TopAnnouncementInfo != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<global::Belsavio.DataModels.SyncRepository>(TopAnnouncementInfo, repository);
        }
        void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>.SetRepository(global::Belsavio.DataModels.MasterRepository repository)
        {
            // TopAnnouncementInfo gets no master repository; the outline array and the banner
            // array do, each skipped when null.
            if (RankingEventOutlines != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.RankingEventOutline>, global::Belsavio.DataModels.MasterRepository>(RankingEventOutlines, repository);
            if (Banners != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<global::Belsavio.DataModels.RotationBanner, global::Belsavio.DataModels.MasterRepository>(Banners, repository);
        }
        /// <summary>
        /// Yields at most one item, keyed by the literal "RankingEventOutlines", which does not
        /// follow a rename of the property. The body runs lazily on enumeration, and because this
        /// is an iterator in a struct it works on a copy of the struct taken when the getter is
        /// called.
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                // A null outline array produces an empty sequence rather than an item holding
                // null.
                if (RankingEventOutlines != null)
                {
                    yield return new SyncDifferenceItem("RankingEventOutlines", RankingEventOutlines);
                }
            }
        }
    }
}
