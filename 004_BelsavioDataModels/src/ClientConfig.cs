/*
 * Holds one set of client settings as a record of twenty typed values and exposes them to the
 * GeneratedCommon reflection layer by position. The static constructor registers the type once,
 * before its first use, with a table that pairs each field's wire name with an index from 0 to 19.
 * The IRecordAccessor Get and Set switches read and write the property at that same index. Code
 * working through the registration can create an empty instance with the registered factory, then
 * fill it or read it back by index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class ClientConfig : IRecordAccessor
    {
        public double BgmVolume { get; set; }
        public double SeVolume { get; set; }
        public double VoiceVolume { get; set; }
        public bool? IsVoicePlayable { get; set; }
        public ResolutionType Resolution { get; set; }
        public FpsType Fps { get; set; }
        public MarchLineType MarchLine { get; set; }
        public ExtentOfFieldViewType ExtentOfFieldView { get; set; }
        public AllianceChatType AllianceChat { get; set; }
        public AllianceGiftQuantityType AllianceGiftQuantity { get; set; }
        /// <summary>
        /// Both suppression lists are arrays that stay null unless set. The value constructor
        /// leaves them null when given a null sequence, and Set stores whatever array it receives
        /// without copying it.
        /// </summary>
        public VibrationType[] SuppressedVibrationTypes { get; set; }
        public DialogSuppressionTarget[] SuppressedDialogs { get; set; }
        public long ChargeCoinConsumptionWarningThreshold { get; set; }
        public bool IsRecordingMode { get; set; }
        public bool IsHintHidden { get; set; }
        public bool IsSocialSignin { get; set; }
        public EnergyAcquisitionItemUseType EnergyAcquisitionItemUseType { get; set; }
        public bool? IsAdditionalAttackEnabled { get; set; }
        public bool? IsAutomaticallyTrackingOperation { get; set; }
        public NotificationPositionType NotificationPosition { get; set; }

        public ClientConfig()
        {
        }

        /// <summary>
        /// Takes every value in field-index order, so the argument list mirrors the registered
        /// table. The two sequence arguments may be any IEnumerable and are turned into arrays
        /// here.
        /// </summary>
        public ClientConfig(double bgmVolume, double seVolume, double voiceVolume, bool? isVoicePlayable, ResolutionType resolution, FpsType fps, MarchLineType marchLine, ExtentOfFieldViewType extentOfFieldView, AllianceChatType allianceChat, AllianceGiftQuantityType allianceGiftQuantity, IEnumerable<VibrationType> suppressedVibrationTypes, IEnumerable<DialogSuppressionTarget> suppressedDialogs, long chargeCoinConsumptionWarningThreshold, bool isRecordingMode, bool isHintHidden, bool isSocialSignin, EnergyAcquisitionItemUseType energyAcquisitionItemUseType, bool? isAdditionalAttackEnabled, bool? isAutomaticallyTrackingOperation, NotificationPositionType notificationPosition)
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
            // ToArray always builds a new array, so the caller's list or array is not shared with
            // this instance. A null sequence is skipped and the property keeps its default null.
            if (suppressedVibrationTypes != null) this.SuppressedVibrationTypes = suppressedVibrationTypes.ToArray();
            if (suppressedDialogs != null) this.SuppressedDialogs = suppressedDialogs.ToArray();
            ChargeCoinConsumptionWarningThreshold = chargeCoinConsumptionWarningThreshold;
            IsRecordingMode = isRecordingMode;
            IsHintHidden = isHintHidden;
            IsSocialSignin = isSocialSignin;
            EnergyAcquisitionItemUseType = energyAcquisitionItemUseType;
            IsAdditionalAttackEnabled = isAdditionalAttackEnabled;
            IsAutomaticallyTrackingOperation = isAutomaticallyTrackingOperation;
            NotificationPosition = notificationPosition;
        }

        /// <summary>
        /// Copies each value through the main constructor, so ToArray rebuilds the two suppression
        /// arrays and the copy can change without touching x. The elements are enum values, so
        /// nothing deeper needs copying. Passing a null x throws as soon as its first property is
        /// read.
        /// </summary>
        public ClientConfig(ClientConfig x) : this(x.BgmVolume, x.SeVolume, x.VoiceVolume, x.IsVoicePlayable, x.Resolution, x.Fps, x.MarchLine, x.ExtentOfFieldView, x.AllianceChat, x.AllianceGiftQuantity, x.SuppressedVibrationTypes, x.SuppressedDialogs, x.ChargeCoinConsumptionWarningThreshold, x.IsRecordingMode, x.IsHintHidden, x.IsSocialSignin, x.EnergyAcquisitionItemUseType, x.IsAdditionalAttackEnabled, x.IsAutomaticallyTrackingOperation, x.NotificationPosition)
        {
        }

        static ClientConfig()
        {
            // Each entry gives the CLR type, the wire name and the index that Get and Set use.
            // Adding a property means adding an entry here and a case with the same index in both
            // switches; otherwise index-based access never reaches the new value.
            var fields = new[]
            {
                new RecordFieldInfo(typeof(double), "bgm_volume", 0),
                new RecordFieldInfo(typeof(double), "se_volume", 1),
                new RecordFieldInfo(typeof(double), "voice_volume", 2),
                new RecordFieldInfo(typeof(bool?), "is_voice_playable", 3),
                new RecordFieldInfo(typeof(ResolutionType), "resolution", 4),
                new RecordFieldInfo(typeof(FpsType), "fps", 5),
                new RecordFieldInfo(typeof(MarchLineType), "march_line", 6),
                new RecordFieldInfo(typeof(ExtentOfFieldViewType), "extent_of_field_view", 7),
                new RecordFieldInfo(typeof(AllianceChatType), "alliance_chat", 8),
                new RecordFieldInfo(typeof(AllianceGiftQuantityType), "alliance_gift_quantity", 9),
                new RecordFieldInfo(typeof(VibrationType[]), "suppressed_vibration_types", 10),
                new RecordFieldInfo(typeof(DialogSuppressionTarget[]), "suppressed_dialogs", 11),
                new RecordFieldInfo(typeof(long), "charge_coin_consumption_warning_threshold", 12),
                new RecordFieldInfo(typeof(bool), "is_recording_mode", 13),
                new RecordFieldInfo(typeof(bool), "is_hint_hidden", 14),
                new RecordFieldInfo(typeof(bool), "is_social_signin", 15),
                new RecordFieldInfo(typeof(EnergyAcquisitionItemUseType), "energy_acquisition_item_use_type", 16),
                new RecordFieldInfo(typeof(bool?), "is_additional_attack_enabled", 17),
                new RecordFieldInfo(typeof(bool?), "is_automatically_tracking_operation", 18),
                new RecordFieldInfo(typeof(NotificationPositionType), "notification_position", 19),
            };
            // Registers the field table and the New factory under typeof(ClientConfig), together
            // with a fixed integer and a null final argument.
            TypeRepository.Register(typeof(ClientConfig), new ComplexTypeInfo(typeof(ClientConfig), fields, -1851627124, new Func<object>(New), null));
        }

        /// <summary>
        /// Parameterless factory handed over as a Func&lt;object&gt;. The instance it returns has
        /// zero volumes, default enum values, and null arrays and nullable flags until Set fills
        /// it.
        /// </summary>
        private static ClientConfig New()
        {
            return new ClientConfig();
        }

        /// <summary>
        /// Value types are boxed on return. An index outside 0 to 19 yields null, the same as an
        /// unset nullable or array field, so a null result alone does not show that the index was
        /// bad.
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
                case 11: return SuppressedDialogs;
                case 12: return ChargeCoinConsumptionWarningThreshold;
                case 13: return IsRecordingMode;
                case 14: return IsHintHidden;
                case 15: return IsSocialSignin;
                // The property shares its name with its enum type, so this. makes clear that the
                // member is meant.
                case 16: return this.EnergyAcquisitionItemUseType;
                case 17: return IsAdditionalAttackEnabled;
                case 18: return IsAutomaticallyTrackingOperation;
                case 19: return NotificationPosition;
                default: return null;
            }
        }

        /// <summary>
        /// Each case unboxes value to the exact field type, so a boxed value of another type, such
        /// as an int for a volume, throws InvalidCastException. Null throws for every field except
        /// the bool? flags and the two arrays. Indexes outside 0 to 19 are ignored silently.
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
                case 11: SuppressedDialogs = (DialogSuppressionTarget[])value; break;
                case 12: ChargeCoinConsumptionWarningThreshold = (long)value; break;
                case 13: IsRecordingMode = (bool)value; break;
                case 14: IsHintHidden = (bool)value; break;
                case 15: IsSocialSignin = (bool)value; break;
                case 16: this.EnergyAcquisitionItemUseType = (EnergyAcquisitionItemUseType)value; break;
                case 17: IsAdditionalAttackEnabled = (bool?)value; break;
                case 18: IsAutomaticallyTrackingOperation = (bool?)value; break;
                case 19: NotificationPosition = (NotificationPositionType)value; break;
            }
        }
    }
}
