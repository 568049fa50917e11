/*
 * Holds three integer stronghold levels, named for attack, rally attack and scout, as a record
 * registered with TypeRepository by the static constructor. Every field is an int, so the boxed
 * accessors Get/Set and the numeric accessors GetNumber/SetNumber cover the same indices 0 to 2 in
 * the same order. The class has no repository dependency and does nothing beyond storing the
 * values.
 */
using GeneratedCommon;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class ThresholdToSendPushNotificationOption : IRecordAccessor, IRecordNumberAccessor
    {
        public int StrongholdLevelForAttack { get; set; }

        public int StrongholdLevelForRallyAttack { get; set; }

        public int StrongholdLevelForScout { get; set; }

        public ThresholdToSendPushNotificationOption()
        {
        }

        public ThresholdToSendPushNotificationOption(int strongholdLevelForAttack, int strongholdLevelForRallyAttack, int strongholdLevelForScout)
        {
            StrongholdLevelForAttack = strongholdLevelForAttack;
            StrongholdLevelForRallyAttack = strongholdLevelForRallyAttack;
            StrongholdLevelForScout = strongholdLevelForScout;
        }

        static ThresholdToSendPushNotificationOption()
        {
            // All three fields are flagged true, which is the same set GetNumber and SetNumber
            // handle. The order 0, 1, 2 here must match every switch below.
            TypeRepository.Register(typeof(ThresholdToSendPushNotificationOption), new ComplexTypeInfo(typeof(ThresholdToSendPushNotificationOption), new RecordFieldInfo[] { new RecordFieldInfo(typeof(int), "stronghold_level_for_attack", 0, true), new RecordFieldInfo(typeof(int), "stronghold_level_for_rally_attack", 1, true), new RecordFieldInfo(typeof(int), "stronghold_level_for_scout", 2, true) }, -341839861, () => new ThresholdToSendPushNotificationOption(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return StrongholdLevelForAttack;
                case 1: return StrongholdLevelForRallyAttack;
                case 2: return StrongholdLevelForScout;
                // Indices outside 0 to 2 read as null here and as the default Number in GetNumber.
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return StrongholdLevelForAttack;
                case 1: return StrongholdLevelForRallyAttack;
                case 2: return StrongholdLevelForScout;
                default: return default;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Unboxing to int: a null value throws NullReferenceException and a boxed value of
                // another numeric type throws InvalidCastException, so callers must pass a boxed
                // int.
                case 0: StrongholdLevelForAttack = (int)value; break;
                case 1: StrongholdLevelForRallyAttack = (int)value; break;
                case 2: StrongholdLevelForScout = (int)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: StrongholdLevelForAttack = (int)value; break;
                case 1: StrongholdLevelForRallyAttack = (int)value; break;
                case 2: StrongholdLevelForScout = (int)value; break;
            }
        }
    }
}
