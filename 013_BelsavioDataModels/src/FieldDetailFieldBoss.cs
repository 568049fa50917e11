/*
 * Models a field boss standing on the map, optionally summoned by a player or reserved for a time
 * attack, with the date it ends. Record fields at indexes 0 to 4 are registered statically and
 * served by the explicit accessor members in the same order. The display, ability and position
 * members all reach through FieldBoss and its master data, so FieldBoss must be set before they
 * are read. IsProtected combines summoner and time-attack state with the viewer's relationship.
 * Two SetRepository methods store the repositories and forward them to FieldBoss, SummonerInfo and
 * TimeAttackInfo when present.
 */
using System;
using GeneratedCommon.Dependency;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    [ConcreteRecord(-1565027987, Name = "field_detail.field_boss", Namespace = "xfsm.data.model.maps",
        Release = "initial")]
    public class FieldDetailFieldBoss : FieldDetail, IFieldDetailActualPositioner, IRecordAccessor,
        IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        public FieldDetailFieldBoss()
        {
        }

        public FieldDetailFieldBoss(PositionIndex position, FieldBoss fieldBoss, DateTimeOffset endingDate,
            SummonerInfo summonerInfo, FieldDetailFieldBossTimeAttackInfo timeAttackInfo)
        {
            this.Position = position;
            this.FieldBoss = fieldBoss;
            this.EndingDate = endingDate;
            this.SummonerInfo = summonerInfo;
            this.TimeAttackInfo = timeAttackInfo;
        }

        static FieldDetailFieldBoss()
        {
            TypeRepository.Register(typeof(FieldDetailFieldBoss), new MergedChildTypeInfo(
                typeof(FieldDetailFieldBoss),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(PositionIndex), "position", 0, true),
                    new RecordFieldInfo(typeof(FieldBoss), "field_boss", 1, false),
                    new RecordFieldInfo(typeof(DateTimeOffset), "ending_date", 2, false),
                    new RecordFieldInfo(typeof(SummonerInfo), "summoner_info", 3, false),
                    new RecordFieldInfo(typeof(FieldDetailFieldBossTimeAttackInfo), "time_attack_info", 4, false)
                },
                -1565027987,
                () => new FieldDetailFieldBoss(),
                new int?(7),
                (Func<object, IRecordAccessor>) null));
        }

        /// <summary>
        /// Cache for ShowsRemainder; it stays null until first read.
        /// </summary>
        private bool? _showsRemainder;

        [RecordField("field_boss", false)]
        public FieldBoss FieldBoss { get; set; }

        [RecordField("ending_date", false)]
        public DateTimeOffset EndingDate { get; set; }

        [RecordField("summoner_info", false)]
        public SummonerInfo SummonerInfo { get; set; }

        [RecordField("time_attack_info", false)]
        public FieldDetailFieldBossTimeAttackInfo TimeAttackInfo { get; set; }

        /// <summary>
        /// FieldBoss must be non-null here. DisplayGrade, DisplayName, BossAttackGain and
        /// AdditionalBossAttackCount all go through this property.
        /// </summary>
        private FieldBossMaster FieldBossMaster
        {
            get => this.FieldBoss.FieldBossMaster;
        }

        public PositionIndex ActualPosition
        {
            // Uses the boss's own ActualPosition when it has one, otherwise falls back to the tile
            // Position.
            get => (!this.FieldBoss.ActualPosition.HasValue
                ? this.Position
                : this.FieldBoss.ActualPosition.Value);
        }

        public override bool IsObjectPart
        {
            get => this.FieldBoss.Type == FieldBossType.Part;
        }

        public bool IsProtected
        {
            // True when a protected summoner's boss is seen by someone else. A time-attack boss is
            // also protected when seen by someone else, and from everyone, including the owner,
            // until its BeginTime. For example, with BeginTime 12:05 and server time 12:00, the
            // boss is protected even for its own owner; at 12:06 it is protected only from Other
            // viewers.
            get => (this.IsSummoned && this.SummonerInfo.IsProtected &&
                    this.SummonerInfo.GetRelationship() == UserRelationship.Other) ||
                   (this.IsTimeAttackTarget &&
                    (this.SyncTime.CurrentServerTime < this.TimeAttackInfo.BeginTime ||
                     this.TimeAttackInfo.GetRelationship() == UserRelationship.Other));
        }

        public bool IsSummoned
        {
            get => this.SummonerInfo != null;
        }

        public bool IsTimeAttackTarget
        {
            get => this.TimeAttackInfo != null;
        }

        public override int? DisplayGrade
        {
            get => new int?(this.FieldBossMaster.Level);
        }

        public override string DisplayName
        {
            get => this.FieldBossMaster.Name;
        }

        public bool ShowsRemainder
        {
            get
            {
                bool? showsRemainder = this._showsRemainder;
                if (!showsRemainder.HasValue)
                {
                    // Computed once from the main quest state and cached: it is false while that
                    // quest's item is in the single-player tutorial. Needs the sync repository to
                    // be set first.
                    this._showsRemainder = new bool?(!this._inventories.MainQuest.Item.IsSinglePlayerTutorial());
                    showsRemainder = this._showsRemainder;
                }

                return showsRemainder.Value;
            }
        }

        public int BossAttackGain
        {
            get
            {
                // Asks the city ability data for the active boosted gain of the boss-attack
                // parameter, scoped to this boss master's option code.
                return this._inventories.CityAbility.GetActiveBoostedGain(
                    ParameterCode.BossAttack.Ability(AbilityType.Gain, this.FieldBossMaster.ToOptionCode()), true);
            }
        }

        public int AdditionalBossAttackCount
        {
            get
            {
                // Same lookup pattern as BossAttackGain, but for the extra attack count parameter.
                return this._inventories.CityAbility.GetActiveValue(
                    ParameterCode.AdditionalBossAttackCount.Ability(this.FieldBossMaster.ToOptionCode()), true);
            }
        }

        public override FieldDetailType Discriminator
        {
            get => FieldDetailType.FieldBoss;
        }

        /// <summary>
        /// The base class treats EndingDate as the expiry moment.
        /// </summary>
        protected override DateTimeOffset GetExpiredDate() => this.EndingDate;

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.Position;
                case 1:
                    return this.FieldBoss;
                case 2:
                    return this.EndingDate;
                case 3:
                    return this.SummonerInfo;
                case 4:
                    return this.TimeAttackInfo;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only position has a numeric form; every other index returns default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            if (index == 0)
            {
                return (Number) (int) this.Position;
            }

            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.Position = (PositionIndex) value;
                    break;
                case 1:
                    this.FieldBoss = (FieldBoss) value;
                    break;
                case 2:
                    this.EndingDate = (DateTimeOffset) value;
                    break;
                case 3:
                    this.SummonerInfo = (SummonerInfo) value;
                    break;
                case 4:
                    this.TimeAttackInfo = (FieldDetailFieldBossTimeAttackInfo) value;
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            if (index != 0)
            {
                return;
            }

            this.Position = (PositionIndex) (int) value;
        }

        /// <summary>
        /// Children that are null at call time are skipped, so they must be assigned before this
        /// runs in order to receive the repository.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            this._inventories = repository;
            if (this.FieldBoss != null)
            {
                DependentExtensions.SetRepository<SyncRepository>(this.FieldBoss, repository);
            }

            if (this.SummonerInfo != null)
            {
                DependentExtensions.SetRepository<SyncRepository>(this.SummonerInfo, repository);
            }

            if (this.TimeAttackInfo != null)
            {
                DependentExtensions.SetRepository<SyncRepository>(this.TimeAttackInfo, repository);
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
            if (this.FieldBoss != null)
            {
                DependentExtensions.SetRepository<MasterRepository>(this.FieldBoss, repository);
            }

            if (this.SummonerInfo != null)
            {
                DependentExtensions.SetRepository<MasterRepository>(this.SummonerInfo, repository);
            }

            if (this.TimeAttackInfo != null)
            {
                DependentExtensions.SetRepository<MasterRepository>(this.TimeAttackInfo, repository);
            }
        }
    }
}
