/*
 * Groups a named ranking board: its Period, the caller's own entry and the list of entries. The
 * entries are typed as the abstract Ranking, so either subclass can appear. No field is numeric,
 * so both Number accessors do nothing, and Get/Set work by index 0–3. Each injected repository is
 * stored and forwarded to MyRanking and Rankings if they are present when SetRepository runs.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class RankingDetail : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        protected SyncRepository _inventories;
        protected MasterRepository _masters;

        public string Name { get; set; }
        public Period Period { get; set; }
        public Ranking MyRanking { get; set; }
        public Ranking[] Rankings { get; set; }

        public RankingDetail()
        {
        }

        public RankingDetail(string name, Period period, Ranking myRanking, Ranking[] rankings)
        {
            Name = name;
            Period = period;
            MyRanking = myRanking;
            Rankings = rankings;
        }

        static RankingDetail()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(string), "name", 0, false),
                new RecordFieldInfo(typeof(Period), "period", 1, false),
                new RecordFieldInfo(typeof(Ranking), "my_ranking", 2, false),
                new RecordFieldInfo(typeof(Ranking[]), "rankings", 3, false),
            };
            TypeRepository.Register(typeof(RankingDetail), new ComplexTypeInfo(typeof(RankingDetail), fields, -1679785434, new Func<object>(() => new RankingDetail()), (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Name;
                case 1: return Period;
                case 2: return MyRanking;
                case 3: return Rankings;
                default: return null;
            }
        }

        /// <summary>
        /// Always default(Number), because every registered field carries the false flag.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Name = (string)value; break;
                case 1: Period = (Period)value; break;
                case 2: MyRanking = (Ranking)value; break;
                case 3: Rankings = (Ranking[])value; break;
            }
        }

        /// <summary>
        /// Does nothing for any index, matching GetNumber.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }

        /// <summary>
        /// MyRanking and the Rankings array receive the sync repository; Period is never forwarded
        /// either repository.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (MyRanking != null) DependentExtensions.SetRepository<SyncRepository>(MyRanking, repository);
            if (Rankings != null) DependentExtensions.SetRepository<Ranking, SyncRepository>(Rankings, repository);
        }

        private MasterRepository MasterRepository
        {
            get { return _masters; }
        }

        /// <summary>
        /// Forwards the same way as the sync overload. Entries assigned after this call keep
        /// whatever repository they already had.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (MyRanking != null) DependentExtensions.SetRepository<MasterRepository>(MyRanking, repository);
            if (Rankings != null) DependentExtensions.SetRepository<Ranking, MasterRepository>(Rankings, repository);
        }
    }
}
