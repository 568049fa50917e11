/*
 * Models a scout report: twenty-three indexed fields registered with TypeRepository and reached
 * through positional switches, plus derived getters that combine the raw arrays for display. Some
 * data can come in two forms, full users or user outlines, and valiant outlines or valiant infos;
 * the derived getters choose whichever form is present. The two SetRepository overloads store
 * repositories in _inventories and _masters and forward them to the nested arrays and the
 * opponent. GetBoostAbilityDisplays reads _masters, so the MasterRepository overload has to run
 * before it gives a meaningful result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class ReportScout : Report, IPositionalReport, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        /// <summary>
        /// Prefers the first ValiantInfos entry. It falls back to the Info of the first Valiants
        /// outline when that array is null, empty or starts with null, and returns null when
        /// neither source produces a value. For example, ValiantInfos empty and Valiants [a, b]
        /// gives a.Info; Select is lazy, so only a is read.
        /// </summary>
        public ValiantInfo DefenseValiantInfo
        {
            get
            {
                return
                    ValiantInfos?.FirstOrDefault()
                    ?? Valiants?.Select(x => x.Info).FirstOrDefault();
            }
        }

        /// <summary>
        /// Recomputed on every read, so it reflects the current arrays. Each array goes through
        /// EmptyIfNull before SoldierExtensions.Merge, so either array may be missing.
        /// </summary>
        public IEnumerable<Soldier> SoldiersWithReinforce
        {
            get
            {
                return
                    SoldierExtensions.Merge(
                        Soldiers.EmptyIfNull(),
                        ReinforceSoldiers.EmptyIfNull());
            }
        }

        /// <summary>
        /// Passes BoostAbilities, guarded by EmptyIfNull, along with _masters, which the
        /// MasterRepository SetRepository overload assigns; calling this before that overload
        /// passes whatever _masters held before.
        /// </summary>
        public IEnumerable<AbilityDisplay> GetBoostAbilityDisplays()
        {
            return AbilityDisplay.Create(BoostAbilities.EmptyIfNull(), _masters);
        }

        /// <summary>
        /// Tries ReinforceUserOutlines as IEnumerable&lt;IUser&gt; and falls back to ReinforceUsers
        /// only when that gives null. A non-null outlines array that converts is returned even when
        /// empty, so ReinforceUsers is then ignored; if both are null, the result is null.
        /// </summary>
        public IEnumerable<IUser> ActualReinforceUsers
        {
            get
            {
                var userOutlines = ReinforceUserOutlines;
                return userOutlines as IEnumerable<IUser> ?? ReinforceUsers;

            }
        }
        
        /// <summary>
        /// Fixed for the class, so every instance reports Scout whatever its field values are.
        /// </summary>
        public override ReportType Discriminator
        {
            get { return ReportType.Scout; }
        }

        public GlobalPosition Position { get; set; }

        /// <summary>
        /// Non-nullable, at index 11, and one of the number-flagged fields.
        /// </summary>
        public bool IsSuccess { get; set; }

        public ParameterIndexedValue[] Resources { get; set; }

        public Soldier[] Soldiers { get; set; }

        public Soldier[] ReinforceSoldiers { get; set; }

        /// <summary>
        /// These four properties are internal but still registered (indices 15 to 18) and exposed
        /// through the record accessors. Code outside the assembly reaches their data through
        /// ActualReinforceUsers and DefenseValiantInfo.
        /// </summary>
        internal User[] ReinforceUsers { get; set; }

        internal UserOutline[] ReinforceUserOutlines { get; set; }

        internal ValiantOutline[] Valiants { get; set; }

        internal ValiantInfo[] ValiantInfos { get; set; }

        public BuildingOutline[] Buildings { get; set; }

        public AbilityIndexedValue[] BoostAbilities { get; set; }

        /// <summary>
        /// Index 21; the number accessors store it as an int, and its registry flag is true, like
        /// the other numeric fields.
        /// </summary>
        public ScoutAbility ScoutAbility { get; set; }

        public UserOutline Opponent { get; set; }

        /// <summary>
        /// The registered factory calls this constructor, so a new instance starts with every
        /// property at its default until values are assigned.
        /// </summary>
        public ReportScout()
        {
        }

        /// <summary>
        /// Parameters follow registry index order 0 to 22; the first ten set members inherited from
        /// Report.
        /// </summary>
        public ReportScout(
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
            bool isSuccess,
            ParameterIndexedValue[] resources,
            Soldier[] soldiers,
            Soldier[] reinforceSoldiers,
            User[] reinforceUsers,
            UserOutline[] reinforceUserOutlines,
            ValiantOutline[] valiants,
            ValiantInfo[] valiantInfos,
            BuildingOutline[] buildings,
            AbilityIndexedValue[] boostAbilities,
            ScoutAbility scoutAbility,
            UserOutline opponent)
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
            IsSuccess = isSuccess;
            Resources = resources;
            Soldiers = soldiers;
            ReinforceSoldiers = reinforceSoldiers;
            ReinforceUsers = reinforceUsers;
            ReinforceUserOutlines = reinforceUserOutlines;
            Valiants = valiants;
            ValiantInfos = valiantInfos;
            Buildings = buildings;
            BoostAbilities = boostAbilities;
            ScoutAbility = scoutAbility;
            Opponent = opponent;
        }
        
        static ReportScout()
        {
            // Twenty-three entries, indices 0 to 22, that all four switches below must match. The
            // true flag is set on exactly indices 1, 5, 7, 8, 9, 11 and 21, the set GetNumber and
            // SetNumber handle. A new field needs an entry here, a case in each switch, a
            // constructor parameter, and, if it holds nested data, a line in the SetRepository
            // overloads.
            TypeRepository.Register(typeof(ReportScout), new MergedChildTypeInfo(typeof(ReportScout), new[] { new RecordFieldInfo(typeof(ReportId), "report_id", 0, false),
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
																																	 new RecordFieldInfo(typeof(bool), "is_success", 11, true),
																																	 new RecordFieldInfo(typeof(ParameterIndexedValue[]), "resources", 12, false),
																																	 new RecordFieldInfo(typeof(Soldier[]), "soldiers", 13, false),
																																	 new RecordFieldInfo(typeof(Soldier[]), "reinforce_soldiers", 14, false),
																																	 new RecordFieldInfo(typeof(User[]), "reinforce_users", 15, false),
																																	 new RecordFieldInfo(typeof(UserOutline[]), "reinforce_user_outlines", 16, false),
																																	 new RecordFieldInfo(typeof(ValiantOutline[]), "valiants", 17, false),
																																	 new RecordFieldInfo(typeof(ValiantInfo[]), "valiant_infos", 18, false),
																																	 new RecordFieldInfo(typeof(BuildingOutline[]), "buildings", 19, false),
																																	 new RecordFieldInfo(typeof(AbilityIndexedValue[]), "boost_abilities", 20, false),
																																	 new RecordFieldInfo(typeof(ScoutAbility), "scout_ability", 21, true),
																																	 new RecordFieldInfo(typeof(UserOutline), "opponent", 22, false)}, 505501800, () => new ReportScout(), 3, null));
        }

        /// <summary>
        /// Value types come back boxed, and the internal arrays at indices 15 to 18 are returned
        /// like any other field. An unregistered index returns null, which looks the same as a
        /// property that is null.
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
                    return IsSuccess;
                case 12:
                    return Resources;
                case 13:
                    return Soldiers;
                case 14:
                    return ReinforceSoldiers;
                case 15:
                    return ReinforceUsers;
                case 16:
                    return ReinforceUserOutlines;
                case 17:
                    return Valiants;
                case 18:
                    return ValiantInfos;
                case 19:
                    return Buildings;
                case 20:
                    return BoostAbilities;
                case 21:
                    return ScoutAbility;
                case 22:
                    return Opponent;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Handles the seven number-flagged indices and returns default(Number) for every other
        /// index. ScoutAbility is converted to int first, so a value whose int form is 2 becomes
        /// the Number made from 2.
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
                    return (Number)IsSuccess;
                case 21:
                    return (Number)(int)ScoutAbility;
                default:
                    return default(Number);
            }
        }

        /// <summary>
        /// Casts each value to its property's type, so a wrongly typed value throws
        /// InvalidCastException, and a null for int, DateTimeOffset or bool (indices 1, 6, 11)
        /// fails on unboxing. Unregistered indices are ignored.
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
                    IsSuccess = (bool)value;
                    break;
                case 12:
                    Resources = (ParameterIndexedValue[])value;
                    break;
                case 13:
                    Soldiers = (Soldier[])value;
                    break;
                case 14:
                    ReinforceSoldiers = (Soldier[])value;
                    break;
                case 15:
                    ReinforceUsers = (User[])value;
                    break;
                case 16:
                    ReinforceUserOutlines = (UserOutline[])value;
                    break;
                case 17:
                    Valiants = (ValiantOutline[])value;
                    break;
                case 18:
                    ValiantInfos = (ValiantInfo[])value;
                    break;
                case 19:
                    Buildings = (BuildingOutline[])value;
                    break;
                case 20:
                    BoostAbilities = (AbilityIndexedValue[])value;
                    break;
                case 21:
                    ScoutAbility = (ScoutAbility)value;
                    break;
                case 22:
                    Opponent = (UserOutline)value;
                    break;
            }
        }

        /// <summary>
        /// Mirrors GetNumber and ignores any other index. Index 21 is converted back from Number to
        /// int and then to ScoutAbility, the reverse of the read path.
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
                    IsSuccess = (bool)value;
                    break;
                case 21:
                    ScoutAbility = (ScoutAbility)(int)value;
                    break;
            }
        }

        /// <summary>
        /// Stores the sync repository in _inventories and forwards it to the seven nested members
        /// that are present. ValiantInfos and BoostAbilities receive only the master repository.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (Soldiers != null) Soldiers.SetRepository(repository);
            if (ReinforceSoldiers != null) ReinforceSoldiers.SetRepository(repository);
            if (ReinforceUsers != null) ReinforceUsers.SetRepository(repository);
            if (ReinforceUserOutlines != null) ReinforceUserOutlines.SetRepository(repository);
            if (Valiants != null) Valiants.SetRepository(repository);
            if (Buildings != null) Buildings.SetRepository(repository);
            if (Opponent != null) Opponent.SetRepository(repository);
        }

        /// <summary>
        /// Stores the master repository in _masters, which GetBoostAbilityDisplays depends on, and
        /// forwards it to all nine nested members that are present. Each member is null-checked
        /// because any array or the opponent may be absent from the loaded record.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Soldiers != null) Soldiers.SetRepository(repository);
            if (ReinforceSoldiers != null) ReinforceSoldiers.SetRepository(repository);
            if (ReinforceUsers != null) ReinforceUsers.SetRepository(repository);
            if (ReinforceUserOutlines != null) ReinforceUserOutlines.SetRepository(repository);
            if (Valiants != null) Valiants.SetRepository(repository);
            if (ValiantInfos != null) ValiantInfos.SetRepository(repository);
            if (Buildings != null) Buildings.SetRepository(repository);
            if (BoostAbilities != null) BoostAbilities.SetRepository(repository);
            if (Opponent != null) Opponent.SetRepository(repository);
        }
    }
}
