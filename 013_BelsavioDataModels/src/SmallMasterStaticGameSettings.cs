/*
 * Carries game-wide settings as one SmallMaster record: an enum, a nested InvitationSettings
 * object and several integer values. The static constructor registers nine fields, indexed 0
 * through 8 in the same order as the constructor parameters, and all four accessor switches use
 * those indexes. Index 3 is the only non-numeric field. GetNumber and SetNumber therefore skip it
 * and cover the other eight, converting the SerializationMode enum through int in both directions.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class SmallMasterStaticGameSettings : SmallMaster, IRecordAccessor, IRecordNumberAccessor
    {
        public override SmallMasterType Discriminator => SmallMasterType.StaticGameSettings;

        public SerializationMode FieldSerializationMode { get; set; }

        public int StrongholdGradeForHintButtonHide { get; set; }

        public InvitationSettings InvitationSettings { get; set; }

        public int TimeSynchronizationInterval { get; set; }

        public int RecommendedSkuItemForcePickupSeconds { get; set; }

        public int ColosseumRankingEventPreparationSeconds { get; set; }

        public int ColosseumRankingEventResultDisplaySeconds { get; set; }

        public int GetColosseumRankingEventProgressIntervalSeconds { get; set; }

        /// <summary>
        /// The factory passed to TypeRepository.Register calls this constructor, so it must stay
        /// parameterless.
        /// </summary>
        public SmallMasterStaticGameSettings()
        {
        }

        /// <summary>
        /// Arguments come in the same order as the registered field indexes, from id at 0 to the
        /// progress interval at 8.
        /// </summary>
        public SmallMasterStaticGameSettings(int id, SerializationMode fieldSerializationMode, int strongholdGradeForHintButtonHide, InvitationSettings invitationSettings, int timeSynchronizationInterval, int recommendedSkuItemForcePickupSeconds, int colosseumRankingEventPreparationSeconds, int colosseumRankingEventResultDisplaySeconds, int getColosseumRankingEventProgressIntervalSeconds)
        {
            Id = id;
            FieldSerializationMode = fieldSerializationMode;
            StrongholdGradeForHintButtonHide = strongholdGradeForHintButtonHide;
            InvitationSettings = invitationSettings;
            TimeSynchronizationInterval = timeSynchronizationInterval;
            RecommendedSkuItemForcePickupSeconds = recommendedSkuItemForcePickupSeconds;
            ColosseumRankingEventPreparationSeconds = colosseumRankingEventPreparationSeconds;
            ColosseumRankingEventResultDisplaySeconds = colosseumRankingEventResultDisplaySeconds;
            GetColosseumRankingEventProgressIntervalSeconds = getColosseumRankingEventProgressIntervalSeconds;
        }

        static SmallMasterStaticGameSettings()
        {
            // Runs once, on first use of the type. In each RecordFieldInfo the boolean is false
            // only for invitation_settings, which is the same field the numeric accessors leave
            // out. Any added field needs an entry here and a case with the same index in every
            // switch.
            TypeRepository.Register(typeof(SmallMasterStaticGameSettings), new MergedChildTypeInfo(typeof(SmallMasterStaticGameSettings), new RecordFieldInfo[]{new RecordFieldInfo(typeof(int), "id", 0, true), new RecordFieldInfo(typeof(SerializationMode), "field_serialization_mode", 1, true), new RecordFieldInfo(typeof(int), "stronghold_grade_for_hint_button_hide", 2, true), new RecordFieldInfo(typeof(InvitationSettings), "invitation_settings", 3, false), new RecordFieldInfo(typeof(int), "time_synchronization_interval", 4, true), new RecordFieldInfo(typeof(int), "recommended_sku_item_force_pickup_seconds", 5, true), new RecordFieldInfo(typeof(int), "colosseum_ranking_event_preparation_seconds", 6, true), new RecordFieldInfo(typeof(int), "colosseum_ranking_event_result_display_seconds", 7, true), new RecordFieldInfo(typeof(int), "get_colosseum_ranking_event_progress_interval_seconds", 8, true)}, 1532049372, () => new SmallMasterStaticGameSettings(), 18));
        }

        // GeneratedCommon.Reflection.IRecordAccessor

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                return Id;

                case 1:
                // Returned boxed as SerializationMode, not as int, unlike in GetNumber.
                return FieldSerializationMode;

                case 2:
                return StrongholdGradeForHintButtonHide;

                case 3:
                return InvitationSettings;

                case 4:
                return TimeSynchronizationInterval;

                case 5:
                return RecommendedSkuItemForcePickupSeconds;

                case 6:
                return ColosseumRankingEventPreparationSeconds;

                case 7:
                return ColosseumRankingEventResultDisplaySeconds;

                case 8:
                return GetColosseumRankingEventProgressIntervalSeconds;

            }
            // An out-of-range index gives null rather than an exception.
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                return Id;

                case 1:
                // C# has no implicit conversion from an enum to int, so the value is cast before
                // it becomes a Number.
                return (int)FieldSerializationMode;

                case 2:
                return StrongholdGradeForHintButtonHide;

                // There is no case 3. InvitationSettings is an object, so GetNumber(3) falls
                // through to default(Number) just as an unknown index would.
                case 4:
                return TimeSynchronizationInterval;

                case 5:
                return RecommendedSkuItemForcePickupSeconds;

                case 6:
                return ColosseumRankingEventPreparationSeconds;

                case 7:
                return ColosseumRankingEventResultDisplaySeconds;

                case 8:
                return GetColosseumRankingEventProgressIntervalSeconds;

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
                // Set expects the boxed enum, while SetNumber below takes the integer form
                // instead.
                FieldSerializationMode = (SerializationMode)value;
                break;

                case 2:
                StrongholdGradeForHintButtonHide = (int)value;
                break;

                case 3:
                // A null value clears the nested settings, and a value of any other type throws
                // InvalidCastException.
                InvitationSettings = (InvitationSettings)value;
                break;

                case 4:
                // The int cases unbox, so passing null or a boxed long throws.
                TimeSynchronizationInterval = (int)value;
                break;

                case 5:
                RecommendedSkuItemForcePickupSeconds = (int)value;
                break;

                case 6:
                ColosseumRankingEventPreparationSeconds = (int)value;
                break;

                case 7:
                ColosseumRankingEventResultDisplaySeconds = (int)value;
                break;

                case 8:
                GetColosseumRankingEventProgressIntervalSeconds = (int)value;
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

                case 1:
                // Number is first converted to int and then cast to the enum. Any integer is
                // accepted, including one that matches no named SerializationMode member.
                FieldSerializationMode = (SerializationMode)(int)value;
                break;

                case 2:
                StrongholdGradeForHintButtonHide = (int)value;
                break;

                // Index 3 is skipped here as well, so SetNumber(3, n) leaves InvitationSettings
                // unchanged.
                case 4:
                TimeSynchronizationInterval = (int)value;
                break;

                case 5:
                RecommendedSkuItemForcePickupSeconds = (int)value;
                break;

                case 6:
                ColosseumRankingEventPreparationSeconds = (int)value;
                break;

                case 7:
                ColosseumRankingEventResultDisplaySeconds = (int)value;
                break;

                case 8:
                GetColosseumRankingEventProgressIntervalSeconds = (int)value;
                break;

            }
        }
    }
}
