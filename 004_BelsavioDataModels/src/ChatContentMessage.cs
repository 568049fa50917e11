/*
 * Represents an ordinary chat message that may carry any number of map positions beside the base
 * chat fields. The static constructor registers seven indexed fields, the six base ones plus
 * positions, and Get and Set follow those indices. The repositories it receives are stored in the
 * inherited fields and passed on to UserOutline only.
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
    /// Re-listing the interfaces makes the explicit implementations below replace the base ones
    /// when called through those interfaces.
    /// </summary>
    public class ChatContentMessage : ChatContent, IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        public override bool HasPosition
        {
            get
            {
                // Both null and an empty array mean no position, so a message needs at least one
                // to report true.
                return Positions != null && Positions.Length > 0;
            }
        }

        public override ChatContentType Discriminator
        {
            get
            {
                return ChatContentType.Message;
            }
        }

        public GlobalPosition[] Positions { get; set; }

        public ChatContentMessage()
        {
        }

        /// <summary>
        /// Each position is deep-cloned into a new array; for example two positions give a
        /// two-element array of clones and HasPosition is true, while an empty sequence gives an
        /// empty array and HasPosition is false.
        /// </summary>
        public ChatContentMessage(ChatId id, UserOutline userOutline, int? userVipRank, string message, string languageCode, DateTimeOffset? sentDate, IEnumerable<GlobalPosition> positions)
        {
            if (id != null) Id = id.DeepClone();
            if (userOutline != null) UserOutline = userOutline.DeepClone();
            UserVipRank = userVipRank;
            Message = message;
            LanguageCode = languageCode;
            SentDate = sentDate;
            // A null sequence leaves Positions null rather than an empty array.
            if (positions != null) Positions = positions.Select(p => p.DeepClone()).ToArray();
        }

        /// <summary>
        /// Copies through the cloning constructor, so the copy's array and positions are
        /// independent of the source.
        /// </summary>
        public ChatContentMessage(ChatContentMessage x)
            : this(x.Id, x.UserOutline, x.UserVipRank, x.Message, x.LanguageCode, x.SentDate, x.Positions)
        {
        }

        static ChatContentMessage()
        {
            // Field index 6 holds the positions array and must match case 6 in Get and Set.
            TypeRepository.Register(typeof(ChatContentMessage), new MergedChildTypeInfo(typeof(ChatContentMessage), new[]
            {
                new RecordFieldInfo(typeof(ChatId), "id", 0),
                new RecordFieldInfo(typeof(UserOutline), "user_outline", 1),
                new RecordFieldInfo(typeof(int?), "user_vip_rank", 2),
                new RecordFieldInfo(typeof(string), "message", 3),
                new RecordFieldInfo(typeof(string), "language_code", 4),
                new RecordFieldInfo(typeof(DateTimeOffset?), "sent_date", 5),
                new RecordFieldInfo(typeof(GlobalPosition[]), "positions", 6),
            }, 874665783, New, 0, null));
        }

        private static ChatContentMessage New()
        {
            return new ChatContentMessage();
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
                // Returns the live array, so changes to it show up in this message.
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
                // Stores the array reference directly, unlike the constructor, which clones each
                // position.
                case 6: Positions = (GlobalPosition[])value; break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // Positions receive no repository; only UserOutline is forwarded.
            if (UserOutline != null) DependentExtensions.SetRepository<MasterRepository>(UserOutline, repository);
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (UserOutline != null) DependentExtensions.SetRepository<SyncRepository>(UserOutline, repository);
        }
    }
}
