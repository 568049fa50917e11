/*
 * Holds the field-map record for a boss cell: the boss, its ending date, an optional summoner and
 * an optional time-attack claim. IsProtected combines the summoner and time-attack data to decide
 * whether the boss is shielded from the viewing user. Display values come from the boss's master
 * record. EndingDate doubles as the expiry date through GetExpiredDate. Repositories are passed
 * down to the held objects, but TimeAttackInfo receives only the SyncRepository.
 */
using System;
using GeneratedCommon.Dependency;

// ReSharper disable once CheckNamespace
namespace Belsavio.DataModels
{
    public class FieldDetailFieldBoss : FieldDetail, IFieldDetailActualPositioner, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.IDependent<MasterRepository>, GeneratedCommon.IDependent<SyncRepository>
    {
		/// <summary>
		/// The expiry used by the base type is the boss's EndingDate.
		/// </summary>
		protected override DateTimeOffset GetExpiredDate() => EndingDate;
		
		private FieldBossMaster FieldBossMaster => FieldBoss.FieldBossMaster;

        /// <summary>
        /// Uses the boss's own ActualPosition when it has one, and falls back to this cell's
        /// Position otherwise.
        /// </summary>
        public PositionIndex ActualPosition => FieldBoss.ActualPosition ?? Position;

        public override bool IsObjectPart => FieldBoss.Type == FieldBossType.Part;

        /// <summary>
        /// 保護対象ならtrue、保護されていないならfalse
        /// </summary>
        public bool IsProtected => IsSummoned && SummonerInfo.IsProtected
                                                && SummonerInfo.GetRelationship() == UserRelationship.Other ||
                                   IsTimeAttackTarget && (SyncTime.CurrentServerTime < TimeAttackInfo.BeginTime ||
                                                          TimeAttackInfo.GetRelationship() == UserRelationship.Other);

        /// <summary>
        /// ボスの召喚者がいる場合はtrue
        /// </summary>
        public bool IsSummoned => SummonerInfo != null;

        /// <summary>
        /// IsProtected uses this property. Because &amp;&amp; binds tighter than ||, a time-attack
        /// boss is protected before BeginTime, or at any time when the claiming alliance is not the
        /// user's. Example: BeginTime 10:00 with the user's own alliance means protected at 9:50
        /// and not at 10:00. A summoned boss is protected only when the summoner is protected and
        /// the relationship is Other.
        /// </summary>
        public bool IsTimeAttackTarget => TimeAttackInfo != null;

        /// <summary>
        /// Both display values go through FieldBoss.FieldBossMaster, so FieldBoss must be set and
        /// hold its master repository.
        /// </summary>
        public override int? DisplayGrade => FieldBossMaster.Level;
        public override string DisplayName => FieldBossMaster.Name;

        /// <summary>
        /// Computed once from the main quest and then cached. Remainders are shown unless the user
        /// is in the single-player tutorial.
        /// </summary>
        private bool? _showsRemainder;
        public bool ShowsRemainder => _showsRemainder ?? (_showsRemainder = !_inventories.MainQuest.Item.IsSinglePlayerTutorial()).Value;

        /// <summary>混成軍のボス関連の効果率</summary>
        public int BossAttackGain =>
            _inventories.CityAbility
                .GetActiveBoostedGain(ParameterCode.BossAttack.Ability(AbilityType.Gain, FieldBossMaster.ToOptionCode()), true);

        /// <summary>混成軍の攻撃回数</summary>
        public int AdditionalBossAttackCount =>
            _inventories.CityAbility
                .GetActiveValue(ParameterCode.AdditionalBossAttackCount.Ability(FieldBossMaster.ToOptionCode()), true);
        
        public override FieldDetailType Discriminator => FieldDetailType.FieldBoss;

        public FieldBoss FieldBoss { get; set; }

        /// <summary>
        /// Also returned by GetExpiredDate as the expiry of this cell.
        /// </summary>
        public DateTimeOffset EndingDate { get; set; }

        /// <summary>
        /// 召喚者情報。いなければnull。
        /// </summary>
        public SummonerInfo SummonerInfo { get; set; }

        /// <summary>
        /// Null when the boss is not a time-attack target, which makes IsTimeAttackTarget false.
        /// </summary>
        public FieldDetailFieldBossTimeAttackInfo TimeAttackInfo { get; set; }

        public FieldDetailFieldBoss()
        {
        }
        
        public FieldDetailFieldBoss(PositionIndex position, FieldBoss fieldBoss, DateTimeOffset endingDate, SummonerInfo summonerInfo, FieldDetailFieldBossTimeAttackInfo timeAttackInfo)
        {
            Position = position;
            // The boss, summoner and time-attack info are deep-cloned when present, and null
            // inputs stay null.
            if (fieldBoss != null) FieldBoss = fieldBoss.DeepClone<FieldBoss>();
            EndingDate = endingDate;
            if (summonerInfo != null) SummonerInfo = summonerInfo.DeepClone<SummonerInfo>();
            if (timeAttackInfo != null) TimeAttackInfo = timeAttackInfo.DeepClone<FieldDetailFieldBossTimeAttackInfo>();
        }
        
        /// <summary>
        /// Copying goes through the deep-cloning constructor, and repositories are not carried
        /// over.
        /// </summary>
        public FieldDetailFieldBoss(FieldDetailFieldBoss x) :
            this(x.Position, x.FieldBoss, x.EndingDate, x.SummonerInfo, x.TimeAttackInfo)
        {
        }
        
        private static FieldDetailFieldBoss New()
            => new FieldDetailFieldBoss();

        static FieldDetailFieldBoss()
        {
            // Registers five record fields at indexes 0 to 4, matching the order of the Get and
            // Set cases.
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(FieldDetailFieldBoss), new GeneratedCommon.Reflection.MergedChildTypeInfo(typeof(FieldDetailFieldBoss), new GeneratedCommon.Reflection.RecordFieldInfo[]{ new GeneratedCommon.Reflection.RecordFieldInfo(typeof(PositionIndex), "position", 0),new GeneratedCommon.Reflection.RecordFieldInfo(typeof(FieldBoss), "field_boss", 1),new GeneratedCommon.Reflection.RecordFieldInfo(typeof(DateTimeOffset), "ending_date", 2),new GeneratedCommon.Reflection.RecordFieldInfo(typeof(SummonerInfo), "summoner_info", 3),new GeneratedCommon.Reflection.RecordFieldInfo(typeof(FieldDetailFieldBossTimeAttackInfo), "time_attack_info", 4) }, -2104511047, New, (int?)7, null));
        }

        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Position;
                case 1: return FieldBoss;
                case 2: return EndingDate;
                case 3: return SummonerInfo;
                case 4: return TimeAttackInfo;
                default: return null;
            }
        }

        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Position = (PositionIndex)value; break;
                case 1: FieldBoss = (FieldBoss)value; break;
                case 2: EndingDate = (DateTimeOffset)value; break;
                case 3: SummonerInfo = (SummonerInfo)value; break;
                case 4: TimeAttackInfo = (FieldDetailFieldBossTimeAttackInfo)value; break;
            }
        }

        void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (FieldBoss != null) FieldBoss.SetRepository<MasterRepository>(repository);
            // TimeAttackInfo is not given the master repository here because it only accepts a
            // SyncRepository.
            if (SummonerInfo != null) SummonerInfo.SetRepository<MasterRepository>(repository);
        }

        void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (FieldBoss != null) FieldBoss.SetRepository<SyncRepository>(repository);
            if (SummonerInfo != null) SummonerInfo.SetRepository<SyncRepository>(repository);
            // Forwarding reaches only the objects present at the time of the call.
            if (TimeAttackInfo != null) TimeAttackInfo.SetRepository<SyncRepository>(repository);
        }
    }
}
