/*
 * Models a store SKU from master data, with platform SKU ids, title, description and reward plans,
 * plus localized store details that Resolve fills in. The reward split is computed lazily. The
 * first read of FreeGold, RewardsWithoutAllianceGift or AllianceGifts runs Invalidate. Invalidate
 * sums charge-coin resource rewards into the free gold, collects alliance gifts and keeps every
 * other reward, then sets a flag so later reads reuse the cached results. The data fields are
 * registered with TypeRepository under indexes 0 to 6.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class SkuItemMaster : IRecordAccessor, IIdentifiable, IDependent<MasterRepository>
	{
		/// <summary>
		/// 通貨コード
		/// </summary>
		public string Currency
		{
			get;
			private set;
		}

		/// <summary>
		/// ローカライズ済み説明
		/// </summary>
		public string LocalizedDescription
		{
			get;
			private set;
		}

		/// <summary>
		/// ローカライズ済み表示可能な価格
		/// </summary>
		public string LocalizedPrice
		{
			get;
			private set;
		}

		/// <summary>
		/// ローカライズ済み名称
		/// </summary>
		public string LocalizedTitle
		{
			get;
			private set;
		}

		/// <summary>
		/// 価格
		/// </summary>
		public double Price
		{
			get;
			private set;
		}

		/// <summary>
		/// 無料ゴールド
		/// </summary>
		public int FreeGold
		{
			get
			{
				// Invalidate sets this flag once it has run, so only the first read computes;
				// later changes to Rewards are not picked up.
				if (!_invalidated)
				{
					Invalidate();
				}

				return _freeGold;
			}
		}

		/// <summary>
		/// 無料ゴールドを除外した報酬内容を取得する
		/// </summary>
		public IEnumerable<RewardPlan> RewardsWithoutAllianceGift
		{
			get
			{
				if (!_invalidated)
				{
					Invalidate();
				}

				return _rewardsWithoutAllianceGift;
			}
		}

		/// <summary>
		/// 同盟ギフトのみの報酬内容を取得する
		/// </summary>
		public IEnumerable<RewardPlan> AllianceGifts
		{
			get
			{
				if (!_invalidated)
				{
					Invalidate();
				}

				return _allianceGifts;
			}
		}

		void Invalidate()
		{
			_freeGold = 0;

			// With Rewards null, both reward collections stay null and the free gold stays 0, yet
			// the flag is still set.
			if (Rewards != null)
			{
				var rewardsWithoutAllianceGift = new List<RewardPlan>();
				var allianceGifts = new List<RewardPlan>();
				foreach (var reward in Rewards)
				{
					// Alliance gifts are checked first, so a gift is never counted as gold.
					// Example: the rewards ChargeCoin resource 100, an alliance gift, ChargeCoin
					// resource 50 and another reward R give a free gold of 150, a gift list
					// holding that gift, and R as the only other reward.
					if (reward.Discriminator == RewardPlanType.AllianceGift)
					{
						allianceGifts.Add(reward);
					}
					else
					{
						var gold = GetGold(reward);
						if (gold != null)
						{
							_freeGold += gold.Value;
						}
						else
						{
							rewardsWithoutAllianceGift.Add(reward);
						}
					}
				}

				_rewardsWithoutAllianceGift = rewardsWithoutAllianceGift.ToArray();
				// Unfold runs over the collected gifts only, not over the other rewards.
				_allianceGifts = allianceGifts
					.Unfold()
					.ToArray();
			}

			_invalidated = true;
		}

		int? GetGold(RewardPlan reward)
		{
			// Only Resource rewards whose ParameterCode is ChargeCoin count as gold. Null tells
			// Invalidate to keep the reward in the regular list.
			if (reward.Discriminator == RewardPlanType.Resource)
			{
				var resource = (RewardPlanResource)reward;
				if (resource.ParameterCode == ParameterCode.ChargeCoin)
				{
					return (int)resource.Quantity;
				}
			}

			return null;
		}

		/// <summary>
		/// ローカライズ済み商品情報を反映する
		/// </summary>
		public void Resolve(string currency, string localizedDescription, string localizedPrice, string localizedTitle, double price)
		{
			// Resolve is the only way to set these localized properties, since their setters are
			// private. They are not among the registered fields, so Get and Set never touch them.
			Currency = currency;
			LocalizedDescription = localizedDescription;
			LocalizedPrice = localizedPrice;
			LocalizedTitle = localizedTitle;
			Price = price;
		}

		public int Id { get; set; }
		public string IosPlatformSkuId { get; set; }
		public string AndroidPlatformSkuId { get; set; }
		public int Value { get; set; }
		public string Title { get; set; }
		public string Description { get; set; }
		public RewardPlan[] Rewards { get; set; }

		public SkuItemMaster()
		{
		}

		public SkuItemMaster(int id, string iosPlatformSkuId, string androidPlatformSkuId, int value, string title, string description, IEnumerable<RewardPlan> rewards)
		{
			Id = id;
			IosPlatformSkuId = iosPlatformSkuId;
			AndroidPlatformSkuId = androidPlatformSkuId;
			Value = value;
			Title = title;
			Description = description;
			if (rewards != null)
			{
				// Rewards are deep-cloned on construction; a null rewards argument leaves Rewards
				// null.
				Rewards = rewards.Select(reward => reward.DeepClone()).ToArray();
			}
		}

		public SkuItemMaster(SkuItemMaster x)
			: this(x.Id, x.IosPlatformSkuId, x.AndroidPlatformSkuId, x.Value, x.Title, x.Description, x.Rewards)
		{
		}

		static SkuItemMaster()
		{
			TypeRepository.Register(typeof(SkuItemMaster), new ComplexTypeInfo(typeof(SkuItemMaster), new[]
			{
				new RecordFieldInfo(typeof(int), "id", 0),
				new RecordFieldInfo(typeof(string), "ios_platform_sku_id", 1),
				new RecordFieldInfo(typeof(string), "android_platform_sku_id", 2),
				new RecordFieldInfo(typeof(int), "value", 3),
				new RecordFieldInfo(typeof(string), "title", 4),
				new RecordFieldInfo(typeof(string), "description", 5),
				new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 6),
			}, 729291063, New, null));
		}

		private static SkuItemMaster New() => new SkuItemMaster();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Id;
				case 1: return IosPlatformSkuId;
				case 2: return AndroidPlatformSkuId;
				case 3: return Value;
				case 4: return Title;
				case 5: return Description;
				case 6: return Rewards;
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Id = (int)value; break;
				case 1: IosPlatformSkuId = (string)value; break;
				case 2: AndroidPlatformSkuId = (string)value; break;
				case 3: Value = (int)value; break;
				case 4: Title = (string)value; break;
				case 5: Description = (string)value; break;
				case 6: Rewards = (RewardPlan[])value; break;
			}
		}

		/// <summary>
		/// These caches are filled by Invalidate and are not among the registered record fields.
		/// </summary>
		private int _freeGold;
		private IEnumerable<RewardPlan> _rewardsWithoutAllianceGift;
		private IEnumerable<RewardPlan> _allianceGifts;
		private bool _invalidated;
		[DataMemberIgnore]
		protected MasterRepository _masters;

		Identity IIdentifiable.Id
		{
			get
			{
				return Id;
			}
		}
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Rewards != null)
			{
				// Passes the master repository on to the rewards array.
				Rewards.SetRepository(repository);
			}
		}
	}
}
