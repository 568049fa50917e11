/*
 * Plain chat message subtype that adds an array of map positions to the base fields. It repeats
 * the base record accessors with a seventh index for the positions, reports its type as Message,
 * and registers as a child of the merged base type. Its repository setters store each repository
 * and pass it to the sender outline, as the base ones do.
 */
namespace Belsavio.DataModels
{
    using System;
    using GeneratedCommon;
    using GeneratedCommon.Dependency;
    using GeneratedCommon.Reflection;
    using Serialization = GeneratedCommon.Serialization;

    public partial class ChatContentMessage : ChatContent, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        /// <summary>
        /// True only for a non-null, non-empty positions array.
        /// </summary>
        public override bool HasPosition => this.Positions != null && this.Positions.Length > 0;
    }

    partial class ChatContentMessage
    {
        public ChatContentMessage()
        {
        }

        /// <summary>
        /// Sets the base fields directly instead of chaining to the base constructor, which assigns
        /// the same values.
        /// </summary>
        public ChatContentMessage(ChatId id, UserOutline userOutlineInternal, int? userVipRank, string messageInternal, string languageCodeInternal, DateTimeOffset? sentDate, GlobalPosition[] positions)
        {
            this.Id = id;
            this.UserOutlineInternal = userOutlineInternal;
            this.UserVipRank = userVipRank;
            this.MessageInternal = messageInternal;
            this.LanguageCodeInternal = languageCodeInternal;
            this.SentDate = sentDate;
            this.Positions = positions;
        }

        public override ChatContentType Discriminator => ChatContentType.Message;

        GlobalPosition[] _positions;

        [RecordField(Name = "positions", OrderHint = 6, Key = false)]
        public GlobalPosition[] Positions { get { return _positions; } set { _positions = value; } }

        /// <summary>
        /// Indexes 0–5 repeat the base layout, and index 6 holds the positions. Unknown indexes
        /// give null.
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
            case 6: return this.Positions;
            default: return null;
            }
        }

        /// <summary>
        /// As in the base class, only the VIP rank at index 2 is numeric.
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
        /// Unknown indexes are ignored. Index 6 expects a GlobalPosition array, and the cast throws
        /// otherwise.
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
            case 6: this.Positions = (GlobalPosition[])value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value)
        {
            switch (index)
            {
            case 2: this.UserVipRank = value; break;
            }
        }

        static ChatContentMessage()
        {
            // Registers all seven fields, in the same order as the accessors, plus a factory that
            // calls the parameterless constructor. A new field has to be added here and in both
            // accessors.
            TypeRepository.Register(typeof(ChatContentMessage), new MergedChildTypeInfo(typeof(ChatContentMessage), new RecordFieldInfo[] { new RecordFieldInfo(typeof(ChatId), "id", 0, false), new RecordFieldInfo(typeof(UserOutline), "user_outline", 1, false), new RecordFieldInfo(typeof(int?), "user_vip_rank", 2, true), new RecordFieldInfo(typeof(string), "message", 3, false), new RecordFieldInfo(typeof(string), "language_code", 4, false), new RecordFieldInfo(typeof(DateTimeOffset?), "sent_date", 5, false), new RecordFieldInfo(typeof(GlobalPosition[]), "positions", 6, false), }, -1326133468, () => new ChatContentMessage(), (int?)0, null));
        }

        /// <summary>
        /// The class re-lists both IDependent interfaces, so calls made through those interfaces on
        /// this type reach these versions rather than the base ones.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;

            if (UserOutlineInternal != null) UserOutlineInternal.SetRepository(repository);
        }

        /// <summary>
        /// Same forwarding rule as the sync setter: only a sender already present gets the
        /// repository.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;

            if (UserOutlineInternal != null) UserOutlineInternal.SetRepository(repository);
        }
    }
}
