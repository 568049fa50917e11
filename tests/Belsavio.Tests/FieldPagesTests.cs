using System;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.Common.Operation;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages.ColosseumTeleport;
using Belsavio.Pages.Consumable;
using Belsavio.Pages.Field;
using Belsavio.Pages.Watchtower;
using SystemAsync;
using TaskNavigation.Navigatables.Dialogs;
using Belsavio.Views.Ranking;
using GeneratedCommon.Dependency;
using WelneLio.Inventories;
using WelneLio.Timer;
using Xunit;

namespace Belsavio.Tests
{
    // The field-side page models' own rules, over GameModel and the mock.
    [Collection("GameModel")]
    public class FieldPagesTests
    {
        static readonly CancellationToken None = CancellationToken.None;

        // A boss's menu dialog as the dialog group shows it, its model set before its start: where the masters ask a VIP rank
        // for the same-type boss search, the search's setting row shows (the dialog writes the boss's description, which the
        // mock's bosses lack).
        [Fact]
        public Task TheBossMenuShowsTheSearchSettingWhereARankIsRequired() => GameModelTests.Run(async game =>
        {
            var boss = (await game.Field.GetFieldDetailsAsync(new PositionIndex(514, 511), 0, None)).OfType<FieldDetailFieldBoss>().Single();
            game.Masters.Vip.RequiredRankForSearchRecommendedSameTypeFieldBoss = 3;
            SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
            FieldBossMenuDialog dialog = null;
            var group = new DialogGroup();
            group.DialogShowing.Subscribe(d => dialog = (FieldBossMenuDialog)d);
            _ = group.ShowModalDialogAsync(new FieldBossMenuDialogModel(game.Option, boss.FieldBoss, game.Field));
            UnityEngine.PlayerLoop.Frame();
            var row = typeof(FieldBossMenuDialog).GetField("_searchRecommendedSameTypeFieldBossSettings", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
            Assert.True(((UnityEngine.GameObject)row.GetType().GetField("Container").GetValue(row)).activeSelf);
            dialog.Close();
        });

        // In recording mode the job list names no player a march is aimed at.
        [Fact]
        public void AMarchTowardAPlayerHidesTheNameInRecordingMode()
        {
            var job = new JobMarch { MarchType = MarchType.Go, DestinationInfo = new FieldDestinationInfoUser { Name = "Rival" } };
            Assert.Contains("Rival", job.Format(false));
            Assert.DoesNotContain("Rival", job.Format(true));
        }

        [Fact]
        public Task WatchtowerListsOnlyEnemyMarches() => GameModelTests.Run(async game =>
        {
            var watchtower = new WatchtowerViewModel(game.Jobs, game.Repository.BuildingRepository);
            var enemies = watchtower.ContentModels.Select(x => x.JobId).ToArray();
            Assert.NotEmpty(enemies);
            Assert.All(watchtower.ContentModels, x => Assert.NotEqual(game.Repository.User.Item.Id, x.User.Id));
            // A march of the player's own is no threat.
            var boss = (await game.Field.GetFieldDetailsAsync(new PositionIndex(514, 511), 0, None)).OfType<FieldDetailFieldBoss>().Single();
            await game.Field.MarchFieldBossAsync(new[] { game.Field.Hero.Item.Id }, boss.Position, false);
            Assert.Equal(enemies, watchtower.ContentModels.Select(x => x.JobId));
        });

        [Fact]
        public Task ColosseumTeleportFinishesOnceTheMockJoins() => GameModelTests.Run(async game =>
        {
            var page = new ColosseumTeleportGroupModel(game).GetColosseumTeleport();
            var finished = page.FinishedTeleport.FirstAsync().ToTask();
            var context = new SynchronizationContext();
            // Polling goes on while the player waits or is on the way, and the wait can be cancelled only before leaving.
            Assert.Null(await page.PollingAsync(None, context));
            Assert.Equal(ColosseumStateForUser.WaitingForTeleport, page.State);
            Assert.True(page.CanCancel);
            Assert.Null(await page.PollingAsync(None, context));
            Assert.False(page.CanCancel);
            Assert.Same(IntervalUpdateOptions.Finished, await page.PollingAsync(None, context));
            Assert.Equal(ColosseumStateForUser.Joining, page.State);
            await finished;
        });

        [Fact]
        public Task RallyPromotionOpensOnTheAskedDurationAndWeighsItsCost() => GameModelTests.Run(async game =>
        {
            var boss = (await game.Field.GetFieldDetailsAsync(new PositionIndex(514, 511), 0, None)).OfType<FieldDetailFieldBoss>().Single();
            var durations = new[] { new RallyPreparationDurationMaster(1, 300), new RallyPreparationDurationMaster(2, 600) }
                .Select(x => new RallyAttackPromotionDurationInfo(x, 0, 0)).ToArray();
            FieldRallyAttackPromotionDialogModel Promotion(long coins, int? durationId) => new FieldRallyAttackPromotionDialogModel(
                boss, new Pages.Field.RallyAttackPromoterInfo(2, 100, new ParameterIndexedValue(ParameterCode.Coin, coins), durations), game.Repository.Current, durationId);
            // An offered id is preselected, an unknown one leaves the first; only an empire's power is shown.
            Assert.Same(durations[1], Promotion(1, 2).Durations.SelectedItem);
            Assert.Same(durations[0], Promotion(1, 9).Durations.SelectedItem);
            Assert.Null(Promotion(1, null).Power);
            Assert.True(Promotion(1, null).HasEnoughCost);
            Assert.False(Promotion(long.MaxValue, null).HasEnoughCost);
        });

        [Fact]
        public Task FieldBossRankingSplitsItsRowsAndFindsTheOwnRowOfTheTarget() => GameModelTests.Run(async game =>
        {
            var boss = (await game.Field.GetFieldDetailsAsync(new PositionIndex(514, 511), 0, None)).OfType<FieldDetailFieldBoss>().Single();
            var response = await game.Field.GetFieldBossAttackRankingsAsync(game.Repository.World.Item.Id, boss.FieldBoss.Id, RankingTarget.User);
            // The mock's rows are user rows: none is an alliance's.
            Assert.Equal(response.Rankings, response.UserRankings);
            Assert.Empty(response.AlianceRankings);
            Assert.Null(response.AlianceRanking);
            var own = response.UserRanking;
            RankingDialogModel Dialog(RankingTarget target, string name, int? userRank, int? allianceRank) =>
                new RankingDialogModel(None, RankingType.FieldBoss, target, response.UserRankings, name, userRank, allianceRank);
            // The own row is the listed one of the target's own rank under the own name; else there is none.
            Assert.Equal(own.Rank, Dialog(RankingTarget.User, own.UserName, own.Rank, null).MyRank.Ranking.Rank);
            Assert.Equal(own.Rank, Dialog(RankingTarget.Alliance, own.UserName, null, own.Rank).MyRank.Ranking.Rank);
            Assert.Null(Dialog(RankingTarget.User, own.UserName, null, own.Rank).MyRank);
            Assert.Null(Dialog(RankingTarget.User, own.UserName + "?", own.Rank, null).MyRank);
            Assert.Equal(response.Rankings.Length, Dialog(RankingTarget.User, own.UserName, own.Rank, null).Rankings.Length);
        });

        // A march on the world map as its view reads it (FieldMarchAnimation.Update): only the arrival result counts here.
        sealed class Arrival : IMarchSoldier
        {
            public Arrival(MarchArrivalResult result) { ArrivalResult = result; }
            public MarchArrivalResult ArrivalResult { get; }
            public bool IsInRange => true;
            public WelneLio.Angle Direction => default;
            public JobMarchStatusType Type => default;
            public MarchType MarchType => MarchType.GoFieldBoss;
            public int AnimationId => 0;
            public UserRelationship Relationship => UserRelationship.Self;
            public bool IsEnemy => false;
            public bool IsDummy => false;
        }

        // The march view redraws a march when its checker finds the arrival result changed: a result of another kind,
        // other damages, or a boss whose master the masters hold where the last one's they didn't; a boss unknown to
        // the masters both times is no change.
        [Fact]
        public Task TheMarchViewSeesEachChangeOfTheArrivalResult() => GameModelTests.Run(async game =>
        {
            var known = (await game.Field.GetFieldDetailsAsync(new PositionIndex(514, 511), 0, None)).OfType<FieldDetailFieldBoss>().Single().FieldBoss.MasterId;
            var checker = new FieldMarchSoldierUpdateChecker();
            bool Check(MarchArrivalResult result) => checker.Check(new Arrival(result));
            MarchArrivalResult Boss(int masterId, params LifeDamage[] damages) => new MarchArrivalResultAttackFieldBoss(1, masterId, damages).With(game.Masters);
            Assert.True(Check(new MarchArrivalResultAttackCity(true)));
            Assert.True(Check(Boss(known, new LifeDamage(FieldBossAttackEffect.Normal, 10))));
            Assert.True(Check(Boss(known)));
            Assert.True(Check(Boss(-1)));
            Assert.False(Check(Boss(-1)));
        });

        // The world map's layout as its page sets it at the castle: the shipped terrain, cells of the page's size on a
        // full-HD screen.
        static Task<FieldLayoutModel> WorldMapAsync(GameModel game)
        {
            var city = game.Repository.CityPosition.Item;
            game.Field.ResetFieldLayout(new FieldLayoutSettings(id => Task.FromResult(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Resources", "Terrain", $"Terrain{id:D5}.bytes"))),
                new FieldDimension(new WelneLio.Vector(256, 128), new WelneLio.Vector(1920, 1080), 1f)));
            return game.Field.GetPresentWorldFieldLayoutModelAsync(new PositionVector(city.X, city.Y), None);
        }

        [Fact]
        public Task TheSearchDialogsJumpMovesTheFieldToTheTypedCoordinates() => GameModelTests.Run(async game =>
        {
            var city = game.Repository.CityPosition.Item;
            var layout = await WorldMapAsync(game);
            // The dialog's model as the world map joins it: where the field stands, its world, the mock's shortcuts there.
            var search = new FieldSearchDialogModel(layout.Position.ModelPosition.ToIndex(), layout.Terrain.World, game.Masters.SmallMasterConstantPotisions);
            Assert.Equal(new PositionIndex(city.X, city.Y), search.PositionIndex);
            Assert.Equal(new PositionIndex(1040, 1040), search.WorldDimention);
            Assert.Equal(4, search.ShortcutPositionInfos.Length);
            // Typed coordinates are where the jump goes: the field moves there and the cell there is selected, as the
            // world map focuses a position (a cell's menu or a detail's).
            var typed = new PositionIndex(600, 550);
            PositionIndex? selected = null;
            layout.CellSelected.Subscribe(x => { selected = x.Position; return Task.CompletedTask; });
            layout.FieldDetailSelected.Subscribe(x => { selected = x.DetailHolder.Item.Position; return Task.CompletedTask; });
            layout.Position.Update(typed);
            await layout.SelectCellAsync(typed, None);
            Assert.Equal(typed, layout.Position.ModelPosition.ToIndex());
            Assert.Equal(typed, selected);
        });

        // The player's own captives dialog, shown by its group with its model set before it starts, shows the
        // practice-capture button.
        [Fact]
        public Task TheOwnCapturedValiantsDialogShowsThePracticeCaptureButton() => GameModelTests.Run(game =>
        {
            var group = new DialogGroup();
            Common.Profile.CapturedValiantsDialog shown = null;
            group.DialogShowing.Subscribe(x => shown = (Common.Profile.CapturedValiantsDialog)x);
            group.ShowModalDialogAsync(new Pages.DialogModelFactory(game).CreateCapturedValiants(game.Repository.User.Item));
            using (new SynchronizationContextScope(null)) UnityEngine.PlayerLoop.Frame();
            Assert.True(shown.IsStarted);
            Assert.NotNull(UnityEngine.GameObject.Find("_captureDummyValiantButton"));
            shown.Close();
            return Task.CompletedTask;
        });

        [Fact]
        public void NpcEmpireAttackRankingListsThePeriodAndTheOwnRowOnlyWhenRanked()
        {
            // The current period (0 days ago) of the player's world.
            var request = new GetAttackNpcEmpireRankingsRequest(new AttackNpcEmpireRankingsParam { DaysAgo = 0, RankingDisplayType = RankingDisplayType.WeeklyBattleScore });
            Assert.Null(request.WorldId);
            Assert.Equal(0, request.Id);
            var rows = new Ranking[] { new RankingUser(1, "30", new UserOutline()), new RankingUser(2, "20", new UserOutline()) };
            Views.Ranking.RankingDialogModel Dialog(Ranking own)
            {
                var log = new GetAttackNpcEmpireRankingsResponse(own, rows).PeriodLog;
                return new Views.Ranking.RankingDialogModel(log.Items, RankingDisplayType.WeeklyBattleScore, Views.Ranking.RankingUserType.WeeklyHonorableKill, log);
            }
            var ranked = Dialog(new RankingUser(2, "20", new UserOutline()));
            Assert.Equal(new[] { 1, 2 }, ranked.Rankings.Select(x => x.Ranking.Rank));
            Assert.Equal(2, ranked.MyRank.Ranking.Rank);
            // Not ranked: the own row shows as outside the ranking, the rows stay.
            var outside = Dialog(null);
            Assert.Null(outside.MyRank);
            Assert.Equal(2, outside.Rankings.Length);
        }

        // The enemy's Scout as the world map runs it (the scout's decision, `FieldDetailDialog.ScoutIterator`, then the
        // field's scout): refused until the academy's research gives the Scout ability (the city's abilities are read
        // anew at the synchronization that a research job's end brings); then the scout march goes out, and the mock
        // reports the scout once it arrives.
        [Fact]
        public Task ScoutsAnEnemyOnceTheResearchIsDone() => GameModelTests.Run(async game =>
        {
            async Task<int> Scouts() => (await game.Report.GetReportOutlinesAsync(ReportboxType.Report, null, None)).Outlines.OfType<ReportOutline>().Count(x => x.ReportType == (int)ReportType.Scout);
            var enemy = new PositionIndex(525, 525);
            var layout = await WorldMapAsync(game);
            // The world map's objects come from the mock after it opens.
            for (var i = 0; i < 20 && layout.Details.GetItem(enemy.ToIdentity()) == null; i++) await Task.Delay(500);
            // Its detail dialog's model, as a tap on it selects it.
            var dialog = layout.Terrain.GetDetailDialogModel(enemy, layout.Details.GetItemHolder(enemy.ToIdentity()).Select(x => x?.Detail));
            Assert.False(new OperationScoutDialogModel(dialog).CanScout);
            var research = new AbilityLearningModel(game.Research, game.Jobs, game.Repository.Resources);
            await research.Upgrade(research.DefaultTreeId, 1, true);
            await game.SynchronizeAsync();
            Assert.True(new OperationScoutDialogModel(dialog).CanScout);
            var scouts = await Scouts();
            Assert.Equal(MarchType.Scout, (await dialog.Scout.ScoutAsync()).MarchType);
            for (var i = 0; i < 60 && await Scouts() == scouts; i++) await Task.Delay(500);
            Assert.Equal(scouts + 1, await Scouts());
        });

        // A march's go-back, as its detail dialog runs it (ConsumableUseDialogManager.ShowJobCancelAsync): the march cancel
        // item's dialog uses the item on the march, and the mock cancels it; the troops turn home from where they stand,
        // here still at the castle, so they are back at once, and no battle is fought (no report comes).
        [Fact]
        public Task AMarchsGoBackCancelsItAndTheTroopsTurnHome() => GameModelTests.Run(async game =>
        {
            async Task<int> Reports() => (await game.Report.GetReportOutlinesAsync(ReportboxType.Report, null, None)).Outlines.Count();
            var reports = await Reports();
            var soldiers = game.Repository.Soldiers.Items.First();
            var before = soldiers.Quantity;
            var march = (JobMarch)await game.Field.MarchAsync(game.Field.Hero.Item.Id, new[] { new Soldier(soldiers.MasterId, 10) }, new PositionIndex(525, 525), MarchType.Go);
            var useModel = ConsumableUseModel.CreateForShortening(game.Consumable, march.OriginalId);
            var dialog = new ConsumableUseSingleItemDialogModel(useModel,
                useModel.GetFilteredItems(ConsumableCode.MarchCancel(), true, ConsumableExtractType.Inventory), ItemUseOption.Job(march.OriginalId, march.Discriminator));
            await useModel.UseAsync(new ConsumableUseArgs(dialog.ConsumableModel, ItemUseType.None), dialog.Option);
            Assert.DoesNotContain(game.Repository.Jobs.Items, x => x.Id == march.Id);
            while (game.Repository.Soldiers.GetItem(soldiers.MasterId).Quantity != before)
            {
                await game.SynchronizeAsync();
                await Task.Delay(500);
            }
            Assert.Equal(reports, await Reports());
        });
    }
}
