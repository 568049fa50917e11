/*
 * Reward of a consumable item identified by MasterId. Its name, image, rarity and sort order are
 * all read from the master looked up through the attached repository, so SetRepository must run
 * before those members are used.
 */
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class RewardPlanConsumable : RewardPlan, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.IDependent<MasterRepository>
	{
		public override string Name => ConsumableMaster.Info.Name;

		public int ImageId => ConsumableMaster.Info.ImageId;

		/// <summary>
		/// Builds a new Consumable with this plan's master id and quantity, attached to the same
		/// masters.
		/// </summary>
		public Consumable GetConsumable()
		{
			return new Consumable(MasterId, Quantity).With(_masters);
		}

		public override bool CanPlayEffect() => ConsumableMaster.Rarity >= RarityThresholdValue;

		/// <summary>
		/// Follows the inventory holder for this master id and maps an absent item to 0.
		/// </summary>
		public override INotifyItemChangedItem<long> QuantityInInventory(SyncRepository inventory)
		{
			return inventory.Consumables.GetItemHolder(MasterId).Select(x => x?.Quantity ?? 0);
		}

		public override long Order => ConsumableMaster.Order;

		public override RewardPlanType Discriminator => RewardPlanType.Consumable;

		public int MasterId { get; set; }

		public RewardPlanConsumable()
		{
		}

		public RewardPlanConsumable(long quantity, int masterId)
		{
			Quantity = quantity;
			MasterId = masterId;
		}

		public RewardPlanConsumable(RewardPlanConsumable x) : this(x.Quantity, x.MasterId)
		{
		}

		static RewardPlanConsumable()
		{
			var fields = new[]
			{
				new RecordFieldInfo(typeof(long), "quantity",  0),
				new RecordFieldInfo(typeof(int),  "master_id", 1),
			};
			TypeRepository.Register(typeof(RewardPlanConsumable), new MergedChildTypeInfo(typeof(RewardPlanConsumable), fields, -386031747, New, 1, null));
		}

		private static RewardPlanConsumable New() => new RewardPlanConsumable();

		/// <summary>
		/// The index layout, 0 for quantity and 1 for master id, matches the fields registered in
		/// the static constructor.
		/// </summary>
		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Quantity;
				case 1: return MasterId;
			}
			return null;
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Quantity = (long)value; break;
				case 1: MasterId = (int)value; break;
			}
		}

		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
		}

		/// <summary>
		/// Looks the master up on every access; with no repository attached, _masters is null and
		/// this throws NullReferenceException.
		/// </summary>
		public ConsumableMaster ConsumableMaster => _masters.GetConsumable(MasterId);
	}
}
