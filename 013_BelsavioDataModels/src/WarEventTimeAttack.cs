/*
 * The time attack war event, which extends the inherited fields with a ranking event slot id and a
 * ranking event id at indices 7 and 8. The static constructor registers all nine fields as a
 * merged child type, and the explicit accessors map each index to its property. Every int and bool
 * field, including both ranking ids, is also handled by GetNumber and SetNumber. SetRepository
 * stores the sync repository in the inherited _inventories field.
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
    /// Only this subclass, among the WarEvent types here, declares properties of its own.
    /// </summary>
    public class WarEventTimeAttack : WarEvent, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>
    {
        /// <summary>
        /// Returns TimeAttack for every instance.
        /// </summary>
        public override WarEventType Discriminator => WarEventType.TimeAttack;

        /// <summary>
        /// Filled from index 7 (ranking_event_slot_id).
        /// </summary>
        public int RankingEventSlotId { get; set; }

        /// <summary>
        /// Filled from index 8 (ranking_event_event_id).
        /// </summary>
        public int RankingEventEventId { get; set; }

        /// <summary>
        /// The registered factory calls this constructor, so both ranking ids start at 0 until Set
        /// or SetNumber fills them.
        /// </summary>
        public WarEventTimeAttack()
        {
        }

        /// <summary>
        /// Takes the seven inherited values first and then the two ranking ids, in registration
        /// order. Nothing is validated.
        /// </summary>
        public WarEventTimeAttack(int id, DateTimeOffset startDate, DateTimeOffset endDate, bool isVisible, string description, string fieldBgmName, int imageId, int rankingEventSlotId, int rankingEventEventId)
        {
            Id = id;
            StartDate = startDate;
            EndDate = endDate;
            IsVisible = isVisible;
            Description = description;
            FieldBgmName = fieldBgmName;
            ImageId = imageId;
            RankingEventSlotId = rankingEventSlotId;
            RankingEventEventId = rankingEventEventId;
        }

        static WarEventTimeAttack()
        {
            // Nine fields, 0 to 8. The five flagged true (0, 3, 6, 7 and 8) are exactly the cases
            // in GetNumber and SetNumber, so a new numeric field needs a case in both methods.
            TypeRepository.Register(typeof(WarEventTimeAttack), new MergedChildTypeInfo(typeof(WarEventTimeAttack), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 1, false),
                new RecordFieldInfo(typeof(DateTimeOffset), "end_date", 2, false),
                new RecordFieldInfo(typeof(bool), "is_visible", 3, true),
                new RecordFieldInfo(typeof(string), "description", 4, false),
                new RecordFieldInfo(typeof(string), "field_bgm_name", 5, false),
                new RecordFieldInfo(typeof(int), "image_id", 6, true),
                new RecordFieldInfo(typeof(int), "ranking_event_slot_id", 7, true),
                new RecordFieldInfo(typeof(int), "ranking_event_event_id", 8, true)
            }, 1535491942, () => new WarEventTimeAttack(), 5, null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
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
                case 7:
                    // Indices 7 and 8 return the ranking ids boxed as int.
                    return RankingEventSlotId;
                case 8:
                    return RankingEventEventId;
                default:
                    // Indices outside 0 to 8 yield null.
                    return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return (Number)Id;
                case 3:
                    return (Number)IsVisible;
                case 6:
                    return (Number)ImageId;
                case 7:
                    // For example, GetNumber(7) returns RankingEventSlotId, while GetNumber(4)
                    // hits the default branch because Description is not numeric.
                    return (Number)RankingEventSlotId;
                case 8:
                    return (Number)RankingEventEventId;
                default:
                    return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Id = (int)value;
                    break;
                case 1:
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
                case 7:
                    // Set(7, 12) stores 12, but a boxed long fails the unboxing cast with
                    // InvalidCastException.
                    RankingEventSlotId = (int)value;
                    break;
                case 8:
                    RankingEventEventId = (int)value;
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
                    IsVisible = (bool)value;
                    break;
                case 6:
                    ImageId = (int)value;
                    break;
                case 7:
                    // The Number is converted to int for both ranking ids, just as it is for Id
                    // and ImageId.
                    RankingEventSlotId = (int)value;
                    break;
                case 8:
                    RankingEventEventId = (int)value;
                    break;
            }
        }
        
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // Overwrites any repository stored earlier, with no null check.
            _inventories = repository;
        }
    }
}
