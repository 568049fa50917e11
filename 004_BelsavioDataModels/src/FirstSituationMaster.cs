/*
 * Holds one record with an id, a title, optional quest and order values, a trigger, a drama id and
 * reward plans. The static constructor registers its field table so generic code can build
 * instances through New and read or write fields by index through Get and Set. SetRepository must
 * run before DramaMaster is read, since that property resolves DramaId through the stored
 * repository.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using System.Collections.Generic;
using System.Linq;
namespace Belsavio.DataModels
{
	public class FirstSituationMaster : IRecordAccessor, IDependent<MasterRepository>, IIdentifiable
	{
		static FirstSituationMaster()
		{
			// Each field entry pairs a wire name with an index, and that index must stay equal to
			// the case number used in Get and Set; for example, entry 4 "trigger" maps to Trigger
			// in both.
			TypeRepository.Register(typeof(FirstSituationMaster), new ComplexTypeInfo(typeof(FirstSituationMaster), new RecordFieldInfo[]{new RecordFieldInfo(typeof(int), "id", 0), new RecordFieldInfo(typeof(string), "title", 1), new RecordFieldInfo(typeof(int?), "required_quest_id", 2), new RecordFieldInfo(typeof(int?), "order", 3), new RecordFieldInfo(typeof(Belsavio.DataModels.FirstSituationTrigger), "trigger", 4), new RecordFieldInfo(typeof(int), "drama_id", 5), new RecordFieldInfo(typeof(Belsavio.DataModels.RewardPlan[]), "rewards", 6)}, -1948110822, New, null));
		}
		static object New()
		{
			return new FirstSituationMaster();
		}
		
		protected MasterRepository _masters; 
		
		public int Id { get; set; }

		public string Title { get; set; }

		public int? RequiredQuestId { get; set; }

		public int? Order { get; set; }

		public Belsavio.DataModels.FirstSituationTrigger Trigger { get; set; }

		public int DramaId { get; set; }

		public Belsavio.DataModels.RewardPlan[] Rewards { get; set; }
		
 
		public FirstSituationMaster(){}
		/// <summary>
		/// Each Rewards element goes through DeepClone into a new array, while the other values are
		/// assigned as given; a null rewards sequence leaves Rewards null.
		/// </summary>
		public FirstSituationMaster(int id, string title, int? requiredQuestId, int? order, Belsavio.DataModels.FirstSituationTrigger trigger, int dramaId, IEnumerable<Belsavio.DataModels.RewardPlan> rewards)
		{
			Id = id;
			Title = title;
			RequiredQuestId = requiredQuestId;
			Order = order;
			Trigger = trigger;
			DramaId = dramaId;
			if(rewards != null) Rewards = rewards.Select(a => a.DeepClone()).ToArray();
		}
		public FirstSituationMaster(FirstSituationMaster x) : this(x.Id, x.Title, x.RequiredQuestId, x.Order, x.Trigger, x.DramaId, x.Rewards) { }


		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return this.Id;
				case 1: return this.Title;
				case 2: return this.RequiredQuestId;
				case 3: return this.Order;
				case 4: return this.Trigger;
				case 5: return this.DramaId;
				case 6: return this.Rewards;
				// An index outside 0 to 6 yields null rather than an error.
				default: return null;
			}
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				// Unboxing null into int throws here, while the int? cases at indexes 2 and 3
				// accept null.
				case 0: Id = (int)value;
				break;
				case 1: Title = (string)value;
				break;
				case 2: RequiredQuestId = (int?)value;
				break;
				case 3: Order = (int?)value;
				break;
				case 4: Trigger = (Belsavio.DataModels.FirstSituationTrigger)value;
				break;
				case 5: DramaId = (int)value;
				break;
				case 6: Rewards = (Belsavio.DataModels.RewardPlan[])value;
				break;
			}
		}
		
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			this._masters = repository;
			if (Rewards != null) Rewards.SetRepository(repository);
		}
		
		/// <summary>
		/// The drama is looked up again on every read; with no repository set, _masters is null and
		/// this throws.
		/// </summary>
		public Belsavio.DataModels.DramaMaster DramaMaster { get { return _masters.GetDrama(DramaId); } }
		
 

		Identity IIdentifiable.Id
		{
			get { return this.Id; }
		}
	}
}
