/*
 * Carries a request to leave an alliance and holds only the alliance id. The struct exposes that
 * id at position 0 both as a boxed object and as a Number, so all four accessors read or write the
 * same property.
 */
namespace Belsavio.DataModels
{

    using Serializable = GeneratedCommon.SerializableAttribute;
    using DataContance = GeneratedCommon.DataContractAttribute;
    using DataMember = GeneratedCommon.DataMemberAttribute;

#pragma warning disable RECS0021 // Enum に unchecked は付けられません。
#pragma warning disable CS0162 // 到達できないコードが検出されました

    /// <summary>
    /// 同盟脱退リクエスト
    /// </summary>
    public partial struct LeaveAllianceRequest
        : GeneratedCommon.Reflection.IRecordAccessor
        , GeneratedCommon.Reflection.IRecordNumberAccessor
    {
        /// <summary>
        /// 同盟ID
        /// </summary>
        [DataMember(IsRequired = true)]
        public int AllianceId { get; set; }

        /// <param name="allianceId">同盟ID</param>
        public LeaveAllianceRequest(int allianceId)
        {
            AllianceId = allianceId;
        }

        # region Generated Reflector

        static LeaveAllianceRequest()
        {
            // Registers alliance_id at position 0, flagged true like the other fields here that
            // have Number accessors; the default factory starts with id 0.
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(LeaveAllianceRequest), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(LeaveAllianceRequest), new[] { new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "alliance_id", 0, true) }, 243322645, () => default(LeaveAllianceRequest), null));
        }
        /// <summary>
        /// Any index other than 0 gives null.
        /// </summary>
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return AllianceId;
            }
            return null;
        }
        /// <summary>
        /// Returns the id as a Number for index 0; every other index gets the default Number.
        /// </summary>
        GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    {
                        return AllianceId;
                    }
            }
            return default(GeneratedCommon.Serialization.Number);
        }
        /// <summary>
        /// Unboxes to int, so null or a boxed long throws. Because the struct is reached through
        /// the interface, the change lands in the boxed value the call is made on.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    {
                        AllianceId = (int)value;
                        break;
                    }
            }
        }
        /// <summary>
        /// Converts the Number back to int for index 0 and ignores every other index.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
                case 0:
                    {
                        AllianceId = (int)value;
                        break;
                    }
            }
        }

        # endregion
    }

#pragma warning restore CS0162 // 到達できないコードが検出されました
#pragma warning restore RECS0021 // Enum に unchecked は付けられません。
}
