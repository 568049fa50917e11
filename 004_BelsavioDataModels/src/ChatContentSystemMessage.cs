/*
 * Represents a system-generated chat message, which has the same shape as an ordinary message,
 * base fields plus an optional array of map positions, but reports SystemMessage as its
 * discriminator. The static constructor registers the seven-field layout with a factory for empty
 * instances, and Get and Set read and write the fields by those indices. Injected repositories go
 * into the inherited fields and on to UserOutline when it is set.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    /// <summary>
    /// Re-listing the interfaces routes calls made through them to this class's explicit
    /// implementations instead of the base ones.
    /// </summary>
    public class ChatContentSystemMessage : ChatContent, IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        public override bool HasPosition
        {
            get
            {
                // True only with a non-null array of at least one element; null and empty both
                // count as having no position.
                return Positions != null && Positions.Length > 0;
            }
        }

        public override ChatContentType Discriminator
        {
            get
            {
                return ChatContentType.SystemMessage;
            }
        }

        public GlobalPosition[] Positions { get; set; }

        public ChatContentSystemMessage()
        {
        }

        /// <summary>
        /// A null positions sequence leaves Positions null; otherwise each position is deep-cloned
        /// into a fresh array, so three positions give three clones.
        /// </summary>
        public ChatContentSystemMessage(ChatId id, UserOutline userOutline, int? userVipRank, string message, string languageCode, DateTimeOffset? sentDate, IEnumerable<GlobalPosition> positions)
        {
            if (id != null) Id = id.DeepClone();
            if (userOutline != null) UserOutline = userOutline.DeepClone();
            UserVipRank = userVipRank;
            Message = message;
            LanguageCode = languageCode;
            SentDate = sentDate;
            if (positions != null) Positions = positions.Select(p => p.DeepClone()).ToArray();
        }

        /// <summary>
        /// Goes through the cloning constructor, so source and copy share no arrays or positions.
        /// </summary>
        public ChatContentSystemMessage(ChatContentSystemMessage x)
            : this(x.Id, x.UserOutline, x.UserVipRank, x.Message, x.LanguageCode, x.SentDate, x.Positions)
        {
        }

        static ChatContentSystemMessage()
        {
            // Registered under its own type with the same field names and indices as a message,
            // which Get and Set below must keep matching.
            TypeRepository.Register(typeof(ChatContentSystemMessage), new MergedChildTypeInfo(typeof(ChatContentSystemMessage), new[]
            {
                new RecordFieldInfo(typeof(ChatId), "id", 0),
                new RecordFieldInfo(typeof(UserOutline), "user_outline", 1),
                new RecordFieldInfo(typeof(int?), "user_vip_rank", 2),
                new RecordFieldInfo(typeof(string), "message", 3),
                new RecordFieldInfo(typeof(string), "language_code", 4),
                new RecordFieldInfo(typeof(DateTimeOffset?), "sent_date", 5),
                new RecordFieldInfo(typeof(GlobalPosition[]), "positions", 6),
            }, -2019207624, New, 2, null));
        }

        private static ChatContentSystemMessage New()
        {
            return new ChatContentSystemMessage();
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
                // Hands out the stored array itself rather than a copy.
                case 6: return Positions;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (ChatId)value; break;
                case 1: UserOutline = (UserOutline)value; break;
                case 2: UserVipRank = (int?)value; break;
                case 3: Message = (string)value; break;
                case 4: LanguageCode = (string)value; break;
                case 5: SentDate = (DateTimeOffset?)value; break;
                // No cloning here: the array passed in becomes the stored one.
                case 6: Positions = (GlobalPosition[])value; break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // UserOutline is the only nested object that receives the repository; positions are
            // not forwarded.
            if (UserOutline != null) DependentExtensions.SetRepository<MasterRepository>(UserOutline, repository);
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (UserOutline != null) DependentExtensions.SetRepository<SyncRepository>(UserOutline, repository);
        }
    }
}
