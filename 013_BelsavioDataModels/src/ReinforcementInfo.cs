/*
 * Serializable pair of march jobs and received reinforcements that can tell whether any
 * reinforcement is pending. It registers its two-field layout with the reflection repository so it
 * can be filled by index through Get and Set. When the sync or master repository is injected, it
 * keeps the repository and passes it on to both arrays so the nested records can reach it too.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using System.Linq;

namespace Belsavio.DataModels
{
	public class ReinforcementInfo : IRecordAccessor, IRecordNumberAccessor
		, IDependent<SyncRepository>
		, IDependent<MasterRepository>
	{
		protected SyncRepository _inventories;
		protected MasterRepository _masters;
		/// <summary>
		/// True when either array has an element; both arrays must be non-null, since Any throws on
		/// a null source.
		/// </summary>
		public bool HasReinforcement => Jobs.Any() || Reinforcements.Any();
		public JobMarch[] Jobs { get; set; }
		public ReinforcementReceived[] Reinforcements { get; set; }

		static ReinforcementInfo()
		{
			TypeRepository.Register(
				typeof(ReinforcementInfo),
				new ComplexTypeInfo(
				typeof(ReinforcementInfo),
				new[] {
					new RecordFieldInfo(typeof(JobMarch[]), @"jobs", 0, false),
					new RecordFieldInfo(typeof(ReinforcementReceived[]), @"reinforcements", 1, false),
				},
				-606692477,
				() => new ReinforcementInfo(),
				null
				)
			);
		}

		public ReinforcementInfo() { }
		public ReinforcementInfo(JobMarch[] jobs, ReinforcementReceived[] reinforcements)
		{
			this.Jobs = jobs;
			this.Reinforcements = reinforcements;
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.Jobs;
				case 1: return this.Reinforcements;
				default: return null;
			}
		}
		/// <summary>
		/// The class has no numeric fields, so every index yields the default Number.
		/// </summary>
		GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				default: return default(GeneratedCommon.Serialization.Number);
			}
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.Jobs = (JobMarch[])(value); break;
				case 1: this.Reinforcements = (ReinforcementReceived[])(value); break;
			}
		}
		/// <summary>
		/// Nothing is numeric, so every call does nothing.
		/// </summary>
		void IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
			}
		}

		/// <summary>
		/// Stores the repository first, then hands it on to whichever arrays are present; a null
		/// array is skipped.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (Jobs != null) Jobs.SetRepository(repository);
			if (Reinforcements != null) Reinforcements.SetRepository(repository);
		}

		private MasterRepository MasterRepository => _masters;
		/// <summary>
		/// Same pattern as the sync repository: store it, then pass it on to each non-null array.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Jobs != null) Jobs.SetRepository(repository);
			if (Reinforcements != null) Reinforcements.SetRepository(repository);
		}
	}

}
