/*
 * Describes a ranking event: its outline, difficulty text, point-acquisition conditions and two
 * optional rankings, one solo and one alliance. GetAvailableEventInfo prefers the solo ranking, so
 * MyRank and TopRanks come from it when it is set and from the alliance ranking otherwise. Each
 * ranking they return has IsAlliance written onto it just before it is handed out. The five fields
 * are registered with TypeRepository for index-based serialization, and none of them is numeric.
 * Both a SyncRepository and a MasterRepository can be injected, and each is forwarded to the
 * outline and to both event infos.
 */
using System.Collections.Generic;
using System.Linq;

using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>
    /// ランキングイベント詳細
    /// </summary>
    public class RankingEventDetail: IRankingEventDetail, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        /// <summary>
        /// Solo takes precedence. When both are set, the solo info is returned, and when neither is
        /// set, the result is null.
        /// </summary>
        public RankingEventInfo GetAvailableEventInfo() => SoloEvent ?? AllianceEvent;
        public bool IsAlliance => (AllianceEvent != null);
        public IRanking MyRank
        {
            get
            {
                // The null-conditional lets a detail with neither event yield a null rank instead
                // of throwing.
                var rank = GetAvailableEventInfo()?.MyRank;
                // Writes the flag onto the ranking on every read of MyRank, so callers can tell
                // solo from alliance without asking the detail.
                if (rank != null) rank.IsAlliance = IsAlliance;
                return rank;
            }
        }

        public IEnumerable<IRanking> TopRanks
        {
            // An iterator, so it runs again on each enumeration. The null-conditional gives null
            // when no event is available, and EmptyIfNull is applied to that result. Each rank
            // gets IsAlliance set just before it is yielded, so a caller that stops early leaves
            // the later ranks unstamped.
            get { foreach (var rank in (GetAvailableEventInfo()?.TopRanks).EmptyIfNull()) {rank.IsAlliance = IsAlliance; yield return rank;}}
        }
        /// <summary>
        /// イベント概要
        /// </summary>
        public RankingEventOutline Outline { get; set; }

        /// <summary>
        /// 難易度
        /// </summary>
        /// <remarks>
        /// 一応、イベントクエストは難易度に基づいて大まかなレベル帯を推奨しているが、
        /// 実質あまり意味がないので、ここでは表示しない可能性が高い。
        /// </remarks>
        public string Difficulty { get; set; }

        /// <summary>
        /// 獲得条件
        /// </summary>
        public PointAcquisitionCondition[] Conditions { get; set; }

        /// <summary>
        /// 個人ランキング
        /// </summary>
        public RankingEventInfo SoloEvent { get; set; }

        /// <summary>
        /// 同盟ランキング
        /// </summary>
        public RankingEventInfo AllianceEvent { get; set; }

        public RankingEventDetail()
        {
        }

        public RankingEventDetail(RankingEventOutline outline, string difficulty, PointAcquisitionCondition[] conditions, RankingEventInfo soloEvent, RankingEventInfo allianceEvent)
        {
            Outline = outline;
            Difficulty = difficulty;
            Conditions = conditions;
            SoloEvent = soloEvent;
            AllianceEvent = allianceEvent;
        }

        static RankingEventDetail()
        {
            // Indexes 0 to 4 here must match the accessor switches. Every field's last flag is
            // false, which matches GetNumber returning the default for all indexes.
            TypeRepository.Register(typeof(RankingEventDetail), new ComplexTypeInfo(typeof(RankingEventDetail), new[]
            {
                new RecordFieldInfo(typeof(RankingEventOutline), "outline", 0, false),
                new RecordFieldInfo(typeof(string), "difficulty", 1, false),
                new RecordFieldInfo(typeof(PointAcquisitionCondition[]), "conditions", 2, false),
                new RecordFieldInfo(typeof(RankingEventInfo), "solo_event", 3, false),
                new RecordFieldInfo(typeof(RankingEventInfo), "alliance_event", 4, false),
            }, 1407164989, () => new RankingEventDetail(), null));
        }

        #region IRecordAccessor

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Outline;
                case 1: return Difficulty;
                case 2: return Conditions;
                case 3: return SoloEvent;
                case 4: return AllianceEvent;
                // An unknown index returns null.
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            // No field goes through the numeric path, so every index yields the default Number.
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Outline = (RankingEventOutline)value; break;
                case 1: Difficulty = (string)value; break;
                case 2: Conditions = (PointAcquisitionCondition[])value; break;
                case 3: SoloEvent = (RankingEventInfo)value; break;
                // A wrong value type makes the cast throw, and an unknown index is ignored.
                case 4: AllianceEvent = (RankingEventInfo)value; break;
            }
        }

        /// <summary>
        /// Left empty because no field is numeric, so numeric writes have no effect.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }

        #endregion

        #region IDependent<MasterRepository>

        /// <summary>
        /// Assigned by the SyncRepository injection below.
        /// </summary>
        protected SyncRepository _inventories;
        protected MasterRepository _masters;
        private MasterRepository MasterRepository => _masters;
        /// <summary>
        /// Forwards to each child that is non-null at call time. Children assigned after this call
        /// are not reached, so inject after the fields are filled.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (Outline != null) Outline.SetRepository(repository);
            if (SoloEvent != null) SoloEvent.SetRepository(repository);
            if (AllianceEvent != null) AllianceEvent.SetRepository(repository);
        }
        /// <summary>
        /// The same forwarding as above, applied to the master data. Conditions is not passed the
        /// repository in either method.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Outline != null) Outline.SetRepository(repository);
            if (SoloEvent != null) SoloEvent.SetRepository(repository);
            if (AllianceEvent != null) AllianceEvent.SetRepository(repository);
        }
        #endregion
    }
}
