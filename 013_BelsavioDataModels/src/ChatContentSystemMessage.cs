/*
 * System chat message subtype that carries positions and a set of per-language messages. It
 * chooses the text and sender to show from the entry whose language matches the one passed to
 * Resolve. Message and UserOutline are worked out on first read and cached, so Resolve has to be
 * called before either is read. A later Resolve changes LanguageCode but not an already cached
 * sender or non-null text. When no entry matches, both fall back to the stored message and sender.
 * The record layout adds indexes 6 and 7, and the master repository is passed on to the message
 * entries as well.
 */
namespace Belsavio.DataModels
{
    using System;
    using System.Linq;
    using GeneratedCommon;
    using GeneratedCommon.Dependency;
    using GeneratedCommon.Reflection;
    using Serialization = GeneratedCommon.Serialization;

    public partial class ChatContentSystemMessage : ChatContent, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        /// <summary>
        /// Set only by Resolve and null until it is called. While null, entries match only if their
        /// language code is null too.
        /// </summary>
        string _languageCode;

        /// <summary>
        /// Caches the chosen text. It stays null while the chosen text is null.
        /// </summary>
        string _message;

        /// <summary>
        /// Caches the chosen sender once one has been found.
        /// </summary>
        UserOutline _userOutline;

        /// <summary>
        /// True only for a non-null, non-empty positions array.
        /// </summary>
        public override bool HasPosition => this.Positions != null && this.Positions.Length > 0;

        public void Resolve(string languageCode) => this._languageCode = languageCode;

        public override string Message
        {
            get
            {
                // Tries the entry matching the resolved language first, then the stored message.
                // For example, if Resolve was given a language that has an entry, that entry's
                // text is returned and cached. A null result is not cached, so the lookup runs
                // again on the next read.
                return this._message ??= this.Messages?.FirstOrDefault(x => x.LanguageCode == this._languageCode)?.Message ?? this.MessageInternal;
            }
        }

        /// <summary>
        /// The resolved language takes precedence over the stored one.
        /// </summary>
        public override string LanguageCode => this._languageCode ?? this.LanguageCodeInternal;

        public override UserOutline UserOutline
        {
            get
            {
                if (this._userOutline != null) return this._userOutline;
                // Uses the same match rule as Message.
                var m = this.Messages?.FirstOrDefault(x => x.LanguageCode == this._languageCode);
                // On a match, a new outline is built from only the entry's name and image id, and
                // it is not handed any repository here. Without a match, the stored sender is used
                // and cached, even when it is null.
                if (m == null)
                    this._userOutline = this.UserOutlineInternal;
                else
                    this._userOutline = new UserOutline { Name = m.Name, ImageId = m.ImageId };
                return this._userOutline;
            }
        }
    }

    partial class ChatContentSystemMessage
    {
        public ChatContentSystemMessage()
        {
        }

        /// <summary>
        /// Sets every field directly, including both arrays, without validation.
        /// </summary>
        public ChatContentSystemMessage(ChatId id, UserOutline userOutlineInternal, int? userVipRank, string messageInternal, string languageCodeInternal, DateTimeOffset? sentDate, GlobalPosition[] positions, SystemMessage[] messages)
        {
            this.Id = id;
            this.UserOutlineInternal = userOutlineInternal;
            this.UserVipRank = userVipRank;
            this.MessageInternal = messageInternal;
            this.LanguageCodeInternal = languageCodeInternal;
            this.SentDate = sentDate;
            this.Positions = positions;
            this.Messages = messages;
        }

        /// <summary>
        /// With this discriminator, IsByPlayer is false without reading the sender, and New maps
        /// SystemMessage to this class.
        /// </summary>
        public override ChatContentType Discriminator => ChatContentType.SystemMessage;

        GlobalPosition[] _positions;

        [RecordField(Name = "positions", OrderHint = 6, Key = false)]
        public GlobalPosition[] Positions { get { return _positions; } set { _positions = value; } }

        SystemMessage[] _messages;

        [RecordField(Name = "messages", OrderHint = 7, Key = false)]
        public SystemMessage[] Messages { get { return _messages; } set { _messages = value; } }

        /// <summary>
        /// Indexes 0–5 repeat the base layout, 6 holds positions and 7 holds the per-language
        /// messages.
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
            case 7: return this.Messages;
            default: return null;
            }
        }

        /// <summary>
        /// Only the VIP rank at index 2 is numeric.
        /// </summary>
        Serialization.Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            case 2: return this.UserVipRank;
            default: return default(Serialization.Number);
            }
        }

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
            case 7: this.Messages = (SystemMessage[])value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value)
        {
            switch (index)
            {
            case 2: this.UserVipRank = value; break;
            }
        }

        static ChatContentSystemMessage()
        {
            // Registers all eight fields, in the same order as the accessors, with a factory that
            // calls the parameterless constructor.
            TypeRepository.Register(typeof(ChatContentSystemMessage), new MergedChildTypeInfo(typeof(ChatContentSystemMessage), new RecordFieldInfo[] { new RecordFieldInfo(typeof(ChatId), "id", 0, false), new RecordFieldInfo(typeof(UserOutline), "user_outline", 1, false), new RecordFieldInfo(typeof(int?), "user_vip_rank", 2, true), new RecordFieldInfo(typeof(string), "message", 3, false), new RecordFieldInfo(typeof(string), "language_code", 4, false), new RecordFieldInfo(typeof(DateTimeOffset?), "sent_date", 5, false), new RecordFieldInfo(typeof(GlobalPosition[]), "positions", 6, false), new RecordFieldInfo(typeof(SystemMessage[]), "messages", 7, false), }, -1314072595, () => new ChatContentSystemMessage(), (int?)2, null));
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;

            if (UserOutlineInternal != null) UserOutlineInternal.SetRepository(repository);
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;

            if (UserOutlineInternal != null) UserOutlineInternal.SetRepository(repository);
            // The message entries receive the master repository here, but the sync setter above
            // does not pass anything to them.
            if (Messages != null) Messages.SetRepository(repository);
        }
    }
}
