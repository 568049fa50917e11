/*
 * Hero, equipment, smithy and page-model tests, each run by GameModelTests.Run against the
 * GameModel it supplies. Most tests call an action on one of the game's models, await
 * SynchronizeAsync so the repositories take up the changed state, and then assert on those
 * repositories. A few set state directly on the hero or its masters and build a page model or a
 * view from it; those await nothing and return Task.CompletedTask.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages.Valiant;
using TaskInteraction;
using UnityEngine;
using Xunit;

namespace Belsavio.Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one at a time, and the login tests join this
    /// collection while changing process-wide state such as an environment variable and the active
    /// social platform.
    /// </summary>
    [Collection("GameModel")]
    public class GameModelHeroTests
    {
        [Fact]
        public Task ListsAUsersCapturedHeroes() => GameModelTests.Run(async game =>
        {
            var user = game.Repository.User.Item;
            var captured = (await game.Profile.GetCapturedValiantsAsync(user.PresentWorldId, user.Id)).ToArray();
            // Assert.All passes on an empty sequence, so this checks only that each listed captive
            // has its user and hero info filled in.
            Assert.All(captured, x => { Assert.NotNull(x.User); Assert.NotNull(x.ValiantInfo); });
        });

        [Fact]
        public Task UpgradesAHeroSkill() => GameModelTests.Run(async game =>
        {
            var model = new AbilityLearningModel(game.Valiant);
            // The arguments name tree 2 and node 1, as the assertions read them back; after it,
            // the hero's skills and the model's repository should both show grade 2.
            await model.Upgrade(2, 1, false);
            await game.SynchronizeAsync();
            Assert.Contains(game.Valiant.Hero.Item.Skills, x => x.TreeId == 2 && x.NodeId == 1 && x.Grade == 2);
            // Reads the grade again through the learning model's own repository, so both views of
            // the skill must agree.
            Assert.Equal(2, model.Repository.GetNode(2, 1).Info.Grade.Item);
        });

        // The level-up summary gives each skill tree the points its own tree gained.
        [Fact]
        public Task SummarizesALevelUpPerSkillTree() => GameModelTests.Run(game =>
        {
            var hero = game.Valiant.Hero.Item;
            // The hero gets exactly the experience that level 2 requires.
            hero.Info.Exp = hero.Master.LevelMasters.GetRequiredExp(2);
            // ElementAt(1) is the second level entry, and only its points for tree index 2 change,
            // to 5. The expected 4 in the second row rests on this value, while the first row's 1
            // comes from the mock's masters as they are.
            hero.Master.LevelMasters.ElementAt(1).SkillPoints.Single(x => x.Index == 2).Value = 5;
            var rows = new ValiantLevelupConfirmDialogModel(1, game.Valiant.HeroAbilityLearning).SkillContents;
            Assert.Equal(new[] { 1, 4 }, rows.Select(x => x.GainedValue));
            return Task.CompletedTask;
        });

        [Fact]
        public Task UnequipsAndEquipsTheHero() => GameModelTests.Run(async game =>
        {
            var slot = game.Valiant.Hero.Item.GetSlots(BodyPart.Body).First();
            await game.Valiant.RemoveEquipmentFromAsync(slot);
            await game.SynchronizeAsync();
            // The slot is read again after synchronizing instead of reusing the earlier one, so
            // the check sees the hero's new state.
            slot = game.Valiant.Hero.Item.GetSlots(BodyPart.Body).First();
            Assert.Null(slot.EquipmentId);
            // Last throws if no held equipment both fits the slot's part and has status None.
            var equipment = game.Valiant.EquipmentRepository.Equipments.Items.Last(x => x.EquipmentMaster.Part == slot.Part && x.GetStatus() == Equipment.EquipmentStatus.None);
            await game.Valiant.EquipAsync(slot, equipment);
            await game.SynchronizeAsync();
            Assert.Equal(equipment.Id, game.Valiant.Hero.Item.GetSlots(BodyPart.Body).First().EquipmentId);
        });

        [Fact]
        public Task ChangesTheHero() => GameModelTests.Run(async game =>
        {
            // Picks a template other than the current one so the change is visible; First throws
            // if the masters hold only the current one.
            var template = game.Valiant.ValiantTemplateMasters.First(x => x.Id != game.Valiant.Hero.Item.Info.TemplateId);
            await game.Valiant.ChangeHeroAsync(template.Id);
            // No SynchronizeAsync comes first, so ChangeHeroAsync must update the hero item
            // itself.
            Assert.Equal(template.Id, game.Valiant.Hero.Item.Info.TemplateId);
        });

        [Fact]
        public Task ReadsAFriendshipStory() => GameModelTests.Run(async game =>
        {
            RewardPlan[] rewards = null;
            var updated = false;
            var channel = game.Valiant.GetFriendshipPointStoryChannel(1, 1);
            var listener = new Listener<FriendFriendshipPointStoryProgress>();
            listener.SetHandler<ShowFriendFriendshipPointStoryReward>(x => rewards = x.Rewards);
            listener.SetHandler<UpdateFriendFriendshipPointStoryOutlines>(x => updated = true);
            // The listener is added before ExecuteAsync so that no message of the run is missed.
            channel.AddManualListener(listener);
            await channel.ExecuteAsync(CancellationToken.None);
            // If no reward message came, rewards is still null and this assertion fails.
            Assert.NotEmpty(rewards);
            Assert.True(updated);
        });

        [Fact]
        public Task EnhancesAnEquipment() => GameModelTests.Run(async game =>
        {
            var equipment = game.Valiant.EquipmentRepository.Equipments.Items.Last();
            var enhancer = game.Valiant.EnhancerRepository.Enhancers.Items.First();
            await game.Valiant.AddEnhancerAsync(enhancer, equipment.Id, 0);
            await game.SynchronizeAsync();
            Assert.Equal(enhancer.Id, game.Valiant.EquipmentRepository.GetEquipment(equipment.Id).AvailableEnhancerSlots[0].Id);
        });

        [Fact]
        public Task SellsAnEquipment() => GameModelTests.Run(async game =>
        {
            var equipment = game.Inventory.Equipments.Equipments.Items.First(x => x.Grade == 1 && x.CanSell && !x.HasEnhancer);
            await game.Inventory.SellEquipmentAsync(equipment.Id);
            await game.SynchronizeAsync();
            // GetEquipment gives null for an id that is no longer held, which is how the sale
            // shows.
            Assert.Null(game.Inventory.Equipments.GetEquipment(equipment.Id));
        });

        [Fact]
        public Task RefusesToSellAnEquippedEquipment() => GameModelTests.Run(async game =>
        {
            var equipment = game.Inventory.Equipments.Equipments.Items.Last(x => x.Grade == 1 && x.CanSell && !x.HasEnhancer);
            // The piece is equipped without synchronizing, and selling it must then throw while it
            // stays held.
            await game.Valiant.EquipAsync(game.Valiant.Hero.Item.GetSlots(BodyPart.Body).First(), equipment);
            await Assert.ThrowsAsync<InvalidOperationException>(() => game.Inventory.SellEquipmentAsync(equipment.Id));
            Assert.NotNull(game.Inventory.Equipments.GetEquipment(equipment.Id));
        });

        [Fact]
        public Task CraftsAndUpgradesAnEquipment() => GameModelTests.Run(async game =>
        {
            await game.Smithy.CreateEquipmentAsync(1, true);
            await game.SynchronizeAsync();
            // Single and the cast require exactly one smithy entry, and it must be a craft.
            var crafted = (SmithyInfoCraft)(await game.Smithy.GetSmithyInfoAsync()).SmithyInfos.Single();
            await game.Smithy.AcquireCraftedEquipmentAsync(crafted.Equipment.Id, crafted.Equipment.MasterId, crafted.Equipment.Grade);
            Assert.NotNull(game.Smithy.Equipments.GetEquipment(crafted.Equipment.Id));
            // The upgrade goes through the smithy too, so the piece must be acquired again before
            // its grade shows.
            await game.Smithy.UpgradeEquipmentAsync(crafted.Equipment.Id, 2, true);
            await game.SynchronizeAsync();
            var upgraded = (SmithyInfoCraft)(await game.Smithy.GetSmithyInfoAsync()).SmithyInfos.Single();
            await game.Smithy.AcquireCraftedEquipmentAsync(upgraded.Equipment.Id, upgraded.Equipment.MasterId, upgraded.Equipment.Grade);
            // The lookup uses the first craft's id, so the upgrade keeps the id.
            Assert.True(game.Smithy.Equipments.GetEquipment(crafted.Equipment.Id).Grade >= 2);
        });

        [Fact]
        public Task CombinesAnEnhancer() => GameModelTests.Run(async game =>
        {
            var info = game.Smithy.Stackables.GetEnhancerOrDummy(Enhancer.ToIdentity(1, 1).AsInt()).GetCombineInfo(false);
            Assert.True(info.IsEnough);
            var before = info.BaseItem.Quantity;
            // The checks expect one combine to use two base items and make one combined item. For
            // example, holding 5 base leaves 3, and a combined count of 0 becomes 1.
            await game.Smithy.CombineEnhancerAsync(info.BaseItem.Create(1), null);
            await game.SynchronizeAsync();
            Assert.Equal(1, game.Smithy.Stackables.GetEnhancerOrDummy(info.CombinedItem.Id).Quantity);
            Assert.Equal(before - 2, game.Smithy.Stackables.GetEnhancerOrDummy(info.BaseItem.Id).Quantity);
        });

        // The captured hero's page model, made while the hero is captured, holds the hero's status from the start: its
        // page takes any other status as a release and tells its navigator of a change.
        [Fact]
        public Task TheCapturedHerosPageModelHoldsTheCapturedStatusFromTheStart() => GameModelTests.Run(game =>
        {
            ((ValiantHero)game.Valiant.Hero.Item).StatusType = HeroStatusType.Captured;
            Assert.Equal(HeroStatusType.Captured, new ValiantCapturedPageModel(new ValiantGroupModel(game)).HeroStatus);
            return Task.CompletedTask;
        });

        // An entry of the hero's movie list takes a tap as its one click; its model's release (a rebind, the entry torn
        // down) is none.
        [Fact]
        public Task AMovieEntryClicksOnATapAndNotWhenItsModelGoes() => GameModelTests.Run(game =>
        {
            var entry = CityPagesTests.WithAssets(Resources.Load<ValiantMovieSelectionContent>("ValiantMovieSelectionContent"), game);
            var clicks = 0;
            entry.Click.Subscribe(_ => clicks++);
            entry.DataContext = new ValiantMovieSelectionContentModel("movie", "title", 1);
            entry.gameObject.SetActive(true);
            // One frame lets the activated entry take up its bound model before the tap.
            PlayerLoop.Frame();
            entry.OnPointerClick(null);
            // Unbinding the model must not raise a click, so the count stays 1.
            entry.DataContext = null;
            Assert.Equal(1, clicks);
            return Task.CompletedTask;
        });
    }
}
