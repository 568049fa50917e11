/*
 * Holds one announcement's summary as sent by the server, plus a read flag kept on the device. The
 * static constructor registers ten fields with TypeRepository under indices 0–9. Get and Set read
 * and write them by those indices, and GetNumber and SetNumber cover only the numeric, enum and
 * nullable-bool slots. IsRead is not in that field table, so index-based access never touches it.
 * IsTopOrder combines IsRead with the server's IsTopOrderIfUnread.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class AnnouncementOutline : IRecordAccessor, IRecordNumberAccessor, IIdentifiable
    {
        #region Model

        /// <summary>
        /// このアナウンスを既読にしたかどうか(端末側で管理)
        /// </summary>
        public bool IsRead { get; set; }

        /// <summary>
        /// バナー未読時に一番目に表示
        /// </summary>
        public bool IsTopOrder =>
            !IsRead && IsTopOrderIfUnread.HasValue ? IsTopOrderIfUnread.Value : false;

        #endregion

        #region Protocol

        public int Id { get; set; }

        public string Title { get; set; }

        public AnnouncementType AnnouncementType { get; set; }

        public AnnouncementCategoryType? CategoryType { get; set; }

        public DateTimeOffset DisplayDate { get; set; }

        public int Order { get; set; }

        public bool? IsImportant { get; set; }

        public int? ImageId { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// IsTopOrder uses this only while IsRead is false, and treats null as false. For example,
        /// IsRead false with true here gives IsTopOrder true, while IsRead true gives false
        /// whatever this holds.
        /// </summary>
        public bool? IsTopOrderIfUnread { get; set; }

        /// <summary>
        /// The registered factory calls this constructor, and the fields are then filled one index
        /// at a time through Set.
        /// </summary>
        public AnnouncementOutline() {}

        public AnnouncementOutline(int id, string title, AnnouncementType announcementType,
            AnnouncementCategoryType? categoryType, DateTimeOffset displayDate, int order, bool? isImportant,
            int? imageId, string description, bool? isTopOrderIfUnread)
        {
            Id = id;
            Title = title;
            AnnouncementType = announcementType;
            CategoryType = categoryType;
            DisplayDate = displayDate;
            Order = order;
            IsImportant = isImportant;
            ImageId = imageId;
            Description = description;
            IsTopOrderIfUnread = isTopOrderIfUnread;
        }

        #endregion

        #region Record

        static AnnouncementOutline()
        {
            // Each name's index must match the case labels in Get, Set, GetNumber and SetNumber,
            // so renumbering a field means editing all four. The fields flagged true are exactly
            // the ones the number accessors handle: 0, 2, 3, 5, 6, 7 and 9.
            TypeRepository.Register(typeof(AnnouncementOutline), new ComplexTypeInfo(typeof(AnnouncementOutline), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(string), "title", 1, false),
                new RecordFieldInfo(typeof(AnnouncementType), "announcement_type", 2, true),
                new RecordFieldInfo(typeof(AnnouncementCategoryType?), "category_type", 3, true),
                new RecordFieldInfo(typeof(DateTimeOffset), "display_date", 4, false),
                new RecordFieldInfo(typeof(int), "order", 5, true),
                new RecordFieldInfo(typeof(bool?), "is_important", 6, true),
                new RecordFieldInfo(typeof(int?), "image_id", 7, true),
                new RecordFieldInfo(typeof(string), "description", 8, false),
                new RecordFieldInfo(typeof(bool?), "is_top_order_if_unread", 9, true),
            }, -1164393187, () => new AnnouncementOutline(), (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            // Value-type properties come back boxed, and an index outside 0–9 returns null instead
            // of throwing.
            switch (index)
            {
                case 0: return Id;
                case 1: return Title;
                case 2: return AnnouncementType;
                case 3: return CategoryType;
                case 4: return DisplayDate;
                case 5: return Order;
                case 6: return IsImportant;
                case 7: return ImageId;
                case 8: return Description;
                case 9: return IsTopOrderIfUnread;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            // Title, DisplayDate and Description (indices 1, 4, 8) have no numeric form, so they
            // fall through to default(Number) like unknown indices.
            switch (index)
            {
                case 0: return (Number)Id;
                case 2: return (Number)(int)AnnouncementType;
                // The nullable enum goes through int? so that a null category stays null rather
                // than becoming zero.
                case 3: return (Number)(int?)CategoryType;
                case 5: return (Number)Order;
                case 6: return (Number)IsImportant;
                case 7: return (Number)ImageId;
                case 9: return (Number)IsTopOrderIfUnread;
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            // Each case unboxes straight to the field's type, so a null value in a non-nullable
            // slot throws, and an unknown index is ignored.
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: Title = (string)value; break;
                case 2: AnnouncementType = (AnnouncementType)value; break;
                case 3: CategoryType = (AnnouncementCategoryType?)value; break;
                case 4: DisplayDate = (DateTimeOffset)value; break;
                case 5: Order = (int)value; break;
                case 6: IsImportant = (bool?)value; break;
                case 7: ImageId = (int?)value; break;
                case 8: Description = (string)value; break;
                case 9: IsTopOrderIfUnread = (bool?)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 2: AnnouncementType = (AnnouncementType)(int)value; break;
                // Mirrors GetNumber by going through int? before the enum cast.
                case 3: CategoryType = (AnnouncementCategoryType?)(int?)value; break;
                case 5: Order = (int)value; break;
                case 6: IsImportant = (bool?)value; break;
                case 7: ImageId = (int?)value; break;
                case 9: IsTopOrderIfUnread = (bool?)value; break;
            }
        }

        /// <summary>
        /// Exposes the int Id as an Identity only through the interface; the public Id stays an
        /// int.
        /// </summary>
        Identity IIdentifiable.Id => Id.ToIdentity();

        #endregion
    }
}
