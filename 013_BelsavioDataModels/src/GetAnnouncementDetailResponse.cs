/*
 * Holds the outline and the full text of one announcement as an indexed record, with index 0
 * "outline" and index 1 "detail". Get/Set route each index to its property, and the numeric
 * accessors carry nothing. When a MasterRepository arrives through IDependent, only the detail
 * object is given it, and the outline is left as it is.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 告知詳細取得のレスポンスモデル
    /// </summary>
    public struct GetAnnouncementDetailResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        /// <summary>
        /// 概要
        /// </summary>
        public AnnouncementOutline Outline { get; set; }

        /// <summary>
        /// 詳細文章
        /// </summary>
        public AnnouncementDetail Detail { get; set; }

        public GetAnnouncementDetailResponse(AnnouncementOutline outline, AnnouncementDetail detail)
            : this()
        {
            Outline = outline;
            Detail = detail;
        }

        static GetAnnouncementDetailResponse()
        {
            // The two indices here are the ones Get and Set switch on, so reordering one side
            // without the other swaps the fields.
            TypeRepository.Register(typeof(GetAnnouncementDetailResponse), new ComplexTypeInfo(
                typeof(GetAnnouncementDetailResponse),
                new[]
                {
                    new RecordFieldInfo(typeof(AnnouncementOutline), "outline", 0, false),
                    new RecordFieldInfo(typeof(AnnouncementDetail), "detail", 1, false),
                },
                91391953,
                () => default(GetAnnouncementDetailResponse),
                (Func<object, IRecordAccessor>)null));
        }

        /// <summary>
        /// An index beyond 1 gives null, which cannot be told apart from an unset Detail.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Outline;
                case 1: return Detail;
            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Outline = (AnnouncementOutline)value; break;
                case 1: Detail = (AnnouncementDetail)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }

        /// <see cref="IDependent{T}.SetRepository"/>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // The cast to object selects the SetRepository overload that takes a single object
            // rather than an array. A null Detail is skipped.
            if (Detail != null) ((object)Detail).SetRepository<MasterRepository>(repository);
        }
    }
}
