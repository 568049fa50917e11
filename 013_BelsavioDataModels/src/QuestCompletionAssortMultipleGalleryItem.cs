/*
 * Models a quest condition asking for a number of gallery items, optionally narrowed by gallery
 * type and grade, stored as three indexed record fields. The static constructor registers the
 * field layout and factory with TypeRepository. The explicit accessors map index 0 to
 * GalleryMasterType, 1 to Grade and 2 to Count. This variant keeps no link to a master entry.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary> ギャラリー複数集め条件を表現します </summary>
    public partial class QuestCompletionAssortMultipleGalleryItem : QuestCompletion, IRecordAccessor, IRecordNumberAccessor
    {
        #region Constructors
        static QuestCompletionAssortMultipleGalleryItem()
        {
            var targetType = typeof(QuestCompletionAssortMultipleGalleryItem);
            // 23rd entry in the base class's merged type list.
            const int valId = 23;
            // Two nullable filters and a plain int count; these indices must line up with the
            // accessor switches.
            var selfFields = new[] {
                new RecordFieldInfo(typeof(int?), "gallery_master_type", 0, true),
                new RecordFieldInfo(typeof(int?), "grade", 1, true),
                new RecordFieldInfo(typeof(int), "count", 2, true),
                };
            Func<object, IRecordAccessor> valGeneric = null;
            var typeInfo = new MergedChildTypeInfo(
                typeof(QuestCompletionAssortMultipleGalleryItem),
                selfFields,
                928834719,
                () => new QuestCompletionAssortMultipleGalleryItem()
                , valId
                , valGeneric
                );
            TypeRepository.Register(targetType, typeInfo);
        }

        /// <summary>
        /// Indices 0 and 1 box to null when their value is absent. Index 2 always boxes an int, and
        /// other indices give null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.GalleryMasterType;
                case 1: return this.Grade;
                case 2: return Count;
                default:
                    {
                        break;
                    }
            }
            return null;
        }

        /// <summary>
        /// Converts int? and int to Number by index; unknown indices give default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return this.GalleryMasterType;
                case 1: return this.Grade;
                case 2: return Count;
                default:
                    {
                        break;
                    }
            }
            return default(Number);
        }

        /// <summary>
        /// Null is accepted at indices 0 and 1. Index 2 unboxes to int, so it throws on null or on
        /// a value boxed as another type.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    {
                        this.GalleryMasterType = (int?)value;
                        break;
                    }

                case 1:
                    {
                        this.Grade = (int?)value;
                        break;
                    }

                case 2:
                    {
                        Count = (int)value;
                        break;
                    }

                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Index 2 takes the Number as int, the first two as int?.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    {
                        this.GalleryMasterType = value;
                        break;
                    }

                case 1:
                    {
                        this.Grade = value;
                        break;
                    }

                case 2:
                    {
                        Count = value;
                        break;
                    }

                default:
                    {
                        break;
                    }
            }
        }


        #endregion
    }

    partial class QuestCompletionAssortMultipleGalleryItem
    {
        #region Field

        /// <summary>
        /// Fixed per class, so callers can branch on the variant without type checks.
        /// </summary>
        public override QuestCompletionType Discriminator => QuestCompletionType.AssortMultipleGalleryItem;

        #endregion
    }

    partial class QuestCompletionAssortMultipleGalleryItem
    {
        #region Constructor

        public QuestCompletionAssortMultipleGalleryItem()
        {
        }

        /// <summary>
        /// Argument order follows field indices 0, 1 and 2; for example, (null, 3, 5) sets
        /// GalleryMasterType null, Grade 3 and Count 5.
        /// </summary>
        public QuestCompletionAssortMultipleGalleryItem(int? galleryMasterType, int? grade, int count)
        {
            this.GalleryMasterType = galleryMasterType;
            Grade = grade;
            Count = count;
        }

        #endregion

        #region Field

        /// <summary> ギャラリータイプ </summary>
        public int? GalleryMasterType { get; set; }

        /// <summary> ギャラリーの等級 </summary>
        public int? Grade { get; set; }

        /// <summary> 複数個 </summary>
        public int Count { get; set; }

        #endregion
    }
}
