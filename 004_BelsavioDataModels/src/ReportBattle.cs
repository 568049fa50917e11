/*
 * Models a battle report: the common report fields plus battle position, outcome, gained resources
 * and items, both sides' battle reports and a standby-soldier flag. The static constructor
 * registers field names and their indices with TypeRepository, and Get and Set map the same
 * indices to properties. The value constructor builds a deep copy of every reference-typed input.
 * After construction or deserialization, the two SetRepository overloads hand the master and sync
 * repositories down to the nested parts that take them.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using System;

namespace Belsavio.DataModels
{
    public class ReportBattle : Report, IPositionalReport, IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        /// <summary>
        /// Overrides the report discriminator, so code holding a Report can recognise this one as a
        /// battle report.
        /// </summary>
        public override ReportType Discriminator { get { return ReportType.Battle; } }
        public GlobalPosition Position { get; set; }
        public bool IsVictory { get; set; }
        public ParameterIndexedValue[] Resources { get; set; }
        public RewardPlan[] Items { get; set; }
        public BattleReport OwnBattleReport { get; set; }
        public BattleReport OpponentBattleReport { get; set; }
        public bool? HasStandbySoldiers { get; set; }

        static ReportBattle()
        {
            // Indices 0 to 9 are the common report fields set through base properties, and 10 to
            // 16 are the battle-specific ones. This list, Get and Set must keep the same index for
            // each field.
            TypeRepository.Register
                ( typeof(ReportBattle)
                , new MergedChildTypeInfo
                    ( typeof(ReportBattle)
                    , new RecordFieldInfo[]{new RecordFieldInfo(typeof(ReportId), @"report_id", 0), new RecordFieldInfo(typeof(int), @"user_id", 1), new RecordFieldInfo(typeof(string), @"title", 2), new RecordFieldInfo(typeof(string), @"sub_title", 3), new RecordFieldInfo(typeof(string), @"body", 4), new RecordFieldInfo(typeof(int?), @"banner_id", 5), new RecordFieldInfo(typeof(DateTimeOffset), @"date", 6), new RecordFieldInfo(typeof(bool?), @"is_read", 7), new RecordFieldInfo(typeof(bool?), @"is_protected", 8), new RecordFieldInfo(typeof(bool?), @"is_replied", 9), new RecordFieldInfo(typeof(GlobalPosition), @"position", 10), new RecordFieldInfo(typeof(bool), @"is_victory", 11), new RecordFieldInfo(typeof(ParameterIndexedValue[]), @"resources", 12), new RecordFieldInfo(typeof(RewardPlan[]), @"items", 13), new RecordFieldInfo(typeof(BattleReport), @"own_battle_report", 14), new RecordFieldInfo(typeof(BattleReport), @"opponent_battle_report", 15), new RecordFieldInfo(typeof(bool?), @"has_standby_soldiers", 16)}
                    , 194670072
                    , New
                    , (int?)4
                    , null
                    )
                );
        }
        private static ReportBattle New() => new ReportBattle();
        /// <summary>
        /// Returns boxed values by index; any index outside 0 to 16 returns null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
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
                case 10: return Position;
                case 11: return IsVictory;
                case 12: return Resources;
                case 13: return Items;
                case 14: return OwnBattleReport;
                case 15: return OpponentBattleReport;
                case 16: return HasStandbySoldiers;
                default: return null;
            }
        }
        /// <summary>
        /// Casts each value to its property type, so a wrong type throws. Indices 1 and 11 unbox to
        /// non-nullable int and bool and reject null. Other indices are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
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
                case 10: Position = (GlobalPosition)value; break;
                case 11: IsVictory = (bool)value; break;
                case 12: Resources = (ParameterIndexedValue[])value; break;
                case 13: Items = (RewardPlan[])value; break;
                case 14: OwnBattleReport = (BattleReport)value; break;
                case 15: OpponentBattleReport = (BattleReport)value; break;
                case 16: HasStandbySoldiers = (bool?)value; break;
            }
        }
        public ReportBattle() : base()
        {
        }
        /// <summary>
        /// Strings, nullable flags, the date and plain values are stored directly. ReportId,
        /// Position and both battle reports are deep-cloned when non-null, and a null input leaves
        /// the property null.
        /// </summary>
        public ReportBattle(ReportId reportId, int userId, string title, string subTitle, string body, int? bannerId, DateTimeOffset date, bool? isRead, bool? isProtected, bool? isReplied, GlobalPosition position, bool isVictory, System.Collections.Generic.IEnumerable<ParameterIndexedValue> resources, System.Collections.Generic.IEnumerable<RewardPlan> items, BattleReport ownBattleReport, BattleReport opponentBattleReport, bool? hasStandbySoldiers) : base()
        {
            if (reportId != null) this.ReportId = reportId.DeepClone();
            this.UserId = userId;
            this.Title = title;
            this.SubTitle = subTitle;
            this.Body = body;
            this.BannerId = bannerId;
            this.Date = date;
            this.IsRead = isRead;
            this.IsProtected = isProtected;
            this.IsReplied = isReplied;
            if (position != null) this.Position = position.DeepClone();
            this.IsVictory = isVictory;
            // Resources and items are rebuilt as new arrays of deep-cloned elements, so later
            // changes to the caller's sequence or its elements do not reach this report; for
            // example, three resources become a fresh three-element array.
            if (resources != null)
            {
                this.Resources = ((ParameterIndexedValue[])(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(resources, a => a.DeepClone()))));
            }
            if (items != null)
            {
                this.Items = ((RewardPlan[])(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(items, a => a.DeepClone()))));
            }
            if (ownBattleReport != null) this.OwnBattleReport = ownBattleReport.DeepClone();
            if (opponentBattleReport != null) this.OpponentBattleReport = opponentBattleReport.DeepClone();
            this.HasStandbySoldiers = hasStandbySoldiers;
        }

        /// <summary>
        /// Passes the arrays as sequences to the value constructor, so the copy shares no arrays or
        /// nested objects with x.
        /// </summary>
        public ReportBattle(ReportBattle x) : this(x.ReportId, x.UserId, x.Title, x.SubTitle, x.Body, x.BannerId, x.Date, x.IsRead, x.IsProtected, x.IsReplied, x.Position, x.IsVictory, x.Resources, x.Items, x.OwnBattleReport, x.OpponentBattleReport, x.HasStandbySoldiers)
        {
        }
        /// <summary>
        /// Only Items and the two battle reports receive the master repository; Position and
        /// Resources are not given one.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Items != null) Items.SetRepository(repository);
            if (OwnBattleReport != null) OwnBattleReport.SetRepository(repository);
            if (OpponentBattleReport != null) OpponentBattleReport.SetRepository(repository);
        }
        /// <summary>
        /// The sync repository goes only to the two battle reports, not to Items.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (OwnBattleReport != null) OwnBattleReport.SetRepository(repository);
            if (OpponentBattleReport != null) OpponentBattleReport.SetRepository(repository);
        }
    }
}
