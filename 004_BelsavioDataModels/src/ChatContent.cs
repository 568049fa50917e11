/*
 * Defines the abstract base record for chat entries, holding the sender, text, language and send
 * time that every chat kind shares. The static New picks an empty concrete subclass from a
 * ChatContentType, and the static constructor registers the base layout of six indexed fields and
 * its four child types with TypeRepository. IRecordAccessor Get and Set read and write fields by
 * those same indices. Repositories arrive through the two SetRepository methods and are passed on
 * to UserOutline, and the computed properties such as IsByPlayer, IsBlacklistUserMessage,
 * ElapsedFromSentDate and LanguageMaster need them injected first.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using System;

namespace Belsavio.DataModels
{
    public abstract class ChatContent : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, IIdentifiable
    {
        /// <summary>
        /// Stays null until the matching SetRepository call, and is shared with subclasses, which
        /// assign it in their own implementations.
        /// </summary>
        protected MasterRepository _masters;
        protected SyncRepository _inventories;

        /// <summary>
        /// Compares the signed-in user's id with the sender's, so it needs the SyncRepository
        /// injected and UserOutline set.
        /// </summary>
        public bool IsByPlayer
        {
            get { return _inventories.User.Item.Id == this.UserOutline.Id; }
        }

        public ChatContentLayoutMode LayoutMode
        {
            get
            {
                // Reports are checked first, so they never get the User or Other layout and
                // IsByPlayer is not evaluated for them.
                if (this.Discriminator == ChatContentType.Report)
                {
                    return ChatContentLayoutMode.Report;
                }
                return IsByPlayer ? ChatContentLayoutMode.User : ChatContentLayoutMode.Other;
            }
        }

        public bool IsBlacklistUserMessage
        {
            // The sender counts as blacklisted when the blacklist inventory holds an item under
            // the sender's id.
            get { return _inventories.BlacklistUsers.GetItem(UserOutline.Id) != null; }
        }

        public TimeSpan? ElapsedFromSentDate
        {
            get
            {
                // With no send date there is no elapsed time, so null is returned rather than a
                // zero span.
                if (SentDate == null) { return null; }
                var time = _inventories.Time.CurrentServerTime;
                // For example, a server time of 12:05 and a send time of 12:00 give five minutes;
                // a send time ahead of the server clock gives a negative span.
                return time - SentDate.Value;
            }
        }

        /// <summary>
        /// Returns an empty instance for the discriminator; unknown values fall back to
        /// ChatContentMessage instead of failing.
        /// </summary>
        public static ChatContent New(ChatContentType disc)
        {
            switch (disc)
            {
                case ChatContentType.Message:
                    return new ChatContentMessage();
                case ChatContentType.FieldBossHelp:
                    return new ChatContentFieldBossHelp();
                case ChatContentType.SystemMessage:
                    return new ChatContentSystemMessage();
                case ChatContentType.Report:
                    return new ChatContentReport();
                default:
                    return new ChatContentMessage();
            }
        }

        /// <summary>
        /// Base default; subclasses that carry positions override it.
        /// </summary>
        public virtual bool HasPosition
        {
            get { return false; }
        }

        public virtual ChatContentType Discriminator
        {
            get
            {
                return ChatContentType.Message;
            }
        }

        public ChatId Id { get; set; }
        public UserOutline UserOutline { get; set; }
        public int? UserVipRank { get; set; }
        public string Message { get; set; }
        public string LanguageCode { get; set; }
        public DateTimeOffset? SentDate { get; set; }

        public ChatContent()
        {
        }

        /// <summary>
        /// ChatId and UserOutline are deep-cloned so the record shares no mutable objects with the
        /// caller; null arguments leave the properties null.
        /// </summary>
        public ChatContent(ChatId id, UserOutline userOutline, int? userVipRank, string message, string languageCode, DateTimeOffset? sentDate)
        {
            if (id != null) Id = id.DeepClone();
            if (userOutline != null) UserOutline = userOutline.DeepClone();
            UserVipRank = userVipRank;
            Message = message;
            LanguageCode = languageCode;
            SentDate = sentDate;
        }

        /// <summary>
        /// Copies through the cloning constructor, so the copy owns its own ChatId and UserOutline.
        /// </summary>
        public ChatContent(ChatContent x)
            : this(x.Id, x.UserOutline, x.UserVipRank, x.Message, x.LanguageCode, x.SentDate)
        {
        }

        static ChatContent()
        {
            var childTypes = new[] { typeof(ChatContentMessage), typeof(ChatContentFieldBossHelp), typeof(ChatContentSystemMessage), typeof(ChatContentReport) };
            // Field indices 0 to 5 here must stay aligned with the cases in Get and Set below.
            TypeRepository.Register(typeof(ChatContent), new MergedBaseTypeInfo(typeof(ChatContent), new[]
            {
                new RecordFieldInfo(typeof(ChatId), "id", 0),
                new RecordFieldInfo(typeof(UserOutline), "user_outline", 1),
                new RecordFieldInfo(typeof(int?), "user_vip_rank", 2),
                new RecordFieldInfo(typeof(string), "message", 3),
                new RecordFieldInfo(typeof(string), "language_code", 4),
                new RecordFieldInfo(typeof(DateTimeOffset?), "sent_date", 5),
            }, -1626220926, childTypes, null));
        }

        /// <summary>
        /// The abstract base cannot be instantiated, so this factory has nothing to return.
        /// </summary>
        private static ChatContent New()
        {
            return null;
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return UserOutline;
                case 2: return UserVipRank;
                case 3: return Message;
                case 4: return LanguageCode;
                case 5: return SentDate;
                // Indices outside 0 to 5 read as null, and Set ignores them.
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (ChatId)value; break;
                case 1: UserOutline = (UserOutline)value; break;
                // The casts throw if a value of another type is passed; int? accepts a boxed int
                // or null.
                case 2: UserVipRank = (int?)value; break;
                case 3: Message = (string)value; break;
                case 4: LanguageCode = (string)value; break;
                case 5: SentDate = (DateTimeOffset?)value; break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // Only a UserOutline already present receives the repository, so one assigned
            // afterwards has none until SetRepository is called again.
            if (UserOutline != null) DependentExtensions.SetRepository<MasterRepository>(UserOutline, repository);
        }

        public LanguageMaster LanguageMaster
        {
            // Resolves the language by LanguageCode through the master repository, which must be
            // injected first.
            get { return _masters.GetLanguage(LanguageCode); }
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (UserOutline != null) DependentExtensions.SetRepository<SyncRepository>(UserOutline, repository);
        }

        Identity IIdentifiable.Id
        {
            // Wraps the ChatId in a new Identity on every read.
            get { return new Identity(Id); }
        }
    }
}
