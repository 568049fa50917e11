/*
 * Builds the item lists shown when the player spends consumables, layered over a
 * ConsumableInventoryModel. Each factory fixes one purpose: a required resource, shortening a job,
 * refilling energy or summoning a field boss. The plain constructor sets none of these. GetItems
 * merges the VIP consumables held in stock with the ordinary ones, which ToContentModels groups by
 * type. Shortening items are trimmed against the job's remaining time, and field-boss items are
 * sorted by availability. The lists are built lazily, so they read the inventory only when they
 * are enumerated.
 */
using GraphTool.Layout;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Models.Notifications.Requests;
using Belsavio.Pages.City;
using Belsavio.Pages.Consumable;
using WelneLio.Inventories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using TaskInteraction;

namespace Belsavio.Pages.Consumable
{
	public class ConsumableUseModel
	{
		internal ConsumableInventoryModel Model { get; set; }

		public INotifyItemChangedItem<ParameterIndexedValue> ChargeCoinHolder
			=> Model.Points.ChargeCoinHolder();

		public INotifyItemChangedItem<ParameterIndexedValue> LoyaltyPointHolder
			=> Model.Points.LoyaltyPointHolder();

		public INotifyItemChangedItem<Job> RelatedJob { get; }

		public IObservable<Job> JobRemoved =>
			RelatedJob?.ItemRemoved() ?? Observable.Empty<Job>();

		public RequirementResource RequirementResource { get; }

		public int? RequiredEnergy { get; }

		public SummonableAreaType? TargetSummonableAreaType { get; }

		public ValiantHero CurrentValiant { get => Model.CurrentValiant; }

		public ILevelParameter GetVipRankParameter(long? vipPoint = null) =>
			Model.GetVipRankParameter(vipPoint);

		public bool HasActivatingVip { get => Model.HasActivatingVip; }

		public ConsumableUseModel(ConsumableInventoryModel model) : this(model, null, null, null, null)
		{
		}

		public static ConsumableUseModel CreateForResource(ConsumableInventoryModel model, RequirementResource requirement) =>
			new ConsumableUseModel(model, requirement, null, null, null);

		public static ConsumableUseModel CreateForShortening(ConsumableInventoryModel model, int jobId) =>
			new ConsumableUseModel(model, null, jobId, null, null);

		public static ConsumableUseModel CreateForEnergy(ConsumableInventoryModel model, int requiredEnergy) =>
			new ConsumableUseModel(model, null, null, requiredEnergy, null);

		public static ConsumableUseModel CreateForSummonFieldBoss(ConsumableInventoryModel model, SummonableAreaType type) =>
			new ConsumableUseModel(model, null, null, null, type);

		private ConsumableUseModel(
			ConsumableInventoryModel model,
			RequirementResource requirementResource,
			int? jobId,
			int? requiredEnergy,
			SummonableAreaType? summonableAreaType)
		{
			Model = model;
			RequirementResource = requirementResource;
			RequiredEnergy = requiredEnergy;
			TargetSummonableAreaType = summonableAreaType;
			// Only the shortening factory passes a job id. For every other purpose RelatedJob
			// stays null.
			if (jobId != null)
			{
				RelatedJob = Model.GetJobHolder((int)jobId);
			}
		}

		private IEnumerable<ConsumableContentModelBase> GetItems(
			ConsumableExtractType extractType,
			ConsumableGroupType? groupType = null,
			ConsumableType[] types = null,
			ParameterCode? parameterCode = null,
			int? valiation = null)
		{
			// VIP consumables with no quantity are dropped. HasActivatingVip goes through a
			// lambda, so each model reads the current value and not the value at build time.
			var vips = Model
				.GetVipConsumables(groupType, types, parameterCode, valiation)
				.Where(x => x.Quantity > 0)
				.Select(x => new ConsumableUseVipContentModel(x, () => Model.HasActivatingVip));

			var items = ToContentModels(Model.GetConsumables(extractType, groupType, types, parameterCode, valiation));

			// VIP entries always come before the ordinary items.
			return vips.Concat(items);
		}

		private IEnumerable<ConsumableContentModelBase> ToContentModels(IEnumerable<ConsumableModel> consumables)
		{
			var grouped = consumables.GroupBy(x => x.Master.Code.Type);

			foreach (var item in grouped)
			{
				if (item.Key == ConsumableType.Shortening)
				{
					foreach (var value in ToContentModelsByShortening(item))
					{
						yield return value;
					}
					continue;
				}
				if (item.Key == ConsumableType.SummonFieldBoss)
				{
					foreach (var value in ToContentModelsBySummonFieldBoss(item))
					{
						yield return value;
					}
					continue;
				}
				foreach (var value in item)
				{
					yield return new ConsumableContentModel(value);
				}
			}
		}

		private IEnumerable<ConsumableContentModel> ToContentModelsByShortening(IEnumerable<ConsumableModel> shorteningItems)
		{
			// The ascending sort makes the first item that covers the remaining time the smallest
			// one that does, which the skip rule below relies on.
			var sortByShorteningSeconds = shorteningItems.OrderBy(x => ((ConsumableValueMasterShortening)x.Master.ValueMaster).ShorteningSeconds).ToArray();
			// With no job the time is 0, so every item with zero or more seconds counts as
			// covering.
			var currentTime = RelatedJob?.Item?.TimeToInstantCompletion.TotalSeconds ?? 0;
			ConsumableShorteningContentModel bestForShortening = null;
			ConsumableShorteningContentModel bestForOvershooting = null;
			bool hasSetOvershooting = false;
			foreach (var model in sortByShorteningSeconds)
			{
				var masterShortening = (ConsumableValueMasterShortening)model.Master.ValueMaster;
				var shorteningSeconds = masterShortening.ShorteningSeconds;

				// Since && binds tighter than ||, an item is skipped when it is out of stock and
				// too short, or when it covers the time but an earlier covering item has already
				// been shown.
				if (model.Quantity <= 0 && shorteningSeconds < currentTime || shorteningSeconds >= currentTime && hasSetOvershooting)
				{
					continue;
				}

				// An item in stock is paired with the previous shown item that is also in stock.
				// Other items are paired with the previous shown item of any kind. For example,
				// with 600 s left and items 60 s (qty 2), 300 s (qty 0), 900 s (qty 0) and 3600 s
				// (qty 1), the 60 s item is shown with null. The 300 s item is skipped. The 900 s
				// item is shown with 60. The 3600 s item is skipped.
				var remainingSeconds = model.Quantity > 0 ? bestForOvershooting?.ShorteningSeconds :  bestForShortening?.ShorteningSeconds;
				var resultContent = new ConsumableShorteningContentModel(model, remainingSeconds, RelatedJob);
				yield return resultContent;

				bestForShortening = resultContent;
				if (model.Quantity > 0)
					bestForOvershooting = resultContent;
				if (shorteningSeconds >= currentTime)
					hasSetOvershooting = true;
			}
		}

		private IEnumerable<ConsumableSummonFieldBossContentModel> ToContentModelsBySummonFieldBoss(IEnumerable<ConsumableModel> items)
		{
			var contentModels = items.Select(x => new ConsumableSummonFieldBossContentModel(x, TargetSummonableAreaType));
			// Items that are available come first, and ties are ordered by master id.
			return contentModels.OrderByDescending(x => x.IsAvailable).ThenBy(x => x.Item.MasterId);
		}

		/// <summary>
		/// The code's variation becomes a filter only when matchesOptionalId is true. Otherwise
		/// every variation of the type and parameter matches.
		/// </summary>
		public IEnumerable<ConsumableContentModelBase> GetFilteredItems(ConsumableCode code, bool matchesOptionalId = false, ConsumableExtractType extractType = ConsumableExtractType.InventoryOrForSale)
		{
			return GetItems(
				extractType,
				null,
				new[] { code.Type },
				code.ParameterCode,
				matchesOptionalId ? (int?)code.Variation : null);
		}

		/// <summary>
		/// Unlike the code overload, this list is restricted to inventory and never includes items
		/// for sale.
		/// </summary>
		public IEnumerable<ConsumableContentModelBase> GetFilteredItems(ConsumableGroupType? groupType) =>
			GetItems(ConsumableExtractType.Inventory, groupType);

		public IEnumerable<ConsumableContentModelBase> GetFilteredBoostItems(ParameterCode code, ConsumableType[] targetConsumableTypes) =>
			GetItems(ConsumableExtractType.InventoryOrForSale, null, targetConsumableTypes, code);

		public Task<int> UseAsync(
			ConsumableUseArgs args,
			ItemUseOption option,
			int? quantity = null,
			bool isSuppressIndicator = false
		)
		{
			// The use itself is delegated to the item held in args. This model only forwards the
			// options.
			return args.Item.UseAsync(args.UseType, option, quantity, isSuppressIndicator);
		}

		public long GetUsableCount(ResourceType type, long addedValue)
		{
			return Model.CurrentRepository.GetUsableCount(type, addedValue);
		}

		public ItemUseOptionPlatformInfo GetItemUseOptionPlatformInfo() =>
			new ItemUseOptionPlatformInfo(
				0,
				Model.Parent.AppInfo.ClientPlatform,
				Model.Parent.AppInfo.LanguageCode());
	}
}
