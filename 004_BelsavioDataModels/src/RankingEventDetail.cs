/*
 * Holds the details of one ranking event: its outline, difficulty, point conditions, and solo or
 * alliance event info. Construction deep-clones every non-null input. The two SetRepository
 * methods pass each repository down to the outline and both event infos. The ranking accessors
 * read from whichever event info is present and stamp each returned ranking with the alliance
 * flag.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    /// <summary> 他ユーザーも参照可能な詳細情報です。 </summary>
    public class RankingEventDetail : global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.IDependent<MasterRepository>, global::GeneratedCommon.IDependent<SyncRepository>
    {
        /// <summary> ランキングイベントの概要 </summary>
        public RankingEventOutline Outline { get; set; }

        /// <summary> 難易度名 </summary>
        public string Difficulty { get; set; }

        /// <summary> 獲得ポイント条件 </summary>
        public PointAcquisitionCondition[] Conditions { get; set; }

        /// <summary> 個人戦情報 </summary>
        public RankingEventInfo SoloEvent { get; set; }

        /// <summary> 合戦情報 </summary>
        public RankingEventInfo AllianceEvent { get; set; }

        protected MasterRepository _masters;

        protected SyncRepository _inventories;

        public RankingEventDetail()
        {
        }

        public RankingEventDetail(RankingEventOutline outline, string difficulty, IEnumerable<PointAcquisitionCondition> conditions, RankingEventInfo soloEvent, RankingEventInfo allianceEvent)
        {
            // Each non-null argument is deep-cloned, so the new detail shares no objects with its
            // source. A null argument leaves its property null, and the difficulty string is
            // assigned directly.
            if (outline != null) Outline = ClonerExtensions.DeepClone(outline);
            Difficulty = difficulty;
            if (conditions != null) Conditions = conditions.Select(c => ClonerExtensions.DeepClone(c)).ToArray();
            if (soloEvent != null) SoloEvent = ClonerExtensions.DeepClone(soloEvent);
            if (allianceEvent != null) AllianceEvent = ClonerExtensions.DeepClone(allianceEvent);
        }

        /// <summary>
        /// Routes through the cloning constructor, so copies are deep.
        /// </summary>
        public RankingEventDetail(RankingEventDetail x)
            : this(x.Outline, x.Difficulty, x.Conditions, x.SoloEvent, x.AllianceEvent)
        {
        }

        static RankingEventDetail()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(RankingEventOutline), "outline", 0),
                new RecordFieldInfo(typeof(string), "difficulty", 1),
                new RecordFieldInfo(typeof(PointAcquisitionCondition[]), "conditions", 2),
                new RecordFieldInfo(typeof(RankingEventInfo), "solo_event", 3),
                new RecordFieldInfo(typeof(RankingEventInfo), "alliance_event", 4),
            };
            // Field indices 0 to 4 here must stay in step with the cases in Get and Set.
            TypeRepository.Register(typeof(RankingEventDetail), new ComplexTypeInfo(typeof(RankingEventDetail), fields, 1506755623, New, null));
        }

        private static RankingEventDetail New()
        {
            return new RankingEventDetail();
        }

        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Outline;
                case 1: return Difficulty;
                case 2: return Conditions;
                case 3: return SoloEvent;
                case 4: return AllianceEvent;
                // Unknown indices read as null, and Set ignores them.
                default: return null;
            }
        }

        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Outline = (RankingEventOutline)value; break;
                case 1: Difficulty = (string)value; break;
                case 2: Conditions = (PointAcquisitionCondition[])value; break;
                case 3: SoloEvent = (RankingEventInfo)value; break;
                case 4: AllianceEvent = (RankingEventInfo)value; break;
            }
        }

        void global::GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // Only the outline and the two event infos receive the repository; the conditions are
            // not given it.
            if (Outline != null) DependentExtensions.SetRepository<MasterRepository>(Outline, repository);
            if (SoloEvent != null) DependentExtensions.SetRepository<MasterRepository>(SoloEvent, repository);
            if (AllianceEvent != null) DependentExtensions.SetRepository<MasterRepository>(AllianceEvent, repository);
        }

        void global::GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (Outline != null) DependentExtensions.SetRepository<SyncRepository>(Outline, repository);
            if (SoloEvent != null) DependentExtensions.SetRepository<SyncRepository>(SoloEvent, repository);
            if (AllianceEvent != null) DependentExtensions.SetRepository<SyncRepository>(AllianceEvent, repository);
        }

        /// <summary> 利用可能なイベント情報を取得します </summary>
        /// <returns>ソロ情報か合戦情報のいずれか</returns>
        public RankingEventInfo GetAvailableEventInfo()
        {
            // Solo info wins when both are set; the result is null only when neither is set.
            return SoloEvent ?? AllianceEvent;
        }

        /// <summary> 合戦ランクイベントかどうか </summary>
        public bool IsAlliance
        {
            // Depends only on AllianceEvent. With both events set, rankings come from SoloEvent
            // but are still flagged as alliance.
            get { return AllianceEvent != null; }
        }

        /// <summary> 参加者あるいは合戦自身のランキング情報 </summary>
        public IRanking MyRank
        {
            get 
            { 
                // Requires at least one event info, because the result of GetAvailableEventInfo is
                // dereferenced directly.
                var e = GetAvailableEventInfo().MyRank;
                // The flag is written into the ranking object itself, so that instance changes
                // every time this property is read.
                if (e != null)
                    e.IsAlliance = IsAlliance;
                return e;
            }
        }

        /// <summary> トップのランキングの情報 </summary>
        public IEnumerable<IRanking> TopRanks
        {
            get
            {
                // Runs lazily on each enumeration. A null TopRanks list yields nothing instead of
                // failing, and each item is flagged as it is yielded.
                foreach (var e in GetAvailableEventInfo().TopRanks.EmptyIfNull())
                {
                    e.IsAlliance = IsAlliance;
                    yield return e;
                }
            }
        }
    }
}
