/*
 * Models a quest condition tied to one gallery master entry and an optional grade, as two record
 * fields that serialization reads and writes by index. The static constructor registers the field
 * layout and a parameterless factory with TypeRepository. The four explicit accessors map index 0
 * to GalleryMasterId and index 1 to Grade. A master repository must be supplied through IDependent
 * before GalleryMaster is read, since that property looks the entry up on each access.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary> ギャラリー特定取得条件を表現します </summary>
    public partial class QuestCompletionAssortGalleryItem : QuestCompletion, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        #region Constructors
        static QuestCompletionAssortGalleryItem()
        {
            var targetType = typeof(QuestCompletionAssortGalleryItem);
            // Matches this type's 1-based position, 22nd, in the base class's merged type list.
            const int valId = 22;
            // Indices 0 and 1 must match the case labels in all four accessors below. grade is
            // int? and may be absent, while gallery_master_id is a plain int.
            var selfFields = new[] {
                new RecordFieldInfo(typeof(int), "gallery_master_id", 0, true),
                new RecordFieldInfo(typeof(int?), "grade", 1, true),
                };
            Func<object, IRecordAccessor> valGeneric = null;
            // The factory builds the empty instance that Set or SetNumber then fills field by
            // field.
            var typeInfo = new MergedChildTypeInfo(
                typeof(QuestCompletionAssortGalleryItem),
                selfFields,
                529899297,
                () => new QuestCompletionAssortGalleryItem()
                , valId
                , valGeneric
                );
            TypeRepository.Register(targetType, typeInfo);
        }

        /// <summary>
        /// Boxes the field at the index. A null Grade and any index other than 0 or 1 both come
        /// back as null, so the result alone cannot tell them apart.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return GalleryMasterId;
                case 1: return this.Grade;
                default:
                    {
                        break;
                    }
            }
            return null;
        }

        /// <summary>
        /// Relies on the conversions from int and int? to Number.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return GalleryMasterId;
                case 1: return this.Grade;
                default:
                    {
                        break;
                    }
            }
            return default(Number);
        }

        /// <summary>
        /// Unboxes by index. Index 0 needs a boxed int, so a null value there throws
        /// NullReferenceException, while index 1 accepts null and clears Grade. Other indices are
        /// ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    {
                        GalleryMasterId = (int)value;
                        break;
                    }

                case 1:
                    {
                        this.Grade = (int?)value;
                        break;
                    }

                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Converts the Number back to int or int? by index; unknown indices are ignored.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    {
                        GalleryMasterId = value;
                        break;
                    }

                case 1:
                    {
                        this.Grade = value;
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

    partial class QuestCompletionAssortGalleryItem
    {
        #region Field

        public override QuestCompletionType Discriminator => QuestCompletionType.AssortGalleryItem;

        #endregion
    }

    partial class QuestCompletionAssortGalleryItem
    {
        #region Constructor

        public QuestCompletionAssortGalleryItem()
        {
        }

        public QuestCompletionAssortGalleryItem(int galleryMasterId, int? grade)
        {
            GalleryMasterId = galleryMasterId;
            Grade = grade;
        }

        #endregion

        #region Field

        /// <summary> ギャラリーのマスターID。 </summary>
        public int GalleryMasterId { get; set; }

        /// <summary> ギャラリーの等級 </summary>
        public int? Grade { get; set; }

        #endregion

        #region Dependent

        /// <summary>
        /// Re-implements the interface because the base's explicit implementation is not virtual.
        /// It writes the same protected _masters field that GalleryMaster reads through
        /// MasterRepository on every access, so a changed GalleryMasterId is picked up on the next
        /// read.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) => this._masters = repository;

        #endregion

        #region Relation Member

        /// <summary> ギャラリーのマスター。 </summary>
        public GalleryMaster GalleryMaster => this.MasterRepository.GetGallery(GalleryMasterId);

        #endregion
    }
}
