/*
 * Carries a request to join a rally attack: the rally attack's id and an optional array of
 * soldiers to send. The struct exposes these two fields by position to the GeneratedCommon
 * reflection layer. Only the id at index 0 can also be read or written as a Number. Either
 * repository is forwarded to the soldier array when one is set.
 */
namespace Belsavio.DataModels
{

    using Serializable = GeneratedCommon.SerializableAttribute;
    using DataContance = GeneratedCommon.DataContractAttribute;
    using DataMember = GeneratedCommon.DataMemberAttribute;

#pragma warning disable RECS0021 // Enum に unchecked は付けられません。
#pragma warning disable CS0162 // 到達できないコードが検出されました

    /// <summary>
    /// 集結攻撃参加要求
    /// </summary>
    public partial struct JoinRallyAttackRequest
        : GeneratedCommon.Reflection.IRecordAccessor
        , GeneratedCommon.Reflection.IRecordNumberAccessor
        , GeneratedCommon.IDependent<SyncRepository>
        , GeneratedCommon.IDependent<MasterRepository>
    {
        /// <summary>
        /// 集結攻撃ID
        /// </summary>
        [DataMember(IsRequired = true)]
        public int RallyAttackId { get; set; }

        /// <summary>
        /// 参加で送る兵士
        /// </summary>
        [DataMember(IsRequired = false)]
        public Soldier[] SendingSoldiers { get; set; }

        /// <param name="rallyAttackId">集結攻撃ID</param>
        /// <param name="sendingSoldiers">参加で送る兵士</param>
        public JoinRallyAttackRequest(int rallyAttackId, Soldier[] sendingSoldiers)
        {
            RallyAttackId = rallyAttackId;
            SendingSoldiers = sendingSoldiers;
        }

        # region Generated Reflector

        static JoinRallyAttackRequest()
        {
            // Registers the two fields at positions 0 and 1; the factory returns default, so a new
            // value starts with id 0 and a null soldier array.
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(JoinRallyAttackRequest), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(JoinRallyAttackRequest), new[] { new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "rally_attack_id", 0, true), new GeneratedCommon.Reflection.RecordFieldInfo(typeof(Soldier[]), "sending_soldiers", 1) }, -333683007, () => default(JoinRallyAttackRequest), null));
        }
        /// <summary>
        /// Reads by position; any index other than 0 or 1 gives null.
        /// </summary>
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return RallyAttackId;
                case 1:
                    return SendingSoldiers;
            }
            return null;
        }
        /// <summary>
        /// The soldier array has no numeric form, so only index 0 returns the id; every other index
        /// gets the default Number.
        /// </summary>
        GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    {
                        return RallyAttackId;
                    }
            }
            return default(GeneratedCommon.Serialization.Number);
        }
        /// <summary>
        /// Reached through the interface, these writes land in the boxed value the call is made on,
        /// so an unboxed copy taken earlier does not see them. Null at index 0 throws on unboxing,
        /// while null at index 1 clears the array.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    {
                        RallyAttackId = (int)value;
                        break;
                    }
                case 1:
                    {
                        SendingSoldiers = (Soldier[])value;
                        break;
                    }
            }
        }
        /// <summary>
        /// Converts the Number to int for index 0 and ignores every other index.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
                case 0:
                    {
                        RallyAttackId = (int)value;
                        break;
                    }
            }
        }
        /// <summary>
        /// Passes the repository on to the soldier array when one is present; a null array is
        /// skipped.
        /// </summary>
        void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            if (SendingSoldiers != null) { GeneratedCommon.Dependency.DependentExtensions.SetRepository(SendingSoldiers, repository); }
        }
        /// <summary>
        /// Same forwarding as the SyncRepository overload, so both repositories reach the same
        /// array.
        /// </summary>
        void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (SendingSoldiers != null) { GeneratedCommon.Dependency.DependentExtensions.SetRepository(SendingSoldiers, repository); }
        }

        # endregion
    }

#pragma warning restore CS0162 // 到達できないコードが検出されました
#pragma warning restore RECS0021 // Enum に unchecked は付けられません。
}
