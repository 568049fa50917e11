/*
 * Base for reward plans. It holds the quantity shared by the subtypes, a factory from
 * RewardPlanType to a subtype, and the registration of the whole type family for index-based
 * records. Subtypes override the display and lookup members, which here default to an empty name,
 * no effect and no inventory count. The master repository arrives through SetRepository and is
 * carried into copies made by Clone.
 */
using WelneLio.Inventories;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public abstract class RewardPlan : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.IDependent<MasterRepository>
	{
		/// <summary>
		/// Subtypes play an effect when their master's rarity is at least this value; for example,
		/// rarity 3 qualifies and rarity 2 does not.
		/// </summary>
		protected const int RarityThresholdValue = 3;

		protected MasterRepository _masters;

		/// <summary>
		/// Deep-clones this plan and reattaches the current masters with With, then sets the
		/// display options on the copy. Their setters are private, so outside this class this is
		/// the way to change them.
		/// </summary>
		public RewardPlan Clone(bool showToolTip, QuantityDisplayMode quantityDisplayMode)
		{
			var p = this.DeepClone().With(_masters);
			p.ShowTooltip        = showToolTip;
			p.QuantityDisplayMode = quantityDisplayMode;
			return p;
		}

		public abstract long Order { get; }

		public virtual  string Name         => string.Empty;

		public virtual bool CanPlayEffect() => false;

		public virtual INotifyItemChangedItem<long> QuantityInInventory(SyncRepository inventory) => null;

		internal MasterRepository Masters => _masters;

		public QuantityDisplayMode QuantityDisplayMode  { get; private set; } = QuantityDisplayMode.Quantity;
		public bool                ShowTooltip          { get; private set; } = true;

		public virtual RewardPlanType Discriminator => default(RewardPlanType);

		public long Quantity { get; set; }

		public RewardPlan()
		{
		}

		public RewardPlan(long quantity)
		{
			Quantity = quantity;
		}

		public RewardPlan(RewardPlan x) : this(x.Quantity)
		{
		}

		/// <summary>
		/// RewardPlanType.Consumable and any value not listed fall through to RewardPlanConsumable,
		/// so an unknown discriminator still yields an object instead of failing.
		/// </summary>
		public static RewardPlan New(RewardPlanType disc)
		{
			switch (disc)
			{
				case RewardPlanType.Resource:        return new RewardPlanResource();
				case RewardPlanType.Exp:             return new RewardPlanExp();
				case RewardPlanType.Equipment:       return new RewardPlanEquipment();
				case RewardPlanType.Material:        return new RewardPlanMaterial();
				case RewardPlanType.Enhancer:        return new RewardPlanEnhancer();
				case RewardPlanType.TreasureBox:     return new RewardPlanTreasureBox();
				case RewardPlanType.AllianceGift:    return new RewardPlanAllianceGift();
				case RewardPlanType.UserIcon:        return new RewardPlanUserIcon();
				case RewardPlanType.FriendshipPoint: return new RewardPlanFriendshipPoint();
				case RewardPlanType.ValiantUnlock:   return new RewardPlanValiantUnlock();
				case RewardPlanType.StoryUnlock:     return new RewardPlanStoryUnlock();
				case RewardPlanType.FriendshipGrade: return new RewardPlanFriendshipGrade();
				case RewardPlanType.Consumable:
				default:                             return new RewardPlanConsumable();
			}
		}

		static RewardPlan()
		{
			// Lists the concrete subtypes registered under this base; the base itself records only
			// quantity, at index 0.
			var cases = new[]
			{
				typeof(RewardPlanConsumable),
				typeof(RewardPlanResource),
				typeof(RewardPlanExp),
				typeof(RewardPlanEquipment),
				typeof(RewardPlanMaterial),
				typeof(RewardPlanEnhancer),
				typeof(RewardPlanTreasureBox),
				typeof(RewardPlanAllianceGift),
				typeof(RewardPlanUserIcon),
				typeof(RewardPlanFriendshipPoint),
				typeof(RewardPlanValiantUnlock),
				typeof(RewardPlanStoryUnlock),
				typeof(RewardPlanFriendshipGrade),
			};
			var fields = new[] { new RecordFieldInfo(typeof(long), "quantity", 0) };
			TypeRepository.Register(typeof(RewardPlan), new MergedBaseTypeInfo(typeof(RewardPlan), fields, 121133870, cases, null));
		}

		/// <summary>
		/// Only index 0 maps to Quantity; other indices return null on read and are ignored on
		/// write.
		/// </summary>
		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			if (index == 0) return Quantity;
			return null;
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			if (index != 0) return;
			Quantity = (long)value;
		}

		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
		}
	}
}
