using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon;

// File generated trough AttackNpcEmpireCommand.xml file.
namespace Belsavio.DataModels
{
	/// <summary>
	/// [Belsavio.Commands.AttackNpcEmpireRankingsCommandExecutor] See Also [GetAttackNpcEmpireRankingsResponse].
	/// </summary>
	public class GetAttackNpcEmpireRankingsResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
	{
		protected SyncRepository _inventories;
		protected MasterRepository _masters;

		/// <summary>
		/// [0] : 
		/// </summary>
		public Ranking MyRanking
		{
			get;
			set;
		}

		/// <summary>
		/// [1] : 
		/// </summary>
		public Ranking[] Rankings
		{
			get;
			set;
		}

		public GetAttackNpcEmpireRankingsResponse()
		{
		}

		public GetAttackNpcEmpireRankingsResponse(Belsavio.DataModels.Ranking myRanking, Belsavio.DataModels.Ranking[] rankings)
		{
			this.MyRanking = myRanking;
			this.Rankings = rankings;
		}

		static GetAttackNpcEmpireRankingsResponse()
		{
			TypeRepository.Register(typeof(GetAttackNpcEmpireRankingsResponse), new ComplexTypeInfo(typeof(GetAttackNpcEmpireRankingsResponse), new RecordFieldInfo[]{ new RecordFieldInfo(typeof(Belsavio.DataModels.Ranking), "my_ranking", 0, false), new RecordFieldInfo(typeof(Belsavio.DataModels.Ranking[]), "rankings", 1, false)}, -927312416
			, () => new GetAttackNpcEmpireRankingsResponse(), null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0:
					return this.MyRanking;
				case 1:
					return this.Rankings;
				default:
					return null;
			}
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				default:
					return default;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:
					this.MyRanking = (Belsavio.DataModels.Ranking)value;
					break;
				case 1:
					this.Rankings = (Belsavio.DataModels.Ranking[])value;
					break;
				default:
					break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
				default:
					break;
			}
		}

		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			this._inventories = repository;
			if(this.MyRanking != null) this.MyRanking.SetRepository(repository);
			if(this.Rankings != null) this.Rankings.SetRepository(repository);
		}

		MasterRepository MasterRepository => this._masters;

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			this._masters = repository;
			if(this.MyRanking != null) this.MyRanking.SetRepository(repository);
			if(this.Rankings != null) this.Rankings.SetRepository(repository);
		}

		/// <summary>
		/// The player's own row, as a ranking entry.
		/// </summary>
		public IRanking Self => MyRanking as IRanking;

		/// <summary>
		/// The rows of the ranking, as ranking entries; none when the server sent none.
		/// </summary>
		public System.Collections.Generic.IEnumerable<IRanking> CurrentRankings => System.Linq.Enumerable.Cast<IRanking>(Rankings ?? new Ranking[0]);

		/// <summary>
		/// The period's ranking as one entry: the player's own row, with the rows as its Items.
		/// </summary>
		public IRanking PeriodLog => new AttackNpcEmpireRankingPeriodLog(Self, CurrentRankings);
	}

	/// <summary>
	/// One period of the NPC empire attack ranking: the player's own row (all defaults when the
	/// player is not ranked), with the period's rows as Items.
	/// </summary>
	public class AttackNpcEmpireRankingPeriodLog : IRanking
	{
		readonly IRanking _self;

		public AttackNpcEmpireRankingPeriodLog(IRanking self, System.Collections.Generic.IEnumerable<IRanking> items)
		{
			_self = self;
			Items = items;
		}

		public System.Collections.Generic.IEnumerable<IRanking> Items { get; }
		public string Point => _self?.Point;
		public int Rank => _self?.Rank ?? 0;
		public AllianceSummary Alliance => _self?.Alliance;
		public string Name => _self?.Name;
		public int? ImageId => _self?.ImageId;
		public bool IsSelf => _self != null;
		public RankingType Type => _self?.Type ?? default(RankingType);
		public bool HasPointSuffix => _self?.HasPointSuffix ?? false;
		public IUser User => _self?.User;
	}
}
