/*
 * Represents a chat entry asking for help against a field boss, adding the boss and an optional
 * map position to the base chat fields. The static constructor registers eight indexed fields, the
 * six base ones followed by boss and position, together with a factory that builds an empty
 * instance. IRecordAccessor Get and Set use the same indices, so a record filled through Set
 * matches the registered layout. Both SetRepository implementations store the repository in the
 * inherited fields and pass it to UserOutline and Boss when they exist.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using System;

namespace Belsavio.DataModels
{
    /// <summary>
    /// Listing the interfaces again makes this class's explicit Get, Set and SetRepository the ones
    /// called through those interfaces, in place of the base versions.
    /// </summary>
    public class ChatContentFieldBossHelp : ChatContent, IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        public override bool HasPosition
        {
            // A help request has a position only when one was supplied.
            get { return Position != null; }
        }

        public override ChatContentType Discriminator
        {
            get
            {
                return ChatContentType.FieldBossHelp;
            }
        }

        public FieldBoss Boss { get; set; }
        public GlobalPosition Position { get; set; }

        public ChatContentFieldBossHelp()
        {
        }

        /// <summary>
        /// The base cloning constructor is not chained, so the base fields are copied here again;
        /// boss and position are deep-cloned as well, and null arguments leave them null.
        /// </summary>
        public ChatContentFieldBossHelp(ChatId id, UserOutline userOutline, int? userVipRank, string message, string languageCode, DateTimeOffset? sentDate, FieldBoss boss, GlobalPosition position)
        {
            if (id != null) Id = id.DeepClone();
            if (userOutline != null) UserOutline = userOutline.DeepClone();
            UserVipRank = userVipRank;
            Message = message;
            LanguageCode = languageCode;
            SentDate = sentDate;
            if (boss != null) Boss = boss.DeepClone();
            if (position != null) Position = position.DeepClone();
        }

        /// <summary>
        /// Copies through the constructor above, so the copy owns clones of every nested object.
        /// </summary>
        public ChatContentFieldBossHelp(ChatContentFieldBossHelp x)
            : this(x.Id, x.UserOutline, x.UserVipRank, x.Message, x.LanguageCode, x.SentDate, x.Boss, x.Position)
        {
        }

        static ChatContentFieldBossHelp()
        {
            // The New factory is passed so the record system can build an empty instance and fill
            // it through Set.
            TypeRepository.Register(typeof(ChatContentFieldBossHelp), new MergedChildTypeInfo(typeof(ChatContentFieldBossHelp), new[]
            {
                new RecordFieldInfo(typeof(ChatId), "id", 0),
                new RecordFieldInfo(typeof(UserOutline), "user_outline", 1),
                new RecordFieldInfo(typeof(int?), "user_vip_rank", 2),
                new RecordFieldInfo(typeof(string), "message", 3),
                new RecordFieldInfo(typeof(string), "language_code", 4),
                new RecordFieldInfo(typeof(DateTimeOffset?), "sent_date", 5),
                new RecordFieldInfo(typeof(FieldBoss), "boss", 6),
                new RecordFieldInfo(typeof(GlobalPosition), "position", 7),
            }, -1733851587, New, 1, null));
        }

        private static ChatContentFieldBossHelp New()
        {
            return new ChatContentFieldBossHelp();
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
                // Indices 6 and 7 extend the base layout of 0 to 5.
                case 6: return Boss;
                case 7: return Position;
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
                // Set stores the given objects directly, without the cloning the constructor
                // performs.
                case 6: Boss = (FieldBoss)value; break;
                case 7: Position = (GlobalPosition)value; break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (UserOutline != null) DependentExtensions.SetRepository<MasterRepository>(UserOutline, repository);
            // Boss receives the repository too, while Position is given none.
            if (Boss != null) DependentExtensions.SetRepository<MasterRepository>(Boss, repository);
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (UserOutline != null) DependentExtensions.SetRepository<SyncRepository>(UserOutline, repository);
            // Mirrors the master injection above so Boss gets both repositories.
            if (Boss != null) DependentExtensions.SetRepository<SyncRepository>(Boss, repository);
        }
    }
}
