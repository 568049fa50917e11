/*
 * Holds a war-trace result: the losing user's outline plus two integer percentages, registered
 * with TypeRepository as fields 0 to 2. Get and Set reach all three fields by index. GetNumber and
 * SetNumber cover only the two ints, which are the fields whose registration flag is true. Both
 * SetRepository overloads store their repository in a field and forward it to Loser when present,
 * so Loser should be assigned before the repositories are set.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
	public class GetWarTraceInfoResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<Belsavio.DataModels.MasterRepository>
	{
		/// <summary>
		/// Set only by the SyncRepository overload of SetRepository, and null until then.
		/// </summary>
		protected Belsavio.DataModels.SyncRepository _inventories;
		/// <summary>
		/// Set only by the MasterRepository overload and read through the private MasterRepository
		/// property.
		/// </summary>
		protected Belsavio.DataModels.MasterRepository _masters;
		#region Properties

		public Belsavio.DataModels.UserOutline Loser { get; set; }

		public int VictorWarResultPercentage { get; set; }

		public int LoserWarResultPercentage { get; set; }

		#endregion

		#region Constructors

		public GetWarTraceInfoResponse()
		{
		}

		public GetWarTraceInfoResponse(
			Belsavio.DataModels.UserOutline loser,
			int victorWarResultPercentage,
			int loserWarResultPercentage)
		{
			this.Loser = loser;
			this.VictorWarResultPercentage = victorWarResultPercentage;
			this.LoserWarResultPercentage = loserWarResultPercentage;
		}

		#endregion

		static GetWarTraceInfoResponse()
		{
			TypeRepository.Register(typeof(GetWarTraceInfoResponse), new ComplexTypeInfo(typeof(GetWarTraceInfoResponse), new[]
			{
				new RecordFieldInfo(typeof(Belsavio.DataModels.UserOutline), "loser", 0, false),
				new RecordFieldInfo(typeof(int), "victor_war_result_percentage", 1, true),
				new RecordFieldInfo(typeof(int), "loser_war_result_percentage", 2, true),
			}, 966970568, () => new GetWarTraceInfoResponse(), null));
		}

		#region IRecordPropertyAccessor

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			case 0: return this.Loser;
			case 1: return this.VictorWarResultPercentage;
			case 2: return this.LoserWarResultPercentage;
			}
			return null;
		}

		/// <summary>
		/// Index 0 holds an object rather than a number, so it falls through to default(Number)
		/// like any unknown index.
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
			case 1: return (Number)this.VictorWarResultPercentage;
			case 2: return (Number)this.LoserWarResultPercentage;
			}
			return default(Number);
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			case 0: this.Loser = (Belsavio.DataModels.UserOutline)value; break;
			// Unboxing demands exactly a boxed int; a boxed long or any other type throws
			// InvalidCastException.
			case 1: this.VictorWarResultPercentage = (int)value; break;
			case 2: this.LoserWarResultPercentage = (int)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
			case 1: this.VictorWarResultPercentage = (int)value; break;
			case 2: this.LoserWarResultPercentage = (int)value; break;
			}
		}

		/// <summary>
		/// Keeps the repository even when Loser is null, but a Loser assigned afterwards does not
		/// receive it.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			this._inventories = repository;
			if(this.Loser != null) this.Loser.SetRepository((repository));
		}
		private global::Belsavio.DataModels.MasterRepository MasterRepository => this._masters;

		void IDependent<Belsavio.DataModels.MasterRepository>.SetRepository(Belsavio.DataModels.MasterRepository repository)
		{
			this._masters = repository;
			if(this.Loser != null) this.Loser.SetRepository((repository));
		}
		#endregion
	}
}
