/*
 * Holds one lottery reward display record: an integer Id, a Name and an array of RewardPlan
 * entries. The static constructor registers the three fields with TypeRepository, so generic code
 * can create an instance through New and read or write fields by index through IRecordAccessor.
 * Indexes 0 to 2 in the registration must match the switch cases in Get and Set. Call
 * SetRepository after Rewards is filled, since it only reaches the array present at that moment.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;


namespace Belsavio.DataModels
{
	public class LotteryRewardDisplayMaster : IRecordAccessor, IIdentifiable, IDependent<MasterRepository>
{
	public LotteryRewardDisplayMaster()
	{
	}

	public LotteryRewardDisplayMaster(int id, string name, IEnumerable<RewardPlan> rewards)
	{
		this.Id = id;
		this.Name = name;
		// A null argument leaves Rewards null. Otherwise each element goes through DeepClone and
		// ToArray builds a new array, so the caller's array instance is never stored.
		if(rewards != null) this.Rewards = rewards.Select<RewardPlan, RewardPlan>(reward => reward.DeepClone<RewardPlan>()).ToArray();
	}

	public LotteryRewardDisplayMaster(LotteryRewardDisplayMaster x) : this(x.Id, x.Name, x.Rewards)
	{
	}

	static LotteryRewardDisplayMaster()
	{
		TypeRepository.Register(typeof(LotteryRewardDisplayMaster), new ComplexTypeInfo(typeof(LotteryRewardDisplayMaster), new RecordFieldInfo[]
		{
			new RecordFieldInfo(typeof(int), "id", 0),
			new RecordFieldInfo(typeof(string), "name", 1),
			new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 2),
		}, 435814072, New, null));
	}

	private static LotteryRewardDisplayMaster New() => new LotteryRewardDisplayMaster();

	object IRecordAccessor.Get(int index)
	{
		switch(index)
		{
			case 0:
				return this.Id;
			case 1:
				return this.Name;
			case 2:
				return this.Rewards;
		}
		// Any index outside 0..2 returns null rather than throwing.
		return null;
	}

	void IRecordAccessor.Set(int index, object value)
	{
		switch(index)
		{
			case 0:
				this.Id = (int)value;
				break;
			case 1:
				this.Name = (string)value;
				break;
			case 2:
				this.Rewards = (RewardPlan[])value;
				break;
		}
	}

		Identity IIdentifiable.Id
		{
			get => (Identity)this.Id;
		}
		protected MasterRepository _masters;

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			this._masters = repository;
			if(this.Rewards != null) this.Rewards.SetRepository(repository);
		}

		public int Id { get; set; }

		public string Name { get; set; }

		public RewardPlan[] Rewards { get; set; }

	}
}
