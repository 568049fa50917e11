/*
 * Describes one VIP rank: its rank number, the VIP points needed to reach it, extra activation
 * time, the abilities, consumables and reward it grants, and a memo. A static constructor
 * registers seven indexed fields for the serializer. The Can* properties and PreviousMaster
 * consult the injected master repository. So do AbilityDisplays, and the repository must be set
 * through SetRepository, which also passes it to the nested abilities, consumables and reward,
 * before any of them is read. GetMaxRankMaster finds the top rank, identified by the absence of a
 * required point value.
 */
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using System.Linq;
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class VipRankMaster
		: IRecordAccessor
		, IRecordNumberAccessor
		, IIdentifiable
		, IDependent<MasterRepository>
	{
		/// <summary>
		/// Null until SetRepository runs, and every repository-backed property below dereferences
		/// it.
		/// </summary>
		protected MasterRepository _masters;

		/// <summary>
		/// The projection is lazy, so each enumeration calls ToDisplay again with the current
		/// repository. It throws if Abilities is null.
		/// </summary>
		public IEnumerable<AbilityDisplay> AbilityDisplays => Abilities.Select(x => x.ToDisplay(_masters));


		/// <summary>
		/// A required rank of 0 in the VIP settings means the feature is switched off for every
		/// rank. Otherwise, with a required rank of 5, rank 5 or 6 passes and rank 4 does not. The
		/// four properties below follow the same rule, each with its own setting.
		/// </summary>
		public bool CanOpenAllAllianceGifts
		{
			get
			{
				int requiredRank = _masters.Vip.RequiredRankForOpenAllAllianceGifts;
				if (requiredRank == 0) return false;

				return this.Rank >= requiredRank;
			}
		}

		public bool CanSearchRecommendedFieldBoss
		{
			get
			{
				int requiredRank = _masters.Vip.RequiredRankForSearchRecommendedFieldBoss;
				if (requiredRank == 0) return false;

				return this.Rank >= requiredRank;
			}
		}

		public bool CanSearchRecommendedSameTypeFieldBoss
		{
			get
			{
				int requiredRank = _masters.Vip.RequiredRankForSearchRecommendedSameTypeFieldBoss;
				if (requiredRank == 0) return false;

				return this.Rank >= requiredRank;
			}
		}

		public bool CanAutoRepeatAttackSummonedFieldBoss
		{
			get
			{
				int requiredRank = _masters.Vip.RequiredRankForAutoRepeatAttackSummonedFieldBoss;
				if (requiredRank == 0) return false;

				return this.Rank >= requiredRank;
			}
		}

		public bool CanAutoRepeatAttackUniqueFieldBoss
		{
			get
			{
				int requiredRank = _masters.Vip.RequiredRankForAutoRepeatAttackUniqueFieldBoss;
				if (requiredRank == 0) return false;

				return this.Rank >= requiredRank;
			}
		}


		/// <summary>
		/// Rank 1 or lower has no predecessor and returns null. Otherwise it scans VipRanks for
		/// Rank − 1; rank 3, for example, looks for rank 2. It returns null when that rank is
		/// missing.
		/// </summary>
		public VipRankMaster PreviousMaster
		{
			get
			{
				if (this.Rank <= 1) return null;
				return _masters.VipRanks.FirstOrDefault(x => x.Rank == this.Rank - 1);
			}
		}


		public int Rank { get; set; }

		/// <summary>
		/// Although Memo is internal, it is still serialized at index 1.
		/// </summary>
		internal string Memo { get; set; }

		/// <summary>
		/// A null value marks the highest rank, and GetMaxRankMaster relies on this.
		/// </summary>
		public long? RequiredVipPoint { get; set; }

		public int? AdditionalActivationTime { get; set; }

		public AbilityIndexedValue[] Abilities { get; set; }

		public RewardPlanConsumable[] Consumables { get; set; }

		public VipRankRewardMaster Reward { get; set; }

		public VipRankMaster() { }
		public VipRankMaster(int rank, string memo, long? requiredVipPoint, int? additionalActivationTime, AbilityIndexedValue[] abilities, RewardPlanConsumable[] consumables, VipRankRewardMaster reward)
		{
			this.Rank = rank;
			this.Memo = memo;
			this.RequiredVipPoint = requiredVipPoint;
			this.AdditionalActivationTime = additionalActivationTime;
			this.Abilities = abilities;
			this.Consumables = consumables;
			this.Reward = reward;
		}

		static VipRankMaster()
		{
			TypeRepository.Register(typeof(VipRankMaster), new ComplexTypeInfo(typeof(VipRankMaster), new RecordFieldInfo[] {
				new RecordFieldInfo(typeof(int), "rank", 0, true),
				new RecordFieldInfo(typeof(string), "memo", 1, false),
				new RecordFieldInfo(typeof(long?), "required_vip_point", 2, true),
				new RecordFieldInfo(typeof(int?), "additional_activation_time", 3, true),
				new RecordFieldInfo(typeof(AbilityIndexedValue[]), "abilities", 4, false),
				new RecordFieldInfo(typeof(RewardPlanConsumable[]), "consumables", 5, false),
				new RecordFieldInfo(typeof(VipRankRewardMaster), "reward", 6, false),
			}, key: 294546802, factory: () => new VipRankMaster()));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Rank;
				case 1: return Memo;
				case 2: return RequiredVipPoint;
				case 3: return AdditionalActivationTime;
				case 4: return Abilities;
				case 5: return Consumables;
				case 6: return Reward;
				default: return null;
			}
		}

		/// <summary>
		/// The nullable fields are passed straight to Number, so how a missing value is represented
		/// depends on Number's conversion from long? and int?.
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0: return Rank;
				case 2: return RequiredVipPoint;
				case 3: return AdditionalActivationTime;

				default: return default(Number);
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.Rank = (int)value; break;
				case 1: this.Memo = (string)value; break;
				case 2: this.RequiredVipPoint = (long?)value; break;
				case 3: this.AdditionalActivationTime = (int?)value; break;
				case 4: this.Abilities = (AbilityIndexedValue[])value; break;
				case 5: this.Consumables = (RewardPlanConsumable[])value; break;
				case 6: this.Reward = (VipRankRewardMaster)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0: this.Rank = value; break;
				case 2: this.RequiredVipPoint = value; break;
				case 3: this.AdditionalActivationTime = value; break;
			}
		}
		Identity IIdentifiable.Id => this.Rank.ToIdentity();
		private MasterRepository MasterRepository => _masters;
		/// <summary>
		/// Stores the repository and passes it down to Abilities, Consumables and Reward when they
		/// are present. Anything assigned later does not receive it unless this is called again.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Abilities != null) Abilities.SetRepository(repository);
			if (Consumables != null) Consumables.SetRepository(repository);
			if (Reward != null) Reward.SetRepository(repository);
		}
	}

	public static class VipRankMasterExtensions
	{
		/// <summary>
		/// Returns the first master whose RequiredVipPoint is null, in enumeration order. It throws
		/// InvalidOperationException when no master lacks a required point value.
		/// </summary>
		public static VipRankMaster GetMaxRankMaster(this IEnumerable<VipRankMaster> masters) => masters.First(x => !x.RequiredVipPoint.HasValue);
	}
}
