/*
 * Carries rotation banners, announcement outlines and a SyncDifference of announcement state as
 * three indexed record fields, 0 to 2. Get/Set reach each field by index, and the numeric
 * accessors hold nothing. A MasterRepository supplied through IDependent goes only to the banner
 * array. ISyncDifferenceResponse exposes the announcement state difference under the property's
 * name.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;
using System;
using System.Collections.Generic;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 告知概要一覧取得のレスポンスモデル
    /// </summary>
    public struct GetAnnouncementOutlinesResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>, ISyncDifferenceResponse
    {
        /// <summary>
        /// ローテーションバナー
        /// </summary>
        public RotationBanner[] Banners { get; set; }

        /// <summary>
        /// 概要
        /// </summary>
        public AnnouncementOutline[] Outlines { get; set; }

        /// <summary>
        /// 告知の状態情報
        /// </summary>
        public SyncDifference<AnnouncementInfo> AnnouncementInfo { get; set; }

        /// <summary>
        /// All three values may be null, and the later hooks check Banners and AnnouncementInfo for
        /// null before using them.
        /// </summary>
        public GetAnnouncementOutlinesResponse(RotationBanner[] banners, AnnouncementOutline[] outlines, SyncDifference<AnnouncementInfo> announcementInfo)
            : this()
        {
            Banners = banners;
            Outlines = outlines;
            AnnouncementInfo = announcementInfo;
        }

        static GetAnnouncementOutlinesResponse()
        {
            TypeRepository.Register(typeof(GetAnnouncementOutlinesResponse), new ComplexTypeInfo(
                typeof(GetAnnouncementOutlinesResponse),
                new[]
                {
                    new RecordFieldInfo(typeof(RotationBanner[]), "banners", 0, false),
                    new RecordFieldInfo(typeof(AnnouncementOutline[]), "outlines", 1, false),
                    new RecordFieldInfo(typeof(SyncDifference<AnnouncementInfo>), "announcement_info", 2, false),
                },
                1605028332,
                () => default(GetAnnouncementOutlinesResponse),
                (Func<object, IRecordAccessor>)null));
        }

        /// <summary>
        /// Ends in a default branch instead of a return after the switch, and either way any index
        /// outside 0 to 2 yields null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Banners;
                case 1: return Outlines;
                case 2: return AnnouncementInfo;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            return default(Number);
        }

        /// <summary>
        /// Values are cast to the exact field type, so a SyncDifference of a different item type
        /// throws InvalidCastException.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Banners = (RotationBanner[])value; break;
                case 1: Outlines = (AnnouncementOutline[])value; break;
                case 2: AnnouncementInfo = (SyncDifference<AnnouncementInfo>)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }

        /// <see cref="IDependent{T}.SetRepository"/>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // Only Banners is forwarded, and Outlines and AnnouncementInfo never receive the
            // repository here.
            if (Banners != null) Banners.SetRepository<RotationBanner, MasterRepository>(repository);
        }

        /// <see cref="ISyncDifferenceResponse.Items"/>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                // Yields at most one item, keyed "AnnouncementInfo" by nameof, so renaming the
                // property changes the key. A null difference gives an empty sequence. As an
                // iterator inside a struct, it works on a copy taken when the property is read, so
                // a later assignment to AnnouncementInfo does not reach a sequence already
                // obtained.
                if (AnnouncementInfo != null) yield return new SyncDifferenceItem(nameof(AnnouncementInfo), AnnouncementInfo);
            }
        }
    }
}
