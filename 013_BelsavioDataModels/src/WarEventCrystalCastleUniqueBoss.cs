/*
 * One war event variant, told apart by its Discriminator, that adds no fields of its own to the
 * inherited id, dates, visibility flag, texts and image id. The static constructor registers seven
 * indexed fields as a merged child type. Get and Set map those indices to the inherited
 * properties, and the number accessors cover only the int and bool fields at 0, 3 and 6.
 * SetRepository stores the sync repository in the inherited _inventories field.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    /// <summary>
    /// Implements the record and number accessors explicitly, so they are reached only through the
    /// interfaces.
    /// </summary>
    public class WarEventCrystalCastleUniqueBoss : WarEvent, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>
    {
        /// <summary>
        /// This fixed value lets code holding a WarEvent tell this variant apart from the other
        /// WarEvent subclasses.
        /// </summary>
        public override WarEventType Discriminator => WarEventType.CrystalCastleUniqueBoss;

        public WarEventCrystalCastleUniqueBoss()
        {
        }

        /// <summary>
        /// Assigns only inherited properties and checks nothing, so an EndDate earlier than
        /// StartDate is kept as given.
        /// </summary>
        public WarEventCrystalCastleUniqueBoss(int id, DateTimeOffset startDate, DateTimeOffset endDate, bool isVisible, string description, string fieldBgmName, int imageId)
        {
            Id = id;
            StartDate = startDate;
            EndDate = endDate;
            IsVisible = isVisible;
            Description = description;
            FieldBgmName = fieldBgmName;
            ImageId = imageId;
        }

        static WarEventCrystalCastleUniqueBoss()
        {
            // Field indices here must stay in step with every switch below. The fields flagged
            // true (0, 3 and 6) are exactly those handled by GetNumber and SetNumber.
            TypeRepository.Register(typeof(WarEventCrystalCastleUniqueBoss), new MergedChildTypeInfo(typeof(WarEventCrystalCastleUniqueBoss), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 1, false),
                new RecordFieldInfo(typeof(DateTimeOffset), "end_date", 2, false),
                new RecordFieldInfo(typeof(bool), "is_visible", 3, true),
                new RecordFieldInfo(typeof(string), "description", 4, false),
                new RecordFieldInfo(typeof(string), "field_bgm_name", 5, false),
                new RecordFieldInfo(typeof(int), "image_id", 6, true)
            }, -51396849, () => new WarEventCrystalCastleUniqueBoss(), 1, null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    // Values come back boxed, and callers unbox with the exact type: int for index
                    // 0, DateTimeOffset for index 1.
                    return Id;
                case 1:
                    return StartDate;
                case 2:
                    return EndDate;
                case 3:
                    return IsVisible;
                case 4:
                    return Description;
                case 5:
                    return FieldBgmName;
                case 6:
                    return ImageId;
                default:
                    return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    // Indices 1, 2, 4 and 5 are not numeric and fall through to default(Number).
                    return (Number)Id;
                case 3:
                    return (Number)IsVisible;
                case 6:
                    return (Number)ImageId;
            }
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Id = (int)value;
                    break;
                case 1:
                    // The unboxing cast needs a boxed DateTimeOffset. A DateTime here throws
                    // InvalidCastException.
                    StartDate = (DateTimeOffset)value;
                    break;
                case 2:
                    EndDate = (DateTimeOffset)value;
                    break;
                case 3:
                    IsVisible = (bool)value;
                    break;
                case 4:
                    Description = (string)value;
                    break;
                case 5:
                    FieldBgmName = (string)value;
                    break;
                case 6:
                    ImageId = (int)value;
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    Id = (int)value;
                    break;
                case 3:
                    // Converts the Number back to bool for the visibility flag.
                    IsVisible = (bool)value;
                    break;
                case 6:
                    ImageId = (int)value;
                    break;
            }
        }

        /// <summary>
        /// Overwrites any repository stored earlier. No null check is made.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
        }
    }
}
