using System;
using System.Collections.Generic;
using System.Linq;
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
        static Equipment RedrawableEquipment(GameModel game) =>
            game.Smithy.Equipments.Equipments.Items.First(x => x.InstanceAbility != null && x.EquipmentMaster.InstanceAbilityRedrawRecipeMasterId.HasValue);

        [Fact]
        public Task RedrawsAnInstanceAbility() => GameModelTests.Run(async game =>
        {
            var equipment = RedrawableEquipment(game);
            Assert.Equal(9, (await game.Smithy.GetInstanceAbilityCandidatesAsync(equipment.MasterId)).Count());
            await game.Smithy.RedrawInstanceAbilityAsync(equipment.Id);
            await game.Smithy.AdditionalRedrawInstanceAbilityAsync();
            var redraw = (await game.Smithy.GetSmithyInfoAsync()).SmithyInfos.OfType<SmithyInfoInstanceAbilityRedraw>().Single();
            var chosen = redraw.InstanceAbilityCandidates.Last();
            Assert.Equal(2, chosen.Id);
            await game.Smithy.AcquireSmithyInfoInstanceAbilityRedrawAsync(equipment.Id, chosen.Id);
            await game.SynchronizeAsync();
            Assert.Equal(chosen.Ability.Rank, game.Smithy.Equipments.GetEquipment(equipment.Id).InstanceAbility.Rank);
            Assert.Empty((await game.Smithy.GetSmithyInfoAsync()).SmithyInfos);
        });

        [Fact]
        public Task RefusesARedrawWithoutAnInstanceAbilityOrTwiceOrWithNoneWaiting() => GameModelTests.Run(async game =>
        {
            var plain = game.Smithy.Equipments.Equipments.Items.First(x => x.InstanceAbility == null);
            await Assert.ThrowsAsync<InvalidOperationException>(() => game.Smithy.RedrawInstanceAbilityAsync(plain.Id));
            await Assert.ThrowsAsync<InvalidOperationException>(() => game.Smithy.AdditionalRedrawInstanceAbilityAsync());
            var equipment = RedrawableEquipment(game);
            await game.Smithy.RedrawInstanceAbilityAsync(equipment.Id);
            await Assert.ThrowsAsync<InvalidOperationException>(() => game.Smithy.RedrawInstanceAbilityAsync(equipment.Id));
        });
    }
}
