/*
 * Requests the battle report carried in a shared chat message, identified by one ChatId. The
 * constructor stores what DeepClone returns when the id is not null, and the clone constructor
 * reuses that path. The field is registered at index 0 and reached through the IRecordAccessor
 * switches.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 共有メッセージに含まれた戦闘報告の情報を要求する型
    /// </summary>
    public class GetSharedReportRequest : IRecordAccessor
    {
        /// <summary>
        /// <see cref="ChatId"/>
        /// </summary>
        public ChatId ChatId
        {
            get;
            set;
        } = default;

        /// <summary>
        /// new instance
        /// </summary>
        public GetSharedReportRequest()
        {

        }

        /// <summary>
        /// new instance
        /// </summary>
        /// <param name="chatId"><see cref="ChatId"/></param>
        public GetSharedReportRequest(ChatId chatId)
        {
            // A null id leaves ChatId null rather than building an empty one.
            if (chatId != null) ChatId = chatId.DeepClone();
        }
    
        /// <summary>
        /// clone constructor
        /// </summary>
        public GetSharedReportRequest(GetSharedReportRequest x) : this(x.ChatId)
        { 
        
        }

        // for serialization 
        static GetSharedReportRequest()
        { 
            // The name and index 0 must match the Get and Set cases.
            TypeRepository.Register(typeof(GetSharedReportRequest), new ComplexTypeInfo(type: typeof(GetSharedReportRequest), fields: new RecordFieldInfo[]{new RecordFieldInfo(fieldType: typeof(ChatId), name: "chat_id", index: 0), }, hashCode: 768834534, creator: New));
        }
    
        // for serialization
        private static GetSharedReportRequest New() => new GetSharedReportRequest();
    
        // for serialization
        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0: return ChatId;
            }
            // Any index other than 0 yields null.
            return null;
        }

        // for serialization
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                // Stored by reference without cloning, and null is accepted.
                case 0: this.ChatId = (ChatId)value;
                    break;
            }
        }
    }
}
