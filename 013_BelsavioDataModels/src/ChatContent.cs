/*
 * Abstract base record for a chat entry: id, sender outline, VIP rank, message text, language code
 * and send time, plus a factory that picks the concrete subtype for a content type. Subtypes
 * override Discriminator and the virtual display members, which fall back to the raw stored
 * internal fields. Repositories are set after construction and passed on to the sender outline.
 * IsByPlayer and ElapsedFromSentDate read the sync repository, so it has to be set before either
 * is used. Indexes 0–5 serve both the object accessor and the number accessor, and only the VIP
 * rank is numeric.
 */
namespace Belsavio.DataModels
{
    using System;
    using GeneratedCommon;
    using GeneratedCommon.Dependency;
    using GeneratedCommon.Reflection;
    using WelneLio.Inventories;
    using Serialization = GeneratedCommon.Serialization;

    public abstract partial class ChatContent : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        protected SyncRepository _inventories;
        protected MasterRepository _masters;

        /// <summary>
        /// System messages never count as the player's own. Otherwise the current user's id is
        /// compared with the sender's id, and a null sender throws.
        /// </summary>
        public bool IsByPlayer => Discriminator != ChatContentType.SystemMessage && _inventories.User.Item.Id == UserOutline.Id;

        public ChatContentLayoutMode LayoutMode
        {
            get
            {
                // Reports get their own layout whoever sent them. This check comes first, so a
                // report never reaches the sender comparison.
                if (Discriminator == ChatContentType.Report) return ChatContentLayoutMode.Report;
                return IsByPlayer ? ChatContentLayoutMode.Self : ChatContentLayoutMode.Other;
            }
        }

        public TimeSpan? ElapsedFromSentDate
        {
            get
            {
                // Server time minus send time. For example, sent at 10:00:00 with the server at
                // 10:05:30 gives 5 minutes 30 seconds. Null when there is no send date.
                if (SentDate.HasValue) return _inventories.Time.CurrentServerTime - SentDate.Value;
                return null;
            }
        }

        /// <summary>
        /// Defaults for subtypes to override. Message, LanguageCode and UserOutline return the
        /// stored values unchanged.
        /// </summary>
        public virtual bool HasPosition => false;
        public virtual string Message => MessageInternal;
        public virtual string LanguageCode => LanguageCodeInternal;
        public virtual UserOutline UserOutline => UserOutlineInternal;

        /// <summary>
        /// Not a record field, so it appears in neither the accessors nor the type registration. It
        /// can be set only through SetChatServiceMessageId.
        /// </summary>
        public long? ChatServiceMessageId { get; private set; }

        public void SetChatServiceMessageId(long? chatServiceMessageId) => ChatServiceMessageId = chatServiceMessageId;
    }

    partial class ChatContent
    {
        public ChatContent()
        {
        }

        public ChatContent(ChatId id, UserOutline userOutlineInternal, int? userVipRank, string messageInternal, string languageCodeInternal, DateTimeOffset? sentDate)
        {
            this.Id = id;
            this.UserOutlineInternal = userOutlineInternal;
            this.UserVipRank = userVipRank;
            this.MessageInternal = messageInternal;
            this.LanguageCodeInternal = languageCodeInternal;
            this.SentDate = sentDate;
        }

        /// <summary>
        /// Any content type not listed falls back to a plain message object.
        /// </summary>
        public static ChatContent New(ChatContentType disc)
        {
            switch (disc)
            {
            case ChatContentType.Message: return new ChatContentMessage();
            case ChatContentType.FieldBossHelp: return new ChatContentFieldBossHelp();
            case ChatContentType.SystemMessage: return new ChatContentSystemMessage();
            case ChatContentType.Report: return new ChatContentReport();
            default: return new ChatContentMessage();
            }
        }

        public virtual ChatContentType Discriminator => ChatContentType.Message;

        ChatId _id;

        [RecordField(Name = "id", OrderHint = 0, Key = false)]
        public ChatId Id { get { return _id; } set { _id = value; } }

        UserOutline _userOutlineInternal;

        [RecordField(Name = "user_outline", OrderHint = 1, Key = false)]
        internal UserOutline UserOutlineInternal { get { return _userOutlineInternal; } set { _userOutlineInternal = value; } }

        int? _userVipRank;

        /// <summary>
        /// The only field here flagged as a key.
        /// </summary>
        [RecordField(Name = "user_vip_rank", OrderHint = 2, Key = true)]
        public int? UserVipRank { get { return _userVipRank; } set { _userVipRank = value; } }

        string _messageInternal;

        [RecordField(Name = "message", OrderHint = 3, Key = false)]
        internal string MessageInternal { get { return _messageInternal; } set { _messageInternal = value; } }

        string _languageCodeInternal;

        [RecordField(Name = "language_code", OrderHint = 4, Key = false)]
        internal string LanguageCodeInternal { get { return _languageCodeInternal; } set { _languageCodeInternal = value; } }

        DateTimeOffset? _sentDate;

        [RecordField(Name = "sent_date", OrderHint = 5, Key = false)]
        public DateTimeOffset? SentDate { get { return _sentDate; } set { _sentDate = value; } }

        /// <summary>
        /// Indexes follow OrderHint 0–5. Unknown indexes give null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0: return this.Id;
            case 1: return this.UserOutlineInternal;
            case 2: return this.UserVipRank;
            case 3: return this.MessageInternal;
            case 4: return this.LanguageCodeInternal;
            case 5: return this.SentDate;
            default: return null;
            }
        }

        /// <summary>
        /// Only index 2, the VIP rank, is numeric. Every other index gives the default Number.
        /// </summary>
        Serialization.Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            case 2: return this.UserVipRank;
            default: return default(Serialization.Number);
            }
        }

        /// <summary>
        /// Unknown indexes are ignored. Each cast throws if value has the wrong type.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            case 0: this.Id = (ChatId)value; break;
            case 1: this.UserOutlineInternal = (UserOutline)value; break;
            case 2: this.UserVipRank = (int?)value; break;
            case 3: this.MessageInternal = (string)value; break;
            case 4: this.LanguageCodeInternal = (string)value; break;
            case 5: this.SentDate = (DateTimeOffset?)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value)
        {
            switch (index)
            {
            case 2: this.UserVipRank = value; break;
            }
        }

        Identity IIdentifiable.Id => Id.ToIdentity();

        static ChatContent()
        {
            // Registers the base layout together with the four subtypes, the same four that New
            // can create.
            TypeRepository.Register(typeof(ChatContent), new MergedBaseTypeInfo(typeof(ChatContent), new RecordFieldInfo[] { new RecordFieldInfo(typeof(ChatId), "id", 0, false), new RecordFieldInfo(typeof(UserOutline), "user_outline", 1, false), new RecordFieldInfo(typeof(int?), "user_vip_rank", 2, true), new RecordFieldInfo(typeof(string), "message", 3, false), new RecordFieldInfo(typeof(string), "language_code", 4, false), new RecordFieldInfo(typeof(DateTimeOffset?), "sent_date", 5, false), }, 1727554049, new [] { typeof(ChatContentMessage), typeof(ChatContentFieldBossHelp), typeof(ChatContentSystemMessage), typeof(ChatContentReport), }, null));
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;

            // Forwards the repository to the sender outline only if one is present. A sender
            // assigned after this call does not receive the repository from here.
            if (UserOutlineInternal != null) UserOutlineInternal.SetRepository(repository);
        }

        protected MasterRepository MasterRepository => _masters;

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;

            if (UserOutlineInternal != null) UserOutlineInternal.SetRepository(repository);
        }

        /// <summary>
        /// Uses the stored language code, not the overridable LanguageCode, and throws until the
        /// master repository is set.
        /// </summary>
        public LanguageMaster LanguageMaster => MasterRepository.GetLanguage(LanguageCodeInternal);
    }
}
