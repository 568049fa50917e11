/*
 * Master row for a first situation: id, title, an optional required quest id and order, a trigger,
 * a drama id and a reward list, registered as a complex type with seven fields. The identity is Id
 * alone. SetRepository stores the master repository and pushes it into Rewards. DramaMaster then
 * looks up the drama for DramaId through that repository on each read.
 */
using System;
using GeneratedCommon;
using WelneLio.Inventories;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using Serialization = GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class FirstSituationMaster : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository>
	{
		protected MasterRepository _masters;

		public int Id {
			get;
			set;
		}

		public string Title {
			get;
			set;
		}

		public int? RequiredQuestId {
			get;
			set;
		}

		public int? Order {
			get;
			set;
		}

		public FirstSituationTrigger Trigger {
			get;
			set;
		}

		public int DramaId {
			get;
			set;
		}

		public RewardPlan[] Rewards {
			get;
			set;
		}

		public FirstSituationMaster()
		{
		}

		public FirstSituationMaster(
			int id,
			string title,
			int? requiredQuestId,
			int? order,
			FirstSituationTrigger trigger,
			int dramaId,
			RewardPlan[] rewards)
		{
			Id = id;
			Title = title;
			RequiredQuestId = requiredQuestId;
			Order = order;
			Trigger = trigger;
			DramaId = dramaId;
			Rewards = rewards;
		}

		static FirstSituationMaster()
		{
			Type recordType = typeof(FirstSituationMaster);
			// The fields registered with the flag true are indices 0, 2, 3, 4 and 5, which are the
			// ones that GetNumber and SetNumber handle; title and rewards are reached only through
			// Get and Set.
			TypeRepository.Register(recordType, new ComplexTypeInfo(typeof(FirstSituationMaster), new[]{new RecordFieldInfo(typeof(int), "id", 0, true),new RecordFieldInfo(typeof(string), "title", 1, false),new RecordFieldInfo(typeof(int?), "required_quest_id", 2, true),new RecordFieldInfo(typeof(int?), "order", 3, true),new RecordFieldInfo(typeof(FirstSituationTrigger), "trigger", 4, true),new RecordFieldInfo(typeof(int), "drama_id", 5, true),new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 6, false)}, 1578466972, () => new FirstSituationMaster(), null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
			case 0:
				return Id;
			case 1:
				return Title;
			case 2:
				return RequiredQuestId;
			case 3:
				return Order;
			case 4:
				return Trigger;
			case 5:
				return DramaId;
			case 6:
				return Rewards;
			default:
				return null;
			}
		}

		Serialization.Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
			case 0:
				return (int)(Id);
			case 2:
				// The int? cast keeps an unset RequiredQuestId or Order as null instead of turning
				// it into 0.
				return (int?)(RequiredQuestId);
			case 3:
				return (int?)(Order);
			case 4:
				return (int)(Trigger);
			case 5:
				return (int)(DramaId);
			default:
				return new Serialization.Number();
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
			case 0:
				Id = (int)(value);
				break;
			case 1:
				Title = (string)(value);
				break;
			case 2:
				// Unboxing to int? accepts either null or a boxed int, so an absent quest id can
				// be set back to null.
				RequiredQuestId = (int?)(value);
				break;
			case 3:
				Order = (int?)(value);
				break;
			case 4:
				Trigger = (FirstSituationTrigger)(value);
				break;
			case 5:
				DramaId = (int)(value);
				break;
			case 6:
				Rewards = (RewardPlan[])(value);
				break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value)
		{
			switch (index)
			{
			case 0:
				Id = (int)(value);
				break;
			case 2:
				RequiredQuestId = (int?)(value);
				break;
			case 3:
				Order = (int?)(value);
				break;
			case 4:
				// The trigger enum travels as an int and is rebuilt by casting the Number to int
				// and then to FirstSituationTrigger.
				Trigger = (FirstSituationTrigger)(int)(value);
				break;
			case 5:
				DramaId = (int)(value);
				break;
			}
		}

		Identity IIdentifiable.Id
		{
			get
			{
				// Identity uses Id alone, unlike FieldResourceMaster, which also packs in a level.
				return Id.ToIdentity();
			}
		}

		private MasterRepository MasterRepository
		{
			get
			{
				return _masters;
			}
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			// The null-conditional call skips forwarding when Rewards is null; rewards assigned
			// after this call do not get the repository until SetRepository runs again.
			Rewards?.SetRepository(repository);
		}

		public DramaMaster DramaMaster
		{
			get
			{
				// Needs SetRepository to have run first, and fetches the drama from the repository
				// again on every access.
				return MasterRepository.GetDrama(DramaId);
			}
		}
	}
}
