/*
 * Carries a ranking result, one entry for the caller plus an array of entries, as a field-indexed
 * record registered with TypeRepository. The constructor that takes values stores DeepClone
 * results. The parameterless path used by the registered New factory leaves both properties null
 * until IRecordAccessor.Set fills them. Repositories reach the rankings only through
 * SetRepository, so that call must come after the properties are assigned.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    public class GetFieldBossAttackRankingsResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        protected MasterRepository _masters;
        protected SyncRepository _inventories;
        public Ranking MyRanking { get; set; }
        public Ranking[] Rankings { get; set; }
        public GetFieldBossAttackRankingsResponse() {}
        /// <summary>
        /// A null argument leaves that property null instead of empty. The array is a new one that
        /// ToArray builds from each element's DeepClone result.
        /// </summary>
        public GetFieldBossAttackRankingsResponse(Ranking myRanking, IEnumerable<Ranking> rankings)
            {
            if (myRanking != null) MyRanking = myRanking.DeepClone();
            if (rankings != null) Rankings = rankings.Select(a => a.DeepClone()).ToArray();
        }
        /// <summary>
        /// A null x throws NullReferenceException when x.MyRanking is read.
        /// </summary>
        public GetFieldBossAttackRankingsResponse(GetFieldBossAttackRankingsResponse x)
            : this(x.MyRanking, x.Rankings)
            {
        }
        static GetFieldBossAttackRankingsResponse()
        {
            // Indices 0 and 1 here must match the cases in Get and Set. The static constructor
            // runs on first use of the type, so the registration exists only from then on.
            TypeRepository.Register(typeof(GetFieldBossAttackRankingsResponse), new ComplexTypeInfo(typeof(GetFieldBossAttackRankingsResponse), new RecordFieldInfo[] { new RecordFieldInfo(typeof(Ranking), "my_ranking", 0), new RecordFieldInfo(typeof(Ranking[]), "rankings", 1) }, 958100453, New, null));
        }
        private static GetFieldBossAttackRankingsResponse New() {
            return new GetFieldBossAttackRankingsResponse();
        }
        object IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                case 0 : return MyRanking;
                case 1 : return Rankings;
            }
            // Any index other than 0 or 1 yields null instead of throwing.
            return null;
        }
        void IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                case 0 : MyRanking = (Ranking)value; break;
                case 1 : Rankings = (Ranking[])value; break;
            }
        }
        void IDependent<MasterRepository>.SetRepository( MasterRepository repository )
        {
            _masters = repository;
            // Values assigned to MyRanking or Rankings later through Set do not receive this
            // repository unless SetRepository runs again.
            if (MyRanking != null) MyRanking.SetRepository(repository);
            if (Rankings != null) Rankings.SetRepository(repository);
        }
        void IDependent<SyncRepository>.SetRepository( SyncRepository repository )
        {
            _inventories = repository;
            if (MyRanking != null) MyRanking.SetRepository(repository);
            if (Rankings != null) Rankings.SetRepository(repository);
        }
    }
}
