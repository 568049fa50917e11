/*
 * A record for one announcement: read state, id, title, type, display date, order, importance
 * flag, image id and description. The static constructor registers eight fields with
 * TypeRepository, giving each a name and an index. Generic record code can then create an instance
 * through New and read or write fields by index through the explicit IRecordAccessor members.
 * IIdentifiable exposes Id as an Identity. IsRead is not among the registered fields, so the index
 * accessors never read or write it.
 */
using System.Linq;
using WelneLio.Inventories;
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon;
using WelneLio.UnitEvents;
using WelneLio.ActionResults;
using OC;
using OC.Collections;
using OC.Foundation;

namespace Belsavio.DataModels
{
    /// <summary>
    /// お知らせ情報。
    /// </summary>
    public class AnnouncementOutline : IRecordAccessor, IIdentifiable
    {
        /// <summary>
        /// 既読かどうか
        /// </summary>
        public bool IsRead { get; set; }

        /// <summary>
        /// ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// タイトル
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// アナウンスタイプ
        /// </summary>
        public AnnouncementType AnnouncementType { get; set; }

        /// <summary>
        /// 表示日時
        /// </summary>
        public DateTimeOffset DisplayDate { get; set; }

        /// <summary>
        /// 表示順
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// 重要かどうか
        /// </summary>
        public bool? IsImportant { get; set; }

        /// <summary>
        /// 画像ID
        /// </summary>
        public int? ImageId { get; set; }

        /// <summary>
        /// 説明文
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Used by the New factory that is handed to the type registration.
        /// </summary>
        public AnnouncementOutline()
        {
        }

        public AnnouncementOutline(int id, string title, AnnouncementType announcementType, DateTimeOffset displayDate, int order, bool? isImportant, int? imageId, string description)
        {
            Id = id;
            Title = title;
            AnnouncementType = announcementType;
            DisplayDate = displayDate;
            Order = order;
            IsImportant = isImportant;
            ImageId = imageId;
            Description = description;
        }

        /// <summary>
        /// The copy does not carry over IsRead, so it starts as false.
        /// </summary>
        public AnnouncementOutline(AnnouncementOutline x)
            : this(x.Id, x.Title, x.AnnouncementType, x.DisplayDate, x.Order, x.IsImportant, x.ImageId, x.Description)
        {
        }

        /// <summary>
        /// Runs once, before the type is first used. Each index here must match the same case in
        /// Get and Set, or a field is read or written under the wrong name.
        /// </summary>
        static AnnouncementOutline()
        {
            TypeRepository.Register(typeof(AnnouncementOutline), new ComplexTypeInfo(typeof(AnnouncementOutline), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(string), "title", 1),
                new RecordFieldInfo(typeof(AnnouncementType), "announcement_type", 2),
                new RecordFieldInfo(typeof(DateTimeOffset), "display_date", 3),
                new RecordFieldInfo(typeof(int), "order", 4),
                new RecordFieldInfo(typeof(bool?), "is_important", 5),
                new RecordFieldInfo(typeof(int?), "image_id", 6),
                new RecordFieldInfo(typeof(string), "description", 7),
            }, 2000542435, New, (Func<object, IRecordAccessor>)null));
        }

        static AnnouncementOutline New()
        {
            return new AnnouncementOutline();
        }

        /// <summary>
        /// Indices 0 to 7 follow the registered order; any other index returns null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return Title;
                case 2: return AnnouncementType;
                case 3: return DisplayDate;
                case 4: return Order;
                case 5: return IsImportant;
                case 6: return ImageId;
                case 7: return Description;
                default: return null;
            }
        }

        /// <summary>
        /// An unknown index is ignored. A value of the wrong type throws on the cast. A null value
        /// for a non-nullable field also throws, for example Set(4, null). Set(5, null) is valid
        /// and clears IsImportant.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: Title = (string)value; break;
                case 2: AnnouncementType = (AnnouncementType)value; break;
                case 3: DisplayDate = (DateTimeOffset)value; break;
                case 4: Order = (int)value; break;
                case 5: IsImportant = (bool?)value; break;
                case 6: ImageId = (int?)value; break;
                case 7: Description = (string)value; break;
            }
        }

        /// <summary>
        /// Converts the int Id with an explicit cast to Identity.
        /// </summary>
        Identity IIdentifiable.Id
        {
            get { return (Identity)Id; }
        }
    }
}
