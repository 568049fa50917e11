/*
 * Covers smithy redraws, equipment suites, skins, VIP rewards, missions, the point shop, titles,
 * the alliance board and gifts, and the gallery of GameModel. Each test runs a lambda on the game
 * supplied by GameModelTests.Run. Most tests follow the same order. They read a baseline from
 * game.Repository and make the call. They call SynchronizeAsync where the check reads state the
 * call changed on the server. Then they assert the change, and that a repeated or invalid call
 * throws InvalidOperationException. Baselines read through GetItem(...)?.Quantity ?? 0 count an
 * item not yet held as zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using Xunit;

namespace Belsavio.Tests
{
    [Collection("GameModel")]
    public class GameModelHeroMockTests
    {
        /// <summary>
        /// Picks the first held equipment that already has an instance ability and whose master
        /// names a redraw recipe. The redraw tests need both, and First throws if none qualifies.
        /// </summary>
        static Equipment RedrawableEquipment(GameModel game) =>
            game.Smithy.Equipments.Equipments.Items.First(x => x.InstanceAbility != null && x.EquipmentMaster.InstanceAbilityRedrawRecipeMasterId.HasValue);

        [Fact]
        public Task RedrawsAnInstanceAbility() => GameModelTests.Run(async game =>
        {
            var equipment = RedrawableEquipment(game);
            // The mock offers nine candidates for this equipment's master.
            Assert.Equal(9, (await game.Smithy.GetInstanceAbilityCandidatesAsync(equipment.MasterId)).Count());
            // A redraw followed by an additional redraw must leave a single waiting redraw entry
            // in the smithy info, read back below.
            await game.Smithy.RedrawInstanceAbilityAsync(equipment.Id);
            await game.Smithy.AdditionalRedrawInstanceAbilityAsync();
            var redraw = (await game.Smithy.GetSmithyInfoAsync()).SmithyInfos.OfType<SmithyInfoInstanceAbilityRedraw>().Single();
            var chosen = redraw.InstanceAbilityCandidates.Last();
            // The last candidate of that entry carries id 2, and that is the one acquired.
            Assert.Equal(2, chosen.Id);
            await game.Smithy.AcquireSmithyInfoInstanceAbilityRedrawAsync(equipment.Id, chosen.Id);
            // Synchronizing comes first because acquisition changes the equipment on the server.
            // The held equipment must then take the chosen ability's rank.
            await game.SynchronizeAsync();
            Assert.Equal(chosen.Ability.Rank, game.Smithy.Equipments.GetEquipment(equipment.Id).InstanceAbility.Rank);
            // Acquiring consumes the waiting entry, leaving the smithy info empty.
            Assert.Empty((await game.Smithy.GetSmithyInfoAsync()).SmithyInfos);
        });

        [Fact]
        public Task RefusesARedrawWithoutAnInstanceAbilityOrTwiceOrWithNoneWaiting() => GameModelTests.Run(async game =>
        {
            var plain = game.Smithy.Equipments.Equipments.Items.First(x => x.InstanceAbility == null);
            // An equipment without an instance ability cannot be redrawn.
            await Assert.ThrowsAsync<InvalidOperationException>(() => game.Smithy.RedrawInstanceAbilityAsync(plain.Id));
            // With no redraw waiting, an additional redraw is refused.
            await Assert.ThrowsAsync<InvalidOperationException>(() => game.Smithy.AdditionalRedrawInstanceAbilityAsync());
            var equipment = RedrawableEquipment(game);
            await game.Smithy.RedrawInstanceAbilityAsync(equipment.Id);
            // Once a redraw waits, a second redraw of the same equipment is refused.
            await Assert.ThrowsAsync<InvalidOperationException>(() => game.Smithy.RedrawInstanceAbilityAsync(equipment.Id));
        });

        [Fact]
        public Task ChangesMarksAndSwapsEquipmentSuites() => GameModelTests.Run(async game =>
        {
            var hero = game.Valiant.Hero.Item;
            var worn = hero.CurrentSuite.Equipments.Select(x => x.EquipmentId).ToArray();
            // Marks suite 1 with symbol 1, then moves the hero onto suite 2.
            await game.Valiant.ChangeEquipmentSuiteSymbolAsync(1, 1);
            await game.Valiant.ChangeEquipmentSuiteAsync(hero.Id, 2);
            await game.SynchronizeAsync();
            Assert.Equal(2, game.Valiant.Hero.Item.EquipmentSuiteId);
            // Trace of the swap. Before it, suite 1 has symbol 1 and the hero wears suite 2. After
            // it, the hero wears suite 1, suite 2 carries symbol 1, and the hero's current suite
            // has no symbol. So the two suites trade places, and the worn set moves with its
            // suite.
            await game.Valiant.SwapEquipmentSuiteAsync(1, 2);
            await game.SynchronizeAsync();
            hero = game.Valiant.Hero.Item;
            Assert.Equal(1, hero.EquipmentSuiteId);
            Assert.Equal(1, game.Repository.EquipmentSuites.Items.Single(x => x.Id == 2).EquipmentSuiteSymbolMasterId);
            Assert.Null(hero.CurrentSuite.EquipmentSuiteSymbolMasterId);
        });

        [Fact]
        public Task RefusesALockedSuiteAndAnUnknownSymbol() => GameModelTests.Run(async game =>
        {
            // Suite 3 is refused for the hero, and symbol 99 is refused for suite 1.
            await Assert.ThrowsAsync<InvalidOperationException>(() => game.Valiant.ChangeEquipmentSuiteAsync(game.Valiant.Hero.Item.Id, 3));
            await Assert.ThrowsAsync<InvalidOperationException>(() => game.Valiant.ChangeEquipmentSuiteSymbolAsync(1, 99));
        });

        [Fact]
        public Task ChangesTheHerosSkinAndTellsItsUnreadStories() => GameModelTests.Run(async game =>
        {
            var templateId = game.Valiant.Hero.Item.Info.TemplateId;
            // The default skin's stories start unread, and exactly one skin id is listed as
            // unread; that skin is then worn.
            var unread = await game.Valiant.GetFriendshipPointStoryUnreadSkinTemplateIdsAsync(templateId);
            Assert.True(unread.IsDefaultSkinStoriesUnread);
            await game.Valiant.ChangeSkinAsync(unread.SkinTemplateIds.Single());
            // The unread skin's id is 1.
            Assert.Equal(1, game.Valiant.Hero.Item.Info.SkinTemplateId);
            // Skin 1 overrides nothing, so the hero keeps its template's name.
            Assert.Equal(game.Valiant.Hero.Item.Info.TemplateMaster.DefaultName, game.Valiant.Hero.Item.Info.DefaultName);
            // Skin 99 is refused.
            await Assert.ThrowsAsync<InvalidOperationException>(() => game.Valiant.ChangeSkinAsync(99));
        });

        [Fact]
        public Task ChangesATroopsSkin() => GameModelTests.Run(async game =>
        {
            // Choosing skin 2 after skin 1 replaces the selection, so only 2 stays selected while
            // both remain unlocked. Skin 3 is refused.
            await game.Troops.ChangeTroopsSkinAsync(1);
            await game.Troops.ChangeTroopsSkinAsync(2);
            var skins = await game.Troops.GetAvailableTroopsSkinsAsync();
            Assert.Equal(new[] { 2 }, skins.SelectedSkinMasterIds);
            Assert.Equal(new[] { 1, 2 }, skins.UnlockedSkinMasterIds);
            await Assert.ThrowsAsync<InvalidOperationException>(() => game.Troops.ChangeTroopsSkinAsync(3));
        });

        [Fact]
        public Task ReceivesAVipRankRewardOnce() => GameModelTests.Run(async game =>
        {
            var held = game.Repository.Consumables.GetItem(1)?.Quantity ?? 0;
            // Only rank 1 is listed as delivered. Receiving it returns an empty collection yet
            // still adds one of consumable 1. Receiving it again, or receiving rank 2, is refused.
            Assert.Equal(new[] { 1 }, await game.VipModel.GetRewardDeliveredRanksAsync(CancellationToken.None));
            Assert.Empty(await game.VipModel.ReceiveRankRewardsAsync(1, CancellationToken.None));
            Assert.Equal(held + 1, game.Repository.Consumables.GetItem(1).Quantity);
            await Assert.ThrowsAsync<InvalidOperationException>(() => game.VipModel.ReceiveRankRewardsAsync(1, CancellationToken.None));
            await Assert.ThrowsAsync<InvalidOperationException>(() => game.VipModel.ReceiveRankRewardsAsync(2, CancellationToken.None));
        });

        [Fact]
        public Task CollectsACompletedPlayerMission() => GameModelTests.Run(async game =>
        {
            var missions = await game.PlayerMission.GetPlayerMissionsAsync();
            var held = game.Repository.Consumables.GetItem(1)?.Quantity ?? 0;
            // Only the first mission is collected. The returned list marks it collected and
            // consumable 1 grows by one, while collecting the rest is refused.
            var after = await game.PlayerMission.CollectPlayerMissionRewardAsync(missions.Take(1), false, CancellationToken.None);
            Assert.True(after.First().IsCollected);
            Assert.Equal(held + 1, game.Repository.Consumables.GetItem(1).Quantity);
            await Assert.ThrowsAsync<InvalidOperationException>(() => game.PlayerMission.CollectPlayerMissionRewardAsync(missions.Skip(1), false, CancellationToken.None));
        });

        [Fact]
        public Task BuysAPointShopItem() => GameModelTests.Run(async game =>
        {
            // Initializing loads the shop's items, which Items reads on the next line.
            await game.PointShop.InitializeAsync(CancellationToken.None);
            var item = game.PointShop.Items.Items.Single();
            var (loyalty, held) = (game.Repository.Current.GetCurrentPoint(ParameterCode.Loyalty), game.Repository.Consumables.GetItem(1)?.Quantity ?? 0);
            // Buying 2 costs 2000 loyalty, 1000 each, and adds two of consumable 1. It leaves the
            // item with a quantity of 1, after which the same request for 2 is refused.
            await game.PointShop.BuyPointShopItemsAsync(item, 2);
            Assert.Equal(1, game.PointShop.Items.Items.Single().Quantity);
            Assert.Equal(loyalty - 2000, game.Repository.Current.GetCurrentPoint(ParameterCode.Loyalty));
            Assert.Equal(held + 2, game.Repository.Consumables.GetItem(1).Quantity);
            await Assert.ThrowsAsync<InvalidOperationException>(() => game.PointShop.BuyPointShopItemsAsync(item, 2));
        });

        [Fact]
        public Task ListsAllianceMissionsAndReadsAResult() => GameModelTests.Run(async game =>
        {
            // The mock lists one mission, of master 2, and one history, of master 1.
            Assert.Equal(2, (await game.Alliance.GetAllianceMissionsAsync()).Single().MasterId);
            Assert.Equal(1, (await game.Alliance.GetAllianceMissionHistoriesAsync()).Single().MasterId);
            var result = game.Repository.AllianceMissionResults.Items.Single();
            // Reading a result removes it from the repository, so reading the same id again is
            // refused.
            await game.Alliance.ReadAllianceMissionResultAsync(new[] { result.Id });
            Assert.Empty(game.Repository.AllianceMissionResults.Items);
            await Assert.ThrowsAsync<InvalidOperationException>(() => game.Alliance.ReadAllianceMissionResultAsync(new[] { result.Id }));
        });

        [Fact]
        public Task GivesAnEffectiveTitle() => GameModelTests.Run(async game =>
        {
            var me = game.Repository.User.Item.Id;
            // After giving title 1 to oneself and synchronizing, the user's effective title is 1.
            // Title 99 is refused.
            await game.Alliance.GiveEffectiveTitleAsync(me, 1);
            await game.SynchronizeAsync();
            Assert.Equal(1, game.Repository.User.Item.EffectiveTitleMasterId);
            await Assert.ThrowsAsync<InvalidOperationException>(() => game.Alliance.GiveEffectiveTitleAsync(me, 99));
        });

        [Fact]
        public Task AssignsNoEffectiveTitleUnlessAKing() => GameModelTests.Run(async game =>
        {
            var me = game.Repository.User.Item;
            await game.Alliance.GiveEffectiveTitleAsync(me.Id, 1);
            await game.SynchronizeAsync();
            // AssignEffectiveTitleAsync reports false here, and the title given before stays at 1
            // after a further synchronize.
            Assert.False(await game.Profile.AssignEffectiveTitleAsync(me.Id, me.PresentWorldId, me.Name, CancellationToken.None));
            await game.SynchronizeAsync();
            Assert.Equal(1, game.Repository.User.Item.EffectiveTitleMasterId);
        });

        [Fact]
        public Task NotifiesABoardItem() => GameModelTests.Run(async game =>
        {
            var item = (await game.Alliance.GetAllianceBoardItemsAsync()).First();
            var titles = new List<string>();
            // The subscription opens before the notify call so no change is missed, and the using
            // block ends it after a polling round. A change with no item adds a null title.
            using (game.Repository.Notifications.Changed.Subscribe(x => titles.Add(x.Item?.Title)))
            {
                await game.Alliance.NotifyAllianceBoardItemAsync(item.Id);
                // Waits for the next polling round; the test expects the new notification to have
                // reached the repository by then.
                await game.Polling.Polled.FirstAsync();
            }
            // The board item's subject must show up as a notification title, and id -1 is refused.
            Assert.Contains(item.Subject, titles);
            await Assert.ThrowsAsync<InvalidOperationException>(() => game.Alliance.NotifyAllianceBoardItemAsync(-1));
        });

        [Fact]
        public Task OpensAllAllianceGifts() => GameModelTests.Run(async game =>
        {
            // Opening all gifts must yield rewards and leave no unexpired gift behind.
            Assert.Contains((await game.Alliance.GetAllianceGiftsAsync()).Items, x => !x.IsExpired);
            var response = await game.Alliance.OpenAllAllianceGiftsAsync(CancellationToken.None);
            Assert.NotEmpty(response.Rewards);
            Assert.DoesNotContain((await game.Alliance.GetAllianceGiftsAsync()).Items, x => !x.IsExpired);
        });

        [Fact]
        public Task ListsTheGalleryAndCountsItsGrades() => GameModelTests.Run(async game =>
        {
            var items = (await game.Gallery.GetGalleryItemsAsync((int)GalleryMasterType.Equipment)).Cast<GalleryItemEquipment>();
            // The distinct grades of held equipments of master 21000006, sorted ascending, must
            // match the acquired grades of gallery item 1.
            var held = game.Repository.Equipments.Items.Where(x => x.MasterId == 21000006).Select(x => x.Grade).Distinct();
            Assert.Equal(held.OrderBy(x => x), items.Single(x => x.MasterId == 1).AcquiredGrades);
            // Counts come back one per requested id, in request order. The first has none, the
            // second counts 2 and the third 1 in its first slot.
            var counts = await game.Gallery.GetEachGradeGalleryItemsCountsAsync(new[] { 1, 2, 3 });
            Assert.Empty(counts[0].Counts);
            Assert.Equal(2, counts[1].Counts[0]);
            Assert.Equal(1, counts[2].Counts[0]);
        });
    }
}
