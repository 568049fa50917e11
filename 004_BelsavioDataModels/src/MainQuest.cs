/*
 * Bundles a Quest, its QuestCompletion condition and a MainQuestMaster into one record. It is
 * registered with TypeRepository, so generic code can build it through New and reach its three
 * fields by index. Two repositories arrive separately. The MasterRepository is stored and passed
 * to Quest and CompletionCondition. The SyncRepository is stored and passed only to
 * CompletionCondition. MainQuestMaster gets neither, as it implements only IRecordAccessor.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;


namespace Belsavio.DataModels
{
	public class MainQuest : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
{
	public MainQuest()
	{
	}

	public MainQuest(Quest quest, QuestCompletion completionCondition, MainQuestMaster mainQuestMaster)
	{
		// Each non-null argument goes through DeepClone before it is stored; a null argument
		// leaves its property null.
		if(quest != null) this.Quest = quest.DeepClone<Quest>();
		if(completionCondition != null) this.CompletionCondition = completionCondition.DeepClone<QuestCompletion>();
		if(mainQuestMaster != null) this.MainQuestMaster = mainQuestMaster.DeepClone<MainQuestMaster>();
	}

	/// <summary>
	/// Copying goes through the main constructor, so the copy receives clones of the source's three
	/// objects rather than the same instances.
	/// </summary>
	public MainQuest(MainQuest x) : this(x.Quest, x.CompletionCondition, x.MainQuestMaster)
	{
	}

	static MainQuest()
	{
		TypeRepository.Register(typeof(MainQuest), new ComplexTypeInfo(typeof(MainQuest), new RecordFieldInfo[]
		{
			new RecordFieldInfo(typeof(Quest), "quest", 0),
			new RecordFieldInfo(typeof(QuestCompletion), "completion_condition", 1),
			new RecordFieldInfo(typeof(MainQuestMaster), "main_quest_master", 2),
		}, -2027688426, New, null));
	}

	private static MainQuest New() => new MainQuest();

	object IRecordAccessor.Get(int index)
	{
		switch(index)
		{
			case 0:
				return this.Quest;
			case 1:
				return this.CompletionCondition;
			case 2:
				return this.MainQuestMaster;
		}
		return null;
	}

	void IRecordAccessor.Set(int index, object value)
	{
		switch(index)
		{
			case 0:
				this.Quest = (Quest)value;
				break;
			case 1:
				this.CompletionCondition = (QuestCompletion)value;
				break;
			case 2:
				this.MainQuestMaster = (MainQuestMaster)value;
				break;
		}
	}

		protected MasterRepository _masters;
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			this._masters = repository;
			if(this.Quest != null) DependentExtensions.SetRepository<MasterRepository>(this.Quest, repository);
			if(this.CompletionCondition != null) DependentExtensions.SetRepository<MasterRepository>(this.CompletionCondition, repository);
		}

		protected SyncRepository _inventories;
		/// <summary>
		/// This path is independent of the MasterRepository one, and the two calls may come in
		/// either order. Each call reaches only the child objects that are set when it runs.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			this._inventories = repository;
			if(this.CompletionCondition != null) DependentExtensions.SetRepository<SyncRepository>(this.CompletionCondition, repository);
		}

		public Quest Quest { get; set; }

		public QuestCompletion CompletionCondition { get; set; }

		public MainQuestMaster MainQuestMaster { get; set; }

	}
}
