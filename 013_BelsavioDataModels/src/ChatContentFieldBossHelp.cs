/*
 * Defines a chat content variant that carries a field boss and a global position on top of the
 * common chat fields it sets from ChatContent. The static constructor registers eight serialized
 * fields with TypeRepository, along with a factory that calls the parameterless constructor. The
 * Get and Set accessors must use the same index for each field as that registration. The two
 * SetRepository implementations store the given repository and pass it on to the user outline and
 * the boss, so nested objects see the same sync and master data as this record.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class ChatContentFieldBossHelp : ChatContent, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        /// <summary>
        /// A record reports a position only when Position is non-null, and no other field is
        /// consulted.
        /// </summary>
        public override bool HasPosition => Position != null;

        public override ChatContentType Discriminator => ChatContentType.FieldBossHelp;

        public FieldBoss Boss { get; set; }
        
        public GlobalPosition Position { get; set; }
        
        public ChatContentFieldBossHelp()
        {}

        /// <summary>
        /// The constructor fills the inherited chat fields first and then the two fields specific
        /// to this variant; it performs no validation, so null outline, boss or position values are
        /// stored as given.
        /// </summary>
        public ChatContentFieldBossHelp(
                ChatId id, UserOutline userOutlineInternal, int? userVipRank, string messageInternal,
                string languageCodeInternal, DateTimeOffset? sentDate, FieldBoss boss, GlobalPosition position)
        {
            Id = id;
            UserOutlineInternal = userOutlineInternal;
            UserVipRank = userVipRank;
            MessageInternal = messageInternal;
            LanguageCodeInternal = languageCodeInternal;
            SentDate = sentDate;

            Boss = boss;
            Position = position;
        }

        static ChatContentFieldBossHelp()
        {
            // Field indexes 0 to 7 here must match the case numbers in Get and Set below, or
            // values land in the wrong property. user_vip_rank is the only field marked optional:
            // true.
            TypeRepository.Register(typeof(ChatContentFieldBossHelp),
                new MergedChildTypeInfo(
                    typeof(ChatContentFieldBossHelp),
                    new RecordFieldInfo[]
                    {
                        new RecordFieldInfo(typeof(ChatId), "id", 0, optional: false),
                        new RecordFieldInfo(typeof(UserOutline), "user_outline", 1, optional: false),
                        new RecordFieldInfo(typeof(int?), "user_vip_rank", 2, optional: true),
                        new RecordFieldInfo(typeof(string), "message", 3, optional: false),
                        new RecordFieldInfo(typeof(string), "language_code", 4, optional: false),
                        new RecordFieldInfo(typeof(DateTimeOffset?), "sent_date", 5, optional: false),
                        new RecordFieldInfo(typeof(FieldBoss), "boss", 6, optional: false),
                        new RecordFieldInfo(typeof(GlobalPosition), "position", 7, optional: false),
                    },
                    4088423864ul, () => new ChatContentFieldBossHelp(), optionalFieldStartIndex: 1));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return UserOutlineInternal;
                case 2: return UserVipRank;
                case 3: return MessageInternal;
                case 4: return LanguageCodeInternal;
                case 5: return SentDate;
                case 6: return Boss;
                case 7: return Position;
                default: return null;
            }
        }

        /// <summary>
        /// Only index 2, the nullable int VIP rank, has a numeric form; every other index,
        /// including valid non-numeric ones, yields default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 2: return UserVipRank;
                default: return default(Number);
            }
        }

        /// <summary>
        /// Unknown indexes are ignored without error, while a value of the wrong type for a known
        /// index throws InvalidCastException from the cast.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (ChatId)value; break;
                case 1: UserOutlineInternal = (UserOutline)value; break;
                case 2: UserVipRank = (int?)value; break;
                case 3: MessageInternal = (string)value; break;
                case 4: LanguageCodeInternal = (string)value; break;
                case 5: SentDate = (DateTimeOffset?)value; break;
                case 6: Boss = (FieldBoss)value; break;
                case 7: Position = (GlobalPosition)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                // Casts the Number back to a nullable int, mirroring GetNumber so that a rank read
                // as a Number and written back round-trips.
                case 2: UserVipRank = (int?)value; break;
            }
        }

        /// <summary>
        /// The null-conditional calls skip a missing outline or boss, so a partly filled record can
        /// still receive its repository.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            UserOutlineInternal?.SetRepository(repository);
            Boss?.SetRepository(repository);
        }

        /// <summary>
        /// Mirrors the sync overload for the master repository: it keeps the reference in _masters
        /// and forwards it to the same two nested objects.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            UserOutlineInternal?.SetRepository(repository);
            Boss?.SetRepository(repository);
        }
    }
}
