/*
 * Describes a job of type Postwar that adds a victory flag to the fields it inherits from Job, and
 * exposes all eight fields to the GeneratedCommon reflection layer by position. The static
 * constructor registers the field list once. The four accessor methods then read or write fields
 * by the same positions 0 to 7, so a field's index must agree across the registration and every
 * switch. Only indexes 0, 4, 5 and 7, which are the ones flagged true in the registration, can
 * also be read or written as Number values; the others go through the object accessors alone.
 */
namespace Belsavio.DataModels
{

    using Serializable = GeneratedCommon.SerializableAttribute;
    using DataContance = GeneratedCommon.DataContractAttribute;
    using DataMember = GeneratedCommon.DataMemberAttribute;

#pragma warning disable RECS0021 // Enum に unchecked は付けられません。
#pragma warning disable CS0162 // 到達できないコードが検出されました

    /// <summary>
    /// 終戦処理ジョブ
    /// </summary>
    public partial class JobPostwar
        : Job
        , GeneratedCommon.Reflection.IRecordAccessor
        , GeneratedCommon.Reflection.IRecordNumberAccessor
    {
        /// <summary>
        /// Fixed tag that marks this Job subtype; it does not depend on any field value.
        /// </summary>
        public override JobType Discriminator
        {
            get { return JobType.Postwar; }
        }

        /// <summary>
        /// 勝利フラグ
        /// </summary>
        [DataMember(IsRequired = true)]
        public bool IsVictory { get; set; }

        /// <summary>
        /// The registered factory calls this to make an empty instance whose fields all hold their
        /// default values.
        /// </summary>
        public JobPostwar() { }

        /// <param name="originalId">初回JobId</param>
        /// <param name="startDate">開始時間</param>
        /// <param name="finishDate">終了時間</param>
        /// <param name="originalFinishDate">短縮前の終了日時</param>
        /// <param name="cancelTypeInternal">キャンセル区別</param>
        /// <param name="canHelpRequest">救援可能</param>
        /// <param name="helpInfo">救援情報</param>
        /// <param name="isVictory">勝利フラグ</param>
        public JobPostwar(int originalId, System.DateTimeOffset startDate, System.DateTimeOffset finishDate, System.Nullable<System.DateTimeOffset> originalFinishDate, System.Nullable<JobCancelType> cancelTypeInternal, System.Nullable<bool> canHelpRequest, AllianceHelpInfo helpInfo, bool isVictory)
        {
            // OriginalId through HelpInfo are inherited from Job; IsVictory is the only field
            // declared in this class.
            OriginalId = originalId;
            StartDate = startDate;
            FinishDate = finishDate;
            OriginalFinishDate = originalFinishDate;
            CancelTypeInternal = cancelTypeInternal;
            CanHelpRequest = canHelpRequest;
            HelpInfo = helpInfo;
            IsVictory = isVictory;
        }

        # region Generated Reflector

        static JobPostwar()
        {
            var t = typeof(JobPostwar);
            // Registers the type as a merged child, listing the inherited fields at positions 0 to
            // 6 and is_victory at 7. Those positions are what Get, Set, GetNumber and SetNumber
            // switch on, so reordering or inserting a field here means updating every switch to
            // match.
            GeneratedCommon.Reflection.TypeRepository.Register(t, new GeneratedCommon.Reflection.MergedChildTypeInfo(typeof(JobPostwar), new[] { new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "id", 0, true), new GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.DateTimeOffset), "start_date", 1), new GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.DateTimeOffset), "finish_date", 2), new GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.Nullable<System.DateTimeOffset>), "original_finish_date", 3), new GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.Nullable<JobCancelType>), "cancel_type", 4, true), new GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.Nullable<bool>), "can_help_request", 5, true), new GeneratedCommon.Reflection.RecordFieldInfo(typeof(AllianceHelpInfo), "help_info", 6), new GeneratedCommon.Reflection.RecordFieldInfo(typeof(bool), "is_victory", 7, true) }, 1658555233, () => new JobPostwar(), (int?)10, null));
        }
        /// <summary>
        /// Returns the field at a position as object, with value types such as StartDate boxed; an
        /// index outside 0 to 7 gives null rather than throwing.
        /// </summary>
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return OriginalId;
                case 1: return StartDate;
                case 2: return FinishDate;
                case 3: return OriginalFinishDate;
                case 4: return CancelTypeInternal;
                case 5: return CanHelpRequest;
                case 6: return HelpInfo;
                case 7: return IsVictory;
                default:
                    return null;
            }
        }
        GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return OriginalId;
                case 4:
                    {
                        var nullable = CancelTypeInternal;
                        // Keeps a null cancel type as null and otherwise passes the enum's
                        // underlying int, so a cancel type whose underlying value is 2 becomes
                        // Number 2.
                        return nullable.HasValue ? (int?)(int)nullable.GetValueOrDefault() : null;
                    }
                case 5:
                    return CanHelpRequest;
                case 7:
                    return IsVictory;
                // help_info is not a number, so it falls through to the default Number like any
                // unlisted index.
                case 6:
                    break;
            }
            return default(GeneratedCommon.Serialization.Number);
        }
        /// <summary>
        /// Each cast must match the registered type. Null or a boxed long at index 0, 1 or 2 throws
        /// on unboxing, while null is accepted at the nullable indexes 3 to 5; an unknown index is
        /// ignored.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    { OriginalId = (int)value; break; }
                case 1:
                    { StartDate = (System.DateTimeOffset)value; break; }
                case 2:
                    { FinishDate = (System.DateTimeOffset)value; break; }
                case 3:
                    { OriginalFinishDate = (System.Nullable<System.DateTimeOffset>)value; break; }
                case 4:
                    { CancelTypeInternal = (System.Nullable<JobCancelType>)value; break; }
                case 5:
                    { CanHelpRequest = (System.Nullable<bool>)value; break; }
                case 6:
                    { HelpInfo = (AllianceHelpInfo)value; break; }
                case 7:
                    { IsVictory = (bool)value; break; }
            }
        }
        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
                case 0:
                    { OriginalId = (int)value; break; }
                case 4:
                    {
                        // If the Number converts to a null int?, the cancel type is cleared;
                        // otherwise the int is cast back to the enum, so 2 becomes the member
                        // whose underlying value is 2.
                        var nullable = (int?)value;
                        CancelTypeInternal = nullable.HasValue ? (JobCancelType?)(JobCancelType)nullable.GetValueOrDefault() : null;
                        break;
                    }
                case 5:
                    { CanHelpRequest = (System.Nullable<bool>)value; break; }
                case 7:
                    { IsVictory = (bool)value; break; }
                // Indexes 1 to 3 and 6 have no numeric form, so SetNumber leaves those fields
                // unchanged.
                case 6:
                    break;
            }
        }

        # endregion
    }

#pragma warning restore CS0162 // 到達できないコードが検出されました
#pragma warning restore RECS0021 // Enum に unchecked は付けられません。
}
