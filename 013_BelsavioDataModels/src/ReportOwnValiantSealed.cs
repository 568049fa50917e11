/*
 * Represents a report record whose field layout is registered once with the type repository and
 * then read and written by numeric index. The static constructor registers seventeen fields in
 * index order. The IRecordAccessor Get and Set switches and the numeric-only IRecordNumberAccessor
 * switches must use those same indexes, so an instance can be filled and read through the field
 * table. The two SetRepository methods store the sync and master repositories in inherited fields
 * and push them into whichever nested outline and info objects are present at that moment.
 */
using System;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;
using GeneratedCommon;

namespace Belsavio.DataModels
{
    public class ReportOwnValiantSealed : Report, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        /// <summary>
        /// Prefers a directly assigned ValiantInfo and otherwise falls back to the Info held by
        /// ValiantOutline; it is null when both are absent.
        /// </summary>
        public ValiantInfo SealedValiantInfo => ValiantInfo ?? ValiantOutline?.Info;

        public override ReportType Discriminator => ReportType.OwnValiantSealed;
        public SealedFriendshipPointInfo FriendshipPointInfo { get; set; }
        /// <summary>
        /// These two are internal, so code outside the assembly reads the valiant data through
        /// SealedValiantInfo instead.
        /// </summary>
        internal ValiantOutline ValiantOutline { get; set; }
        internal ValiantInfo ValiantInfo { get; set; }
        public UserOutline UserOutline { get; set; }
        public NpcUser NpcUser { get; set; }
        public MemorialTitleOutline MemorialTitle { get; set; }
        public GlobalPosition Position { get; set; }

        /// <summary>
        /// This parameterless constructor is the factory handed to the type repository in the
        /// registration below, so the registry can create an empty instance and fill it through Set
        /// by index.
        /// </summary>
        public ReportOwnValiantSealed()
        {
        }

        /// <summary>
        /// Assigns every inherited Report field and each field of this type, storing the arguments
        /// as given with no null checks.
        /// </summary>
        public ReportOwnValiantSealed(ReportId reportId, int userId, string title, string subTitle, string body, int? bannerId, DateTimeOffset date, bool? isRead, bool? isProtected, bool? isReplied, SealedFriendshipPointInfo friendshipPointInfo, ValiantOutline valiantOutline, ValiantInfo valiantInfo, UserOutline userOutline, NpcUser npcUser, MemorialTitleOutline memorialTitle, GlobalPosition position)
        {
            ReportId = reportId;
            UserId = userId;
            Title = title;
            SubTitle = subTitle;
            Body = body;
            BannerId = bannerId;
            Date = date;
            IsRead = isRead;
            IsProtected = isProtected;
            IsReplied = isReplied;
            FriendshipPointInfo = friendshipPointInfo;
            ValiantOutline = valiantOutline;
            ValiantInfo = valiantInfo;
            UserOutline = userOutline;
            NpcUser = npcUser;
            MemorialTitle = memorialTitle;
            Position = position;
        }

        static ReportOwnValiantSealed()
        {
            // Runs once, before the type is first used. Each entry pairs a type and field name
            // with the index that Get, Set and the numeric accessors switch on, so adding a field
            // means extending all four switches with the same index. The entries flagged true are
            // exactly the int, int? and bool? fields that GetNumber and SetNumber handle.
            TypeRepository.Register(typeof(ReportOwnValiantSealed), new MergedChildTypeInfo(typeof(ReportOwnValiantSealed), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(ReportId), "report_id", 0, false),
                new RecordFieldInfo(typeof(int), "user_id", 1, true),
                new RecordFieldInfo(typeof(string), "title", 2, false),
                new RecordFieldInfo(typeof(string), "sub_title", 3, false),
                new RecordFieldInfo(typeof(string), "body", 4, false),
                new RecordFieldInfo(typeof(int?), "banner_id", 5, true),
                new RecordFieldInfo(typeof(DateTimeOffset), "date", 6, false),
                new RecordFieldInfo(typeof(bool?), "is_read", 7, true),
                new RecordFieldInfo(typeof(bool?), "is_protected", 8, true),
                new RecordFieldInfo(typeof(bool?), "is_replied", 9, true),
                new RecordFieldInfo(typeof(SealedFriendshipPointInfo), "friendship_point_info", 10, false),
                new RecordFieldInfo(typeof(ValiantOutline), "valiant_outline", 11, false),
                new RecordFieldInfo(typeof(ValiantInfo), "valiant_info", 12, false),
                new RecordFieldInfo(typeof(UserOutline), "user_outline", 13, false),
                new RecordFieldInfo(typeof(NpcUser), "npc_user", 14, false),
                new RecordFieldInfo(typeof(MemorialTitleOutline), "memorial_title", 15, false),
                new RecordFieldInfo(typeof(GlobalPosition), "position", 16, false),
            }, 351617921, () => new ReportOwnValiantSealed(), 10, null));
        }

        object IRecordAccessor.Get(int index)
        {
            // Unknown indexes yield null rather than throwing, and value-type fields such as
            // UserId and Date come back boxed.
            switch (index)
            {
                case 0: return ReportId;
                case 1: return UserId;
                case 2: return Title;
                case 3: return SubTitle;
                case 4: return Body;
                case 5: return BannerId;
                case 6: return Date;
                case 7: return IsRead;
                case 8: return IsProtected;
                case 9: return IsReplied;
                case 10: return FriendshipPointInfo;
                case 11: return ValiantOutline;
                case 12: return ValiantInfo;
                case 13: return UserOutline;
                case 14: return NpcUser;
                case 15: return MemorialTitle;
                case 16: return Position;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            // Only the five fields flagged numeric in the registration are served here; every
            // other index, including the object-valued ones, yields default(Number).
            switch (index)
            {
                case 1: return (Number)UserId;
                case 5: return (Number)BannerId;
                case 7: return (Number)IsRead;
                case 8: return (Number)IsProtected;
                case 9: return (Number)IsReplied;
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            // Each cast must match the registered type: a mismatched object throws
            // InvalidCastException, and null cannot be unboxed into UserId or Date, while the
            // nullable fields accept null. Unknown indexes are ignored.
            switch (index)
            {
                case 0: ReportId = (ReportId)value; break;
                case 1: UserId = (int)value; break;
                case 2: Title = (string)value; break;
                case 3: SubTitle = (string)value; break;
                case 4: Body = (string)value; break;
                case 5: BannerId = (int?)value; break;
                case 6: Date = (DateTimeOffset)value; break;
                case 7: IsRead = (bool?)value; break;
                case 8: IsProtected = (bool?)value; break;
                case 9: IsReplied = (bool?)value; break;
                case 10: FriendshipPointInfo = (SealedFriendshipPointInfo)value; break;
                case 11: ValiantOutline = (ValiantOutline)value; break;
                case 12: ValiantInfo = (ValiantInfo)value; break;
                case 13: UserOutline = (UserOutline)value; break;
                case 14: NpcUser = (NpcUser)value; break;
                case 15: MemorialTitle = (MemorialTitleOutline)value; break;
                case 16: Position = (GlobalPosition)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            // Mirrors GetNumber: indexes outside the five numeric fields are silently ignored.
            switch (index)
            {
                case 1: UserId = (int)value; break;
                case 5: BannerId = (int?)value; break;
                case 7: IsRead = (bool?)value; break;
                case 8: IsProtected = (bool?)value; break;
                case 9: IsReplied = (bool?)value; break;
            }
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // Only children present now are wired, so an outline assigned after this call does not
            // receive the repository unless SetRepository is called again. ValiantInfo and NpcUser
            // get only the master repository, not this one.
            _inventories = repository;
            if (ValiantOutline != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository<SyncRepository>(ValiantOutline, repository);
            if (UserOutline != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository<SyncRepository>(UserOutline, repository);
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // Wires the master repository into each of the four nested objects that is non-null at
            // call time.
            _masters = repository;
            if (ValiantOutline != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository<MasterRepository>(ValiantOutline, repository);
            if (ValiantInfo != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository<MasterRepository>(ValiantInfo, repository);
            if (UserOutline != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository<MasterRepository>(UserOutline, repository);
            if (NpcUser != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository<MasterRepository>(NpcUser, repository);
        }
    }
}
