using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages.Consumable;
using Belsavio.Pages.Enhancer;
using Belsavio.Pages.Equipment;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Belsavio.Tests
{
    // Quests, rankings, reports and mail, consumables, gifts and boxes, the shops: through GameModel over the mock.
    [Collection("GameModel")]
    public class GameModelItemsTests
    {
        static readonly CancellationToken None = CancellationToken.None;

        [Fact]
        public Task CollectsACompletedQuestsReward() => GameModelTests.Run(async game =>
        {
            var quests = await game.Quest.GetQuestsAsync(QuestFilterType.Others);
            var done = quests.First(x => x.IsCompleted == true);
            var left = await game.Quest.CollectQuestReward(done, QuestFilterType.Others);
            Assert.DoesNotContain(left, x => x.Id == done.Id);
        });

        [Fact]
        public Task FinishingTheFirstMainQuestGivesTheNext() => GameModelTests.Run(async game =>
        {
            // The mock's first main quest is finished by joining an alliance; the next by order is 10000.
            Assert.Equal(5005000, game.Quest.RecommendationQuest.Quest.Id);
            var open = (await game.Alliance.SearchAllianceAsync("いの人")).Outlines.Single();
            await game.Alliance.RequestJoinAllianceAsync(open.Id);
            Assert.Equal(10000, game.Quest.RecommendationQuest.Quest.Id);
        });

        [Fact]
        public Task ShowsARankingsDetail() => GameModelTests.Run(async game =>
        {
            // The outline id packs period * 10000 + type * 100 + index, as the mock's outlines carry it.
            var detail = await game.Ranking.GetRankingDetail(10000 * (int)PeriodType.Weekly + 100 * (int)RankingType.User + 1);
            Assert.NotNull(detail.Period);
            Assert.Equal(Enumerable.Range(1, detail.Rankings.Length), detail.Rankings.Select(x => x.Rank));
        });

        [Fact]
        public Task ReadsRepliesToAndDeletesAReport() => GameModelTests.Run(async game =>
        {
            var outline = (await game.Report.GetReportOutlinesAsync(ReportboxType.ReceivedMail, null, None)).Outlines.First();
            var ids = new[] { outline.ReportId };
            await game.Report.ReadReportsAsync(ids, None);
            await game.Report.SendMailAsync(new[] { outline.UserId }, "Re", "body", outline.ReportId, None);
            var report = (await game.Report.GetReportsAsync(ids, None)).Reports.Single();
            Assert.True(report.IsRead == true && report.IsReplied == true);
            await game.Report.DeleteReportsAsync(ids, None);
            Assert.Empty((await game.Report.GetReportsAsync(ids, None)).Reports);
        });

        [Fact]
        public Task UsesThreeOfAResourceConsumable() => GameModelTests.Run(async game =>
        {
            var use = new ConsumableUseModel(game.Consumable);
            var stone = use.GetFilteredItems(null).First(x => x.Item.ConsumableMaster.Code == ConsumableCode.Acquisition(ParameterCode.Stone, 1));
            // The player holds one; the shop sells one a purchase.
            for (var i = 0; i < 2; i++) await game.Shop.BuyShopItemAsync(stone.Item.MasterId, ItemMasterType.Consumable, ParameterCode.ChargeCoin, 1);
            var (held, before) = (stone.Quantity, game.Repository.Current.GetCurrentIncrement(ParameterCode.Stone));
            Assert.Equal(3, await use.UseAsync(new ConsumableUseArgs(stone.ConsumableModel, ItemUseType.None), null, 3));
            Assert.Equal(held - 3, stone.Quantity);
            Assert.True(game.Repository.Current.GetCurrentIncrement(ParameterCode.Stone) > before);
        });

        [Fact]
        public Task OpensSystemGiftsAndATreasureBox() => GameModelTests.Run(async game =>
        {
            var gifts = (await game.Inventory.GetSystemGiftsAsync()).ToArray();
            var rewards = await game.Inventory.OpenSystemGiftsAsync(gifts.Select(x => x.Id).ToArray());
            Assert.Equal(gifts.Length, rewards.Count());
            Assert.Empty(await game.Inventory.GetSystemGiftsAsync());

            var box = game.Repository.TreasureBoxes.Items.First();
            var held = box.Quantity;
            var found = await game.Inventory.OpenTreasureBoxAsync(box.MasterId);
            // At most 20 open at once; the rewards may hold boxes of the same kind again.
            var again = found.OfType<RewardPlanTreasureBox>().Where(x => x.MasterId == box.MasterId).Sum(x => x.Quantity);
            Assert.Equal(held - Math.Min(20, held) + again, game.Repository.TreasureBoxes.GetItem(box.MasterId)?.Quantity ?? 0);
        });

        [Fact]
        public Task AnEquipmentGiftAddsANewEquipment() => GameModelTests.Run(async game =>
        {
            // The gift's equipment takes an id of its own: every held equipment stays as it was.
            var gift = (await game.Inventory.GetSystemGiftsAsync()).First(x => x.Reward is RewardPlanEquipment);
            var held = game.Inventory.Equipments.Equipments.Items.Select(x => (x.Id, x.MasterId)).ToArray();
            await game.Inventory.OpenSystemGiftsAsync(new[] { gift.Id });
            var now = game.Inventory.Equipments.Equipments.Items.Select(x => (x.Id, x.MasterId)).ToArray();
            Assert.Equal(held.Length + 1, now.Length);
            Assert.All(held, x => Assert.Contains(x, now));
        });

        // The filtered enhancer page (sorted by id), as its filter dialog hands it a new condition: it lists the held
        // enhancers having the chosen ability; the mock's enhancers have none, so none is left.
        [Fact]
        public Task TheFilteredEnhancerPageListsTheEnhancersOfANewCondition() => GameModelTests.Run(game =>
        {
            var group = new EnhancerGroupModel(game) { CurrentSort = new ItemSort(ItemSortType.Id, false) };
            var page = group.GetEnhancerFiltered(true);
            ((IAttachable)page).OnAttaching();
            Assert.Equal(((IInventory<Enhancer>)game.Inventory.Stackables.Enhancers).Items.Count(), page.Enhancers.Length);
            Assert.NotEmpty(page.Enhancers);
            page.Condition = new AbilityFilterCondition(BodyPart.Any, new[] { game.Masters.AbilityDisplays.First() });
            Assert.Empty(page.Enhancers);
            return Task.CompletedTask;
        });

        [Fact]
        public Task BuysAShopItemWithGold() => GameModelTests.Run(async game =>
        {
            var item = game.Shop.ConsumableShopItems.First(x => x.ForSaleBy(ParameterCode.ChargeCoin));
            var (gold, held) = (game.Repository.ChargeCoin, game.Repository.Consumables.GetItem(item.Id)?.Quantity ?? 0);
            await game.Shop.BuyShopItemAsync(item.Id, item.ItemType, ParameterCode.ChargeCoin, 1);
            Assert.Equal(gold - item.GetPrice(ParameterCode.ChargeCoin), game.Repository.ChargeCoin);
            Assert.Equal(held + 1, game.Repository.Consumables.GetItem(item.Id).Quantity);
        });

        [Fact]
        public Task CoinShopGivesNoCoinsWithoutAPurchase() => GameModelTests.Run(async game =>
        {
            await game.Payment.GetSkuLineupAsync();
            var coins = game.Repository.ChargeCoin;
            // The billing stand-in never pays, so no purchase carries a receipt.
            await game.Payment.BuySkuItemAsync(new PurchaseAndroid { GameSkuId = 1, SkuGroupId = 1, UserId = game.Payment.UserId });
            Assert.Equal(coins, game.Repository.ChargeCoin);
        });

        // The equipment inventory opens on the part last viewed, which its group keeps: that part's tab is the one on (the
        // tabs share a toggle group, as the page's do).
        [Fact]
        public Task TheEquipmentInventoryOpensOnTheTabOfThePartLastViewed() => GameModelTests.Run(game =>
        {
            var view = CityPagesTests.WithAssets(Resources.Load<EquipmentInventoryView>("EquipmentInventoryView"), game);
            var tabs = (System.Collections.Generic.List<CommonToggle>)typeof(EquipmentInventoryView).GetField("_tabToggles", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(view);
            var group = new GameObject("tabs").AddComponent<ToggleGroup>();
            tabs.ForEach(t => t.Group = group);
            view.DataContext = new EquipmentInventoryPageModel(new EquipmentGroupModel(game) { InventoryViewBodyPart = BodyPart.Head });
            view.gameObject.SetActive(true);
            PlayerLoop.Frame();
            Assert.Equal(BodyPart.Head, ViewConstants.BodyTabIndex[tabs.FindIndex(t => t.IsOn)]);
            return Task.CompletedTask;
        });

        // The equipment inventory, once started, lists the part of the tab switched on: the body tab lists the body's.
        [Fact]
        public Task TheEquipmentInventorysTabsListTheirParts() => GameModelTests.Run(game =>
        {
            var view = CityPagesTests.WithAssets(Resources.Load<EquipmentInventoryView>("EquipmentInventoryView"), game);
            var model = new EquipmentInventoryPageModel(new EquipmentGroupModel(game));
            view.DataContext = model;
            view.gameObject.SetActive(true);
            PlayerLoop.Frame();
            var tabs = (System.Collections.Generic.List<CommonToggle>)typeof(EquipmentInventoryView).GetField("_tabToggles", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(view);
            tabs[Array.IndexOf(ViewConstants.BodyTabIndex, BodyPart.Body)].IsOn = true;
            Assert.Equal(BodyPart.Body, model.Part);
            return Task.CompletedTask;
        });
    }
}
