/*
 * Models a battle report: the shared report fields plus battle-specific ones, readable and
 * writable by numeric index so record-based code can handle it field by field. The static
 * constructor registers all seventeen fields with TypeRepository, giving each index a column name
 * and supplying a factory that builds an empty instance. The Get, Set, GetNumber and SetNumber
 * switches must use exactly those indices. Once data is loaded, the two SetRepository overloads
 * store a repository on the instance and pass it down to the nested battle reports, and the master
 * overload also passes it to the reward items.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class ReportBattle : Report, IPositionalReport, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        /// <summary>
        /// Fixed for the class, so every instance reports Battle whatever its field values are.
        /// </summary>
        public override ReportType Discriminator
        {
            get { return ReportType.Battle; }
        }

        public GlobalPosition Position { get; set; }

        public bool IsVictory { get; set; }

        public ParameterIndexedValue[] Resources { get; set; }

        public RewardPlan[] Items { get; set; }

        public BattleReport OwnBattleReport { get; set; }

        public BattleReport OpponentBattleReport { get; set; }

        /// <summary>
        /// Nullable, unlike IsVictory, so a null can be held here; it is index 16 and goes through
        /// the number accessors.
        /// </summary>
        public bool? HasStandbySoldiers { get; set; }

        /// <summary>
        /// The registered factory calls this constructor, so a new instance starts with every
        /// property at its default until values are assigned.
        /// </summary>
        public ReportBattle()
        {
        }
        
        /// <summary>
        /// Parameters follow registry index order 0 to 16; the first ten set members inherited from
        /// Report, and the rest set the battle fields declared above.
        /// </summary>
        public ReportBattle(
            ReportId reportId,
            int userId,
            string title,
            string subTitle,
            string body,
            int? bannerId,
            DateTimeOffset date,
            bool? isRead,
            bool? isProtected,
            bool? isReplied,
            GlobalPosition position,
            bool isVictory,
            ParameterIndexedValue[] resources,
            RewardPlan[] items,
            BattleReport ownBattleReport,
            BattleReport opponentBattleReport,
            bool? hasStandbySoldiers)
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
            Position = position;
            IsVictory = isVictory;
            Resources = resources;
            Items = items;
            OwnBattleReport = ownBattleReport;
            OpponentBattleReport = opponentBattleReport;
            HasStandbySoldiers = hasStandbySoldiers;
        }

        static ReportBattle()
        {
            // The indices here are the contract for all four switches below. The true flag is set
            // on exactly the int, int?, bool and bool? fields (1, 5, 7, 8, 9, 11, 16), the same
            // indices GetNumber and SetNumber handle. Adding a field needs a new entry here, a
            // case in each switch, and a constructor parameter. Being a static constructor, it
            // runs once, before the type is first used.
            TypeRepository.Register(typeof(ReportBattle), new MergedChildTypeInfo(typeof(ReportBattle), new[] { new RecordFieldInfo(typeof(ReportId), "report_id", 0, false),
																																	 new RecordFieldInfo(typeof(int), "user_id", 1, true),
																																	 new RecordFieldInfo(typeof(string), "title", 2, false),
																																	 new RecordFieldInfo(typeof(string), "sub_title", 3, false),
																																	 new RecordFieldInfo(typeof(string), "body", 4, false),
																																	 new RecordFieldInfo(typeof(int?), "banner_id", 5, true),
																																	 new RecordFieldInfo(typeof(DateTimeOffset), "date", 6, false),
																																	 new RecordFieldInfo(typeof(bool?), "is_read", 7, true),
																																	 new RecordFieldInfo(typeof(bool?), "is_protected", 8, true),
																																	 new RecordFieldInfo(typeof(bool?), "is_replied", 9, true),
																																	 new RecordFieldInfo(typeof(GlobalPosition), "position", 10, false),
																																	 new RecordFieldInfo(typeof(bool), "is_victory", 11, true),
																																	 new RecordFieldInfo(typeof(ParameterIndexedValue[]), "resources", 12, false),
																																	 new RecordFieldInfo(typeof(RewardPlan[]), "items", 13, false),
																																	 new RecordFieldInfo(typeof(BattleReport), "own_battle_report", 14, false),
																																	 new RecordFieldInfo(typeof(BattleReport), "opponent_battle_report", 15, false),
																																	 new RecordFieldInfo(typeof(bool?), "has_standby_soldiers", 16, true)}, 2098646635, () => new ReportBattle(), 4, null));
        }

        /// <summary>
        /// Value-type properties come back boxed; for example, index 11 yields a boxed IsVictory.
        /// An unregistered index returns null, which looks the same as a property that is null,
        /// such as an unset Title.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return ReportId;
                case 1:
                    return UserId;
                case 2:
                    return Title;
                case 3:
                    return SubTitle;
                case 4:
                    return Body;
                case 5:
                    return BannerId;
                case 6:
                    return Date;
                case 7:
                    return IsRead;
                case 8:
                    return IsProtected;
                case 9:
                    return IsReplied;
                case 10:
                    return Position;
                case 11:
                    return IsVictory;
                case 12:
                    return Resources;
                case 13:
                    return Items;
                case 14:
                    return OwnBattleReport;
                case 15:
                    return OpponentBattleReport;
                case 16:
                    return HasStandbySoldiers;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only the seven number-flagged indices are handled; any other index, such as 2 for title,
        /// returns default(Number) instead of failing. Nullable properties are converted as
        /// nullables.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 1:
                    return (Number)UserId;
                case 5:
                    return (Number)BannerId;
                case 7:
                    return (Number)IsRead;
                case 8:
                    return (Number)IsProtected;
                case 9:
                    return (Number)IsReplied;
                case 11:
                    return (Number)IsVictory;
                case 16:
                    return (Number)HasStandbySoldiers;
                default:
                    return default(Number);
            }
        }

        /// <summary>
        /// Each value is cast to its property's type, so a wrongly typed value throws
        /// InvalidCastException. A null for int, DateTimeOffset or bool (indices 1, 6 and 11) fails
        /// on unboxing. Unregistered indices are ignored without error.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    ReportId = (ReportId)value;
                    break;
                case 1:
                    UserId = (int)value;
                    break;
                case 2:
                    Title = (string)value;
                    break;
                case 3:
                    SubTitle = (string)value;
                    break;
                case 4:
                    Body = (string)value;
                    break;
                case 5:
                    BannerId = (int?)value;
                    break;
                case 6:
                    Date = (DateTimeOffset)value;
                    break;
                case 7:
                    IsRead = (bool?)value;
                    break;
                case 8:
                    IsProtected = (bool?)value;
                    break;
                case 9:
                    IsReplied = (bool?)value;
                    break;
                case 10:
                    Position = (GlobalPosition)value;
                    break;
                case 11:
                    IsVictory = (bool)value;
                    break;
                case 12:
                    Resources = (ParameterIndexedValue[])value;
                    break;
                case 13:
                    Items = (RewardPlan[])value;
                    break;
                case 14:
                    OwnBattleReport = (BattleReport)value;
                    break;
                case 15:
                    OpponentBattleReport = (BattleReport)value;
                    break;
                case 16:
                    HasStandbySoldiers = (bool?)value;
                    break;
            }
        }

        /// <summary>
        /// Mirrors GetNumber over the same seven indices and ignores any other index; each value is
        /// narrowed through Number's explicit conversion to the property type.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 1:
                    UserId = (int)value;
                    break;
                case 5:
                    BannerId = (int?)value;
                    break;
                case 7:
                    IsRead = (bool?)value;
                    break;
                case 8:
                    IsProtected = (bool?)value;
                    break;
                case 9:
                    IsReplied = (bool?)value;
                    break;
                case 11:
                    IsVictory = (bool)value;
                    break;
                case 16:
                    HasStandbySoldiers = (bool?)value;
                    break;
            }
        }

        /// <summary>
        /// Keeps the sync repository in _inventories and forwards it to whichever battle reports
        /// are present, so a record with either side missing still loads. Items is not given this
        /// repository.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (OwnBattleReport != null) OwnBattleReport.SetRepository(repository);
            if (OpponentBattleReport != null) OpponentBattleReport.SetRepository(repository);
        }

        /// <summary>
        /// Keeps the master repository in _masters and forwards it to Items and both battle
        /// reports, skipping any that are null.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Items != null) Items.SetRepository(repository);
            if (OwnBattleReport != null) OwnBattleReport.SetRepository(repository);
            if (OpponentBattleReport != null) OpponentBattleReport.SetRepository(repository);
        }
    }
}
