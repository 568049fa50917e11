/*
 * Holds the caller's own ranking row and a list of ranking rows as an indexed record, registered
 * with TypeRepository by its static constructor. The two SetRepository methods store a sync
 * repository and a master repository, then pass each one down to MyRanking and to every element of
 * Rankings, so those rows share the response's repositories. The typed properties at the end
 * filter Rankings and MyRanking by runtime type into user rows or alliance rows.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary>特定のフィールド・ボスアタックランキングを取得するレスポンス</summary>
    public class GetFieldBossAttackRankingsResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        /// <summary>
        /// Set only by IDependent&lt;SyncRepository&gt;.SetRepository, and null until that call.
        /// </summary>
        protected SyncRepository _inventories;
        protected MasterRepository _masters;
        /// <summary>自分のフィールド・ボスアタックランキング情報</summary>
        public Ranking MyRanking { get; set; }
        /// <summary>指定した範囲のフィールド・ボスアタックランキング情報</summary>
        public Ranking[] Rankings { get; set; } = null;

        public GetFieldBossAttackRankingsResponse()
        { }

        public GetFieldBossAttackRankingsResponse(Ranking myRanking, Ranking[] rankings)
        {
            this.MyRanking = myRanking;
            this.Rankings = rankings;
        }

        static GetFieldBossAttackRankingsResponse()
        {
            TypeRepository.Register(typeof(GetFieldBossAttackRankingsResponse), new ComplexTypeInfo(typeof(GetFieldBossAttackRankingsResponse), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(Ranking), "my_ranking", 0, false),
                new RecordFieldInfo(typeof(Ranking[]), "rankings", 1, false),
            }, 610256206,
                    () => new GetFieldBossAttackRankingsResponse(),
                      null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                default: return null;
                case 0: return this.MyRanking;
                case 1: return this.Rankings;
            }
        }
		/// <summary>
		/// Neither field is numeric, so every index returns default(Number), and SetNumber likewise
		/// ignores every index.
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				default: return default(Number);
			}
		}
		/// <summary>
		/// These casts are reference conversions: null clears a field, and an object of an
		/// unrelated type throws InvalidCastException.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				default: break;
				case 0: this.MyRanking = (Ranking)value; break;
				case 1: this.Rankings = (Ranking[])value; break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				default: break;
			}
		}
		/// <summary>
		/// Only the rows present at call time receive the repository. Rows assigned to MyRanking or
		/// Rankings afterwards are not given it, so this call belongs after the fields are filled.
		/// Null fields are skipped.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			this._inventories = repository;
			if (this.MyRanking != null) DependentExtensions.SetRepository((object)this.MyRanking, repository);
			if (this.Rankings != null) DependentExtensions.SetRepository((System.Collections.Generic.IEnumerable<Ranking>)this.Rankings, repository);
		}
		/// <summary>
		/// Private read-only view of the master repository stored below; null until that call.
		/// </summary>
		private MasterRepository MasterRepository { get { return this._masters; } }
		/// <summary>
		/// Propagates the repository the same way as the sync overload and follows the same
		/// ordering rule.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			this._masters = repository;
			if (this.MyRanking != null) DependentExtensions.SetRepository((object)this.MyRanking, repository);
			if (this.Rankings != null) DependentExtensions.SetRepository((System.Collections.Generic.IEnumerable<Ranking>)this.Rankings, repository);
		}

		/// <summary>
		/// The user rows of Rankings (those of a user ranking request); none when Rankings is null.
		/// </summary>
		public System.Collections.Generic.IEnumerable<RankingUser> UserRankings => System.Linq.Enumerable.OfType<RankingUser>(this.Rankings ?? new Ranking[0]);

		/// <summary>
		/// The alliance rows of Rankings (those of an alliance ranking request); none when Rankings is null.
		/// </summary>
		public System.Collections.Generic.IEnumerable<RankingAlliance> AlianceRankings => System.Linq.Enumerable.OfType<RankingAlliance>(this.Rankings ?? new Ranking[0]);

		/// <summary>
		/// MyRanking when it is the user's row, else null.
		/// </summary>
		public RankingUser UserRanking => this.MyRanking as RankingUser;

		/// <summary>
		/// MyRanking when it is the user's alliance's row, else null.
		/// </summary>
		public RankingAlliance AlianceRanking => this.MyRanking as RankingAlliance;
	}
}
