/*
 * Holds one set of client-side settings (volumes, display options, chat and notification choices,
 * suppressed vibrations and dialogs, and assorted toggles) and exposes every setting both by
 * property and by a fixed integer index. The static constructor registers a table of 23 field
 * descriptors, indices 0 to 22, with TypeRepository, and the four accessor methods switch on those
 * same indices, so the table and the switches must stay in step. Get and Set work with boxed
 * objects for every index, while GetNumber and SetNumber work with Number and cover every index
 * except the two array fields, 10 and 12.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary>
    /// A new property needs a descriptor with a fresh index in the static constructor and a
    /// matching case in Get and Set, plus cases in GetNumber and SetNumber when it is a scalar; if
    /// an index does not match, reads and writes by index reach the wrong property.
    /// </summary>
    public class ClientConfig : IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>
        /// The three volumes are plain doubles; nothing here clamps them to a range, so any value
        /// that is set or deserialized is kept as it is.
        /// </summary>
        public double BgmVolume { get; set; }
        public double SeVolume { get; set; }
        public double VoiceVolume { get; set; }
        /// <summary>
        /// Nullable, so this and the other bool? settings have a third, unset state distinct from
        /// false; Set stores a null value here without error, while a null passed for a plain bool
        /// index throws when it is unboxed.
        /// </summary>
        public bool? IsVoicePlayable { get; set; }
        public ResolutionType Resolution { get; set; }
        public FpsType Fps { get; set; }
        public MarchLineType MarchLine { get; set; }
        public ExtentOfFieldViewType ExtentOfFieldView { get; set; }
        public AllianceChatType AllianceChat { get; set; }
        public AllianceGiftQuantityType AllianceGiftQuantity { get; set; }
        /// <summary>
        /// Left null by the parameterless constructor; the array is stored by reference, so later
        /// changes to the caller's array show through this property.
        /// </summary>
        public VibrationType[] SuppressedVibrationTypes { get; set; }
        public bool? PlaysNotificationSound { get; set; }
        public DialogSuppressionTarget[] SuppressedDialogs { get; set; }
        /// <summary>
        /// A long, so GetNumber and SetNumber convert it directly through Number instead of going
        /// through int as the enum settings do.
        /// </summary>
        public long ChargeCoinConsumptionWarningThreshold { get; set; }
        public bool IsRecordingMode { get; set; }
        public bool IsHintHidden { get; set; }
        public bool IsSocialSignin { get; set; }
        public EnergyAcquisitionItemUseType EnergyAcquisitionItemUseType { get; set; }
        public bool? IsAdditionalAttackEnabled { get; set; }
        public bool? IsAutomaticallyTrackingOperation { get; set; }
        public bool? IsPlayMovieToChangeHero { get; set; }
        public NotificationPositionType NotificationPosition { get; set; }
        public bool IsSearchRecommendedSameTypeFieldBossEnabled { get; set; }

        /// <summary>
        /// Used as the factory in the registered type info, so a deserializer can create an
        /// instance with every property at its default and then fill it by index through Set.
        /// </summary>
        public ClientConfig()
        {
        }

        /// <summary>
        /// Assigns each argument to its property in order and does no validation; array arguments
        /// are kept by reference.
        /// </summary>
        public ClientConfig(double bgmVolume, double seVolume, double voiceVolume, bool? isVoicePlayable, ResolutionType resolution, FpsType fps, MarchLineType marchLine, ExtentOfFieldViewType extentOfFieldView, AllianceChatType allianceChat, AllianceGiftQuantityType allianceGiftQuantity, VibrationType[] suppressedVibrationTypes, bool? playsNotificationSound, DialogSuppressionTarget[] suppressedDialogs, long chargeCoinConsumptionWarningThreshold, bool isRecordingMode, bool isHintHidden, bool isSocialSignin, EnergyAcquisitionItemUseType energyAcquisitionItemUseType, bool? isAdditionalAttackEnabled, bool? isAutomaticallyTrackingOperation, bool? isPlayMovieToChangeHero, NotificationPositionType notificationPosition, bool isSearchRecommendedSameTypeFieldBossEnabled)
        {
            BgmVolume = bgmVolume;
            SeVolume = seVolume;
            VoiceVolume = voiceVolume;
            IsVoicePlayable = isVoicePlayable;
            Resolution = resolution;
            Fps = fps;
            MarchLine = marchLine;
            ExtentOfFieldView = extentOfFieldView;
            AllianceChat = allianceChat;
            AllianceGiftQuantity = allianceGiftQuantity;
            SuppressedVibrationTypes = suppressedVibrationTypes;
            PlaysNotificationSound = playsNotificationSound;
            SuppressedDialogs = suppressedDialogs;
            ChargeCoinConsumptionWarningThreshold = chargeCoinConsumptionWarningThreshold;
            IsRecordingMode = isRecordingMode;
            IsHintHidden = isHintHidden;
            IsSocialSignin = isSocialSignin;
            EnergyAcquisitionItemUseType = energyAcquisitionItemUseType;
            IsAdditionalAttackEnabled = isAdditionalAttackEnabled;
            IsAutomaticallyTrackingOperation = isAutomaticallyTrackingOperation;
            IsPlayMovieToChangeHero = isPlayMovieToChangeHero;
            NotificationPosition = notificationPosition;
            IsSearchRecommendedSameTypeFieldBossEnabled = isSearchRecommendedSameTypeFieldBossEnabled;
        }

        /// <summary>
        /// Registration happens only when the runtime runs this static constructor, on the first
        /// instance creation or the first static member access; before that, this type's field
        /// table has not been handed to TypeRepository.
        /// </summary>
        static ClientConfig()
        {
            // Each descriptor gives the property's CLR type, its snake_case wire name, its index
            // and a flag; the flag is false only for the two array fields, 10 and 12, which are
            // also the indices missing from GetNumber and SetNumber.
            var fields = new[]
            {
                new RecordFieldInfo(typeof(double), "bgm_volume", 0, true),
                new RecordFieldInfo(typeof(double), "se_volume", 1, true),
                new RecordFieldInfo(typeof(double), "voice_volume", 2, true),
                new RecordFieldInfo(typeof(bool?), "is_voice_playable", 3, true),
                new RecordFieldInfo(typeof(ResolutionType), "resolution", 4, true),
                new RecordFieldInfo(typeof(FpsType), "fps", 5, true),
                new RecordFieldInfo(typeof(MarchLineType), "march_line", 6, true),
                new RecordFieldInfo(typeof(ExtentOfFieldViewType), "extent_of_field_view", 7, true),
                new RecordFieldInfo(typeof(AllianceChatType), "alliance_chat", 8, true),
                new RecordFieldInfo(typeof(AllianceGiftQuantityType), "alliance_gift_quantity", 9, true),
                new RecordFieldInfo(typeof(VibrationType[]), "suppressed_vibration_types", 10, false),
                new RecordFieldInfo(typeof(bool?), "plays_notification_sound", 11, true),
                new RecordFieldInfo(typeof(DialogSuppressionTarget[]), "suppressed_dialogs", 12, false),
                new RecordFieldInfo(typeof(long), "charge_coin_consumption_warning_threshold", 13, true),
                new RecordFieldInfo(typeof(bool), "is_recording_mode", 14, true),
                new RecordFieldInfo(typeof(bool), "is_hint_hidden", 15, true),
                new RecordFieldInfo(typeof(bool), "is_social_signin", 16, true),
                new RecordFieldInfo(typeof(EnergyAcquisitionItemUseType), "energy_acquisition_item_use_type", 17, true),
                new RecordFieldInfo(typeof(bool?), "is_additional_attack_enabled", 18, true),
                new RecordFieldInfo(typeof(bool?), "is_automatically_tracking_operation", 19, true),
                new RecordFieldInfo(typeof(bool?), "is_play_movie_to_change_hero", 20, true),
                new RecordFieldInfo(typeof(NotificationPositionType), "notification_position", 21, true),
                new RecordFieldInfo(typeof(bool), "is_search_recommended_same_type_field_boss_enabled", 22, true),
            };
            // The factory lambda uses the parameterless constructor, and the last argument is an
            // explicitly typed null Func<object, IRecordAccessor>.
            TypeRepository.Register(typeof(ClientConfig),
                new ComplexTypeInfo(typeof(ClientConfig), fields, 368893462, () => new ClientConfig(), (Func<object, IRecordAccessor>)null));
        }

        /// <summary>
        /// Returns the property for the given index as an object, boxing value types; for example,
        /// index 5 returns the Fps enum boxed, and any index outside 0 to 22 returns null instead
        /// of throwing.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return BgmVolume;
                case 1: return SeVolume;
                case 2: return VoiceVolume;
                case 3: return IsVoicePlayable;
                case 4: return Resolution;
                case 5: return Fps;
                case 6: return MarchLine;
                case 7: return ExtentOfFieldView;
                case 8: return AllianceChat;
                case 9: return AllianceGiftQuantity;
                case 10: return SuppressedVibrationTypes;
                case 11: return PlaysNotificationSound;
                case 12: return SuppressedDialogs;
                case 13: return ChargeCoinConsumptionWarningThreshold;
                case 14: return IsRecordingMode;
                case 15: return IsHintHidden;
                case 16: return IsSocialSignin;
                case 17: return EnergyAcquisitionItemUseType;
                case 18: return IsAdditionalAttackEnabled;
                case 19: return IsAutomaticallyTrackingOperation;
                case 20: return IsPlayMovieToChangeHero;
                case 21: return NotificationPosition;
                case 22: return IsSearchRecommendedSameTypeFieldBossEnabled;
                default: return null;
            }
        }

        /// <summary>
        /// Returns scalar properties as Number. Doubles, the long and the bools convert directly,
        /// while enums go through int first, so index 4 with a Resolution whose underlying value is
        /// 2 yields the Number made from int 2. The array indices 10 and 12 and any out-of-range
        /// index fall through to default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)BgmVolume;
                case 1: return (Number)SeVolume;
                case 2: return (Number)VoiceVolume;
                case 3: return (Number)IsVoicePlayable;
                case 4: return (Number)(int)Resolution;
                case 5: return (Number)(int)Fps;
                case 6: return (Number)(int)MarchLine;
                case 7: return (Number)(int)ExtentOfFieldView;
                case 8: return (Number)(int)AllianceChat;
                case 9: return (Number)(int)AllianceGiftQuantity;
                case 11: return (Number)PlaysNotificationSound;
                case 13: return (Number)ChargeCoinConsumptionWarningThreshold;
                case 14: return (Number)IsRecordingMode;
                case 15: return (Number)IsHintHidden;
                case 16: return (Number)IsSocialSignin;
                case 17: return (Number)(int)EnergyAcquisitionItemUseType;
                case 18: return (Number)IsAdditionalAttackEnabled;
                case 19: return (Number)IsAutomaticallyTrackingOperation;
                case 20: return (Number)IsPlayMovieToChangeHero;
                case 21: return (Number)(int)NotificationPosition;
                case 22: return (Number)IsSearchRecommendedSameTypeFieldBossEnabled;
                default: return default(Number);
            }
        }

        /// <summary>
        /// Unboxes value into the indexed property. The object must hold the property's type (a
        /// boxed int will not unbox to double at index 0), or an InvalidCastException is thrown. An
        /// unknown index is silently ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: BgmVolume = (double)value; break;
                case 1: SeVolume = (double)value; break;
                case 2: VoiceVolume = (double)value; break;
                case 3: IsVoicePlayable = (bool?)value; break;
                case 4: Resolution = (ResolutionType)value; break;
                case 5: Fps = (FpsType)value; break;
                case 6: MarchLine = (MarchLineType)value; break;
                case 7: ExtentOfFieldView = (ExtentOfFieldViewType)value; break;
                case 8: AllianceChat = (AllianceChatType)value; break;
                case 9: AllianceGiftQuantity = (AllianceGiftQuantityType)value; break;
                case 10: SuppressedVibrationTypes = (VibrationType[])value; break;
                case 11: PlaysNotificationSound = (bool?)value; break;
                case 12: SuppressedDialogs = (DialogSuppressionTarget[])value; break;
                case 13: ChargeCoinConsumptionWarningThreshold = (long)value; break;
                case 14: IsRecordingMode = (bool)value; break;
                case 15: IsHintHidden = (bool)value; break;
                case 16: IsSocialSignin = (bool)value; break;
                case 17: EnergyAcquisitionItemUseType = (EnergyAcquisitionItemUseType)value; break;
                case 18: IsAdditionalAttackEnabled = (bool?)value; break;
                case 19: IsAutomaticallyTrackingOperation = (bool?)value; break;
                case 20: IsPlayMovieToChangeHero = (bool?)value; break;
                case 21: NotificationPosition = (NotificationPositionType)value; break;
                case 22: IsSearchRecommendedSameTypeFieldBossEnabled = (bool)value; break;
            }
        }

        /// <summary>
        /// Mirrors GetNumber. Enums are rebuilt from the int taken out of Number, so any int is
        /// accepted even if it names no defined member; indices 10 and 12 and unknown indices are
        /// ignored.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: BgmVolume = (double)value; break;
                case 1: SeVolume = (double)value; break;
                case 2: VoiceVolume = (double)value; break;
                case 3: IsVoicePlayable = (bool?)value; break;
                case 4: Resolution = (ResolutionType)(int)value; break;
                case 5: Fps = (FpsType)(int)value; break;
                case 6: MarchLine = (MarchLineType)(int)value; break;
                case 7: ExtentOfFieldView = (ExtentOfFieldViewType)(int)value; break;
                case 8: AllianceChat = (AllianceChatType)(int)value; break;
                case 9: AllianceGiftQuantity = (AllianceGiftQuantityType)(int)value; break;
                case 11: PlaysNotificationSound = (bool?)value; break;
                case 13: ChargeCoinConsumptionWarningThreshold = (long)value; break;
                case 14: IsRecordingMode = (bool)value; break;
                case 15: IsHintHidden = (bool)value; break;
                case 16: IsSocialSignin = (bool)value; break;
                case 17: EnergyAcquisitionItemUseType = (EnergyAcquisitionItemUseType)(int)value; break;
                case 18: IsAdditionalAttackEnabled = (bool?)value; break;
                case 19: IsAutomaticallyTrackingOperation = (bool?)value; break;
                case 20: IsPlayMovieToChangeHero = (bool?)value; break;
                case 21: NotificationPosition = (NotificationPositionType)(int)value; break;
                case 22: IsSearchRecommendedSameTypeFieldBossEnabled = (bool)value; break;
            }
        }
    }
}
