/*
 * Holds one VIP rank's master record: its point threshold, granted abilities, consumables and
 * reward. The feature checks and the previous-rank lookup read the shared VIP settings and rank
 * list through the repository that SetRepository stores, so SetRepository must run before those
 * members are used. The extension method treats the rank with no required point value as the top
 * rank.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class VipRankMaster :
		IRecordAccessor,
		IIdentifiable,
		IDependent<MasterRepository>
	{
		protected MasterRepository _masters;

		/// <summary>
		/// Select is deferred, so each ability is converted with ToDisplay only when the sequence
		/// is enumerated, using whatever repository _masters holds at that moment.
		/// </summary>
		public IEnumerable<AbilityDisplay> AbilityDisplays { get { return Abilities.Select(x => x.ToDisplay(_masters)); } }

		public bool CanOpenAllAllianceGifts {
			get {
				var requiredRank = _masters.Vip.RequiredRankForOpenAllAllianceGifts;
				// A required rank of 0 turns the feature off for every rank. Otherwise, with a
				// requirement of 3, ranks 3 and above return true and rank 2 returns false.
				if (requiredRank == 0) return false;
				return Rank >= requiredRank;
			}
		}

		public bool CanSearchRecommendedFieldBoss {
			get {
				var requiredRank = _masters.Vip.RequiredRankForSearchRecommendedFieldBoss;
				if (requiredRank == 0) return false;
				return Rank >= requiredRank;
			}
		}

		public VipRankMaster PreviousMaster {
			// Ranks of 1 and below have no predecessor and return null. Otherwise the repository's
			// rank list is searched for Rank - 1, and the result is null if that rank is absent.
			get { return Rank > 1 ? _masters.VipRanks.FirstOrDefault(x => x.Rank == Rank - 1) : null; }
		}

		public int Rank { get; set; }

		internal string Memo { get; set; }

		public long? RequiredVipPoint { get; set; }

		public int? AdditionalActivationTime { get; set; }

		public AbilityIndexedValue[] Abilities { get; set; }

		public RewardPlanConsumable[] Consumables { get; set; }

		public VipRankRewardMaster Reward { get; set; }

		public VipRankMaster()
		{
		}

		public VipRankMaster(int rank, string memo, long? requiredVipPoint, int? additionalActivationTime, IEnumerable<AbilityIndexedValue> abilities, IEnumerable<RewardPlanConsumable> consumables, VipRankRewardMaster reward)
		{
			Rank = rank;
			Memo = memo;
			RequiredVipPoint = requiredVipPoint;
			AdditionalActivationTime = additionalActivationTime;
			// Abilities, consumables and reward are deep-cloned, and null arguments leave those
			// properties null.
			if (abilities != null) Abilities = abilities.Select(a => a.DeepClone()).ToArray();
			if (consumables != null) Consumables = consumables.Select(a => a.DeepClone()).ToArray();
			if (reward != null) Reward = reward.DeepClone();
		}

		public VipRankMaster(VipRankMaster x)
			: this(x.Rank, x.Memo, x.RequiredVipPoint, x.AdditionalActivationTime, x.Abilities, x.Consumables, x.Reward)
		{
		}

		static VipRankMaster()
		{
			TypeRepository.Register(typeof(VipRankMaster), new ComplexTypeInfo(
				typeof(VipRankMaster),
				new[]
				{
					new RecordFieldInfo(typeof(int), "rank", 0),
					new RecordFieldInfo(typeof(string), "memo", 1),
					new RecordFieldInfo(typeof(long?), "required_vip_point", 2),
					new RecordFieldInfo(typeof(int?), "additional_activation_time", 3),
					new RecordFieldInfo(typeof(AbilityIndexedValue[]), "abilities", 4),
					new RecordFieldInfo(typeof(RewardPlanConsumable[]), "consumables", 5),
					new RecordFieldInfo(typeof(VipRankRewardMaster), "reward", 6),
				},
				1682374832,
				New,
				(Func<object, IRecordAccessor>)null));
		}

		private static VipRankMaster New()
		{
			return new VipRankMaster();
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

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Rank = (int)value; break;
				case 1: Memo = (string)value; break;
				case 2: RequiredVipPoint = (long?)value; break;
				case 3: AdditionalActivationTime = (int?)value; break;
				case 4: Abilities = (AbilityIndexedValue[])value; break;
				case 5: Consumables = (RewardPlanConsumable[])value; break;
				case 6: Reward = (VipRankRewardMaster)value; break;
			}
		}

		/// <summary>
		/// Rank serves as this record's identity, since there is no separate id field.
		/// </summary>
		Identity IIdentifiable.Id { get { return (Identity)Rank; } }

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			// Consumables and the reward receive the repository, but Abilities don't.
			// AbilityDisplays passes _masters to ToDisplay itself.
			if (Consumables != null) DependentExtensions.SetRepository<RewardPlanConsumable, MasterRepository>(Consumables, repository);
			if (Reward != null) DependentExtensions.SetRepository<MasterRepository>((object)Reward, repository);
		}
	}

	public static class VipRankMasterExtensions
	{
		public static VipRankMaster GetMaxRankMaster(this IEnumerable<VipRankMaster> masters)
		{
			// The first master with no RequiredVipPoint counts as the maximum rank. First throws
			// InvalidOperationException if every master has a value, and if several lack one, the
			// sequence order decides.
			return masters.First(x => !x.RequiredVipPoint.HasValue);
		}
	}
}
