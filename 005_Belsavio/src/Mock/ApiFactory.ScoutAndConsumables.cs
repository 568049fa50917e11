/*
 * Provides the mock server's scouting, report-building, field boss ranking and consumable-use
 * handlers on the partial ApiFactory. Each handler reads and changes the player state through the
 * sync difference buffer and returns what Confirm produces, usually wrapped in WithDelay or
 * chained after Delay. Scouting starts a march job whose completion writes a scout report and
 * starts the return march. UseConsumable first checks the coin price and spends the item or its
 * price. It then offers the request to a chain of handlers, and each handler returns null unless
 * the consumable's master code is its own kind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using WelneLio;
using WelneLio.Inventories;

namespace Belsavio.Mock
{
    public partial class ApiFactory : IApiFactory
    {
        /// <summary>
        /// Scouting is accepted only for a CrystalCastle or Empire target. Any other field type
        /// throws InvalidOperationException before a job is created. The travel time is computed at
        /// a fixed speed of 100 times the master's cells-per-minute rate, and the same speed value
        /// is passed to the return march. The response is confirmed and returned immediately,
        /// before the march job finishes.
        /// </summary>
        Task<DataModels.ScoutResponse> Scout(DataModels.ScoutRequest arg)
        {
            var buffer = GetSyncDifferenceBuffer();
            var repo = buffer.Repository;
            var from = repo.CityPosition.Item;
            var to = arg.Destination;
            var speed = 100;
            // The speed argument is the product of both factors. For example, a master rate of 2
            // cells per minute gives 200 here.
            var requiredTime = repo.OffenseSoldierRepository.GetRequiredTime(from, to, speed * Masters.Operation.MarchSpeedCellsPerMinutes, DataModels.MarchType.Scout);
            var user = repo.User.Item;
            var fieldDetail = _field.GetFieldDetail(to);

            if (fieldDetail.Discriminator != DataModels.FieldDetailType.CrystalCastle && fieldDetail.Discriminator != DataModels.FieldDetailType.Empire) throw new InvalidOperationException(string.Format("{0}.{1} is not Supported : {2} : {3}", nameof(DataModels.MarchType), nameof(DataModels.MarchType.Scout), nameof(DataModels.FieldDetailType), fieldDetail.Discriminator));

            var fieldDestinationInfo = CreateFieldDestinationInfo(fieldDetail);
            // When the outbound march job completes, the scout is reported as far as the city's scout
            // ability reveals, and a return march is started from the target at the same speed.
            // Errors in that continuation are not passed back to this call.
            JobManager.AddMarch(requiredTime, from, to, user.ToOutline(), null, null, default(DataModels.JobCancelType), DataModels.MarchType.Scout, null, fieldDetail, fieldDestinationInfo, null).Task.Then(_ =>
            {
                // The report carries one fixed resource entry of 2000 wood. How much it reveals
                // comes from the city's current scout ability. The target's user is passed only if
                // it is a UserOutline; otherwise the as cast yields null.
                _reportManager.CreateReportScout("偵察レポート", fieldDetail.DisplayName, "偵察しました。", to, true,
                    new[] { new DataModels.ParameterIndexedValue(DataModels.ParameterCode.Wood, 2000) },
                    null, null, null, null, null, null, repo.CityAbility.ScoutAbility(), fieldDetail.User as DataModels.UserOutline);
                ReturnMarch(to, null, null, user, speed, null);
            }).FireAndForget();
            // Confirm runs now, so the response holds only the changes made before the march
            // completes. The report and the return march are not included.
            return WithDelay(new DataModels.ScoutResponse(buffer.Confirm()));
        }

        /// <summary>
        /// Maps a field detail to the destination info attached to a march. Empire reads the user's
        /// alliance summary directly, while CrystalCastle uses a null-conditional, so a castle
        /// without a user gets a null summary. Resource and FieldBoss carry only master ids. Every
        /// other type yields null.
        /// </summary>
        private DataModels.FieldDestinationInfo CreateFieldDestinationInfo(DataModels.FieldDetail detail)
        {
            // Masters is attached to the detail before its DisplayName and other members are read
            // below.
            detail.With(Masters);
            switch (detail.Discriminator)
            {
                case DataModels.FieldDetailType.Empire:
                    return new DataModels.FieldDestinationInfoUser(detail.DisplayName, detail.User.AllianceSummary);
                case DataModels.FieldDetailType.CrystalCastle:
                    return new DataModels.FieldDestinationInfoCrystalCastle(detail.DisplayName, detail.User?.AllianceSummary);
                case DataModels.FieldDetailType.Resource:
                    return new DataModels.FieldDestinationInfoResourceArea(((DataModels.FieldDetailResource)detail).MasterId);
                case DataModels.FieldDetailType.FieldBoss:
                    return new DataModels.FieldDestinationInfoFieldBoss(((DataModels.FieldDetailFieldBoss)detail).FieldBoss.MasterId);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Builds a battle report with two fixed sides. The first is the player at the city
        /// position, with the given attacker flag. The second is a generated enemy at cell (100,
        /// 100), with the opposite flag, so exactly one side is the attacker. Five resource entries
        /// of 100 each are attached as the report's parameters.
        /// </summary>
        DataModels.Report CreateReportBattle(DataModels.PositionIndex position, bool isVictory, bool isAttacker)
        {
            var buffer = GetSyncDifferenceBuffer();
            var syncRepository = buffer.Repository;
            var parameters = new[]
            {
                new DataModels.ParameterIndexedValue(DataModels.ParameterCode.Wood, 100),
                new DataModels.ParameterIndexedValue(DataModels.ParameterCode.Stone, 100),
                new DataModels.ParameterIndexedValue(DataModels.ParameterCode.Ore, 100),
                new DataModels.ParameterIndexedValue(DataModels.ParameterCode.Food, 100),
                new DataModels.ParameterIndexedValue(DataModels.ParameterCode.Coin, 100),
            };

            var my = syncRepository.User.Item;
            var first = new DataModels.BattleReport(isAttacker,
                my.ToOutline(),
                null,
                new DataModels.GlobalPosition(syncRepository.World.Item.Id, syncRepository.CityPosition.Item),
                new DataModels.BattleReportSoldiersItem(1000, 100, 20, null, null),
                new DataModels.BattleReportValiantItem(
                    UserMock.CreateHeroOutline(my.Id),
                    new DataModels.BattleLifeInfo(100, 60, 10),
                    1000),
                623132123);
            var enemy = UserMock.CreateUser(1000, 1, 1, "おらおら");
            var second = new DataModels.BattleReport(!isAttacker,
                enemy.ToOutline(),
                null,
                new DataModels.GlobalPosition(syncRepository.World.Item.Id, new DataModels.PositionIndex(100, 100)),
                new DataModels.BattleReportSoldiersItem(100, 50, 50, null, null),
                new DataModels.BattleReportValiantItem(
                    UserMock.CreateHeroOutline(1000),
                    new DataModels.BattleLifeInfo(100, 100, 99),
                    300),
                20);

            // Only position and isVictory come from the caller. Title, name, message and both
            // sides are fixed.
            return _reportManager.CreateReportBattle(@"戦闘レポート", @"(orz)田中さん", "敗北しました", position, isVictory, parameters, null, first, second);
        }

        /// <summary>
        /// Builds a field boss report against a boss chosen at random from the masters. The
        /// player's hero is listed as the only participant.
        /// </summary>
        DataModels.Report CreateReportFieldBoss(DataModels.PositionIndex position, bool isVictory)
        {
            var buffer = GetSyncDifferenceBuffer();
            var syncRepository = buffer.Repository;
            var parameters = new[]
            {
                new DataModels.ParameterIndexedValue(DataModels.ParameterCode.Exp, 1000),
            };
            var battleFieldBossValiants = new[]
                {
                    UserMock.CreateHeroOutline(syncRepository.User.Item.Id),
                };
            var bossInfo = Masters.FieldBosss.Choose(_random);
            // The boss's remaining life is 0 on a win and half its maximum otherwise. Both values
            // use integer division, so a MaxLife of 5001 leaves 2500.
            var battleReportItem = new DataModels.FieldBoss(1, DataModels.FieldBossMaster.ToIdentity(bossInfo.ObjectId, bossInfo.Level).AsInt(), DataModels.FieldBossType.Normal,
                isVictory ? 0 : bossInfo.MaxLife / 2, null);

            return _reportManager.CreateReportFieldBoss(
                "フィールドボス戦闘レポート",
                bossInfo.Name,
                $"{bossInfo.Name}に{(isVictory ? bossInfo.MaxLife : bossInfo.MaxLife / 2)}ダメージを与えました。",
                position,
                isVictory,
                parameters,
                null,
                battleFieldBossValiants,
                battleReportItem);
        }

        /// <summary>
        /// Writes a collection report with fixed text. Only the position and the resource list come
        /// from the caller.
        /// </summary>
        void CreateReportCollection(DataModels.PositionIndex position, IEnumerable<DataModels.ParameterIndexedValue> resources)
        {
            _reportManager.CreateReportCollection(
                "採集ポイント",
                "麦畑(レベル4)",
                "麦を5000採集しました。",
                position,
                resources,
                null
            );
        }

        /// <summary>
        /// Returns a fixed combo bonus of 5000 for 1000 attackers, whatever the request holds,
        /// after the standard Delay.
        /// </summary>
        Task<DataModels.GetFieldBossComboBonusResponse> GetFieldBossComboBonus(DataModels.GetFieldBossComboBonusRequest arg)
        {
            var comboBonus = new DataModels.FieldBossComboBonus { AttackerCount = 1000, Bonus = 5000 };
            return Delay().Then(_ => new DataModels.GetFieldBossComboBonusResponse(comboBonus));
        }

        /// <summary>
        /// The player's own rank is always the third entry. Every list has at least three entries,
        /// so for User this is rank 3 with 520 points.
        /// </summary>
        Task<DataModels.GetFieldBossAttackRankingsResponse> GetFieldBossAttackRankingsMock(DataModels.GetFieldBossAttackRankingsRequest arg)
        {
            // ToArray enumerates the iterator at once, so an unsupported ranking type throws
            // NotSupportedException here, not later inside the Delay continuation.
            var rankings = CreateDummyFieldBossAttackRankings(arg.Type).ToArray();
            var myRank = rankings[2];
            return Delay().Then(_ => new DataModels.GetFieldBossAttackRankingsResponse(myRank, rankings));
        }

        /// <summary>
        /// An iterator, so nothing runs until it is enumerated. Each target type yields a fixed
        /// list in rank order with points that do not increase: 22 entries for User, 6 for Alliance
        /// and 17 for AllianceMember.
        /// </summary>
        IEnumerable<DataModels.Ranking> CreateDummyFieldBossAttackRankings(DataModels.RankingTarget type)
        {
            switch (type)
            {
                case DataModels.RankingTarget.User:
                    yield return CreateRanking(1, 1290);
                    yield return CreateRanking(2, 609);
                    yield return CreateRanking(3, 520);
                    yield return CreateRanking(4, 500);
                    yield return CreateRanking(5, 419);
                    yield return CreateRanking(6, 404);
                    yield return CreateRanking(7, 300);
                    yield return CreateRanking(8, 213);
                    yield return CreateRanking(9, 102);
                    yield return CreateRanking(10, 100);
                    yield return CreateRanking(11, 98);
                    yield return CreateRanking(12, 90);
                    yield return CreateRanking(13, 80);
                    yield return CreateRanking(14, 70);
                    yield return CreateRanking(15, 60);
                    yield return CreateRanking(16, 50);
                    yield return CreateRanking(17, 40);
                    yield return CreateRanking(18, 20);
                    yield return CreateRanking(19, 19);
                    yield return CreateRanking(20, 18);
                    yield return CreateRanking(21, 17);
                    yield return CreateRanking(22, 16);
                    break;
                case DataModels.RankingTarget.Alliance:
                    yield return CreateRanking(1, 50);
                    yield return CreateRanking(2, 20);
                    yield return CreateRanking(3, 20);
                    yield return CreateRanking(4, 20);
                    yield return CreateRanking(5, 10);
                    yield return CreateRanking(6, 1);
                    break;
                case DataModels.RankingTarget.AllianceMember:
                    yield return CreateRanking(1, 120);
                    yield return CreateRanking(2, 110);
                    yield return CreateRanking(3, 100);
                    yield return CreateRanking(4, 80);
                    yield return CreateRanking(5, 70);
                    yield return CreateRanking(6, 60);
                    yield return CreateRanking(7, 50);
                    yield return CreateRanking(8, 40);
                    yield return CreateRanking(9, 30);
                    yield return CreateRanking(10, 20);
                    yield return CreateRanking(11, 10);
                    yield return CreateRanking(12, 9);
                    yield return CreateRanking(13, 8);
                    yield return CreateRanking(14, 7);
                    yield return CreateRanking(15, 6);
                    yield return CreateRanking(16, 5);
                    yield return CreateRanking(17, 4);
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Every ranking entry is a RankingUser, even for the Alliance target. The user id is rank
        /// plus 999999, so rank 1 gets 1000000. Points are formatted with "N0" in the current
        /// culture, so 1290 becomes "1,290" under an English culture.
        /// </summary>
        DataModels.Ranking CreateRanking(int rank, int point)
        {
            return new DataModels.RankingUser(rank, point.ToString("N0"), UserMock.CreateUser(rank + 999999, rank, 1, rank + "番のユーザー").ToOutline());
        }

        void InitializeConsumableMock()
        {
            // Routes the Api's consumable-use call to UseConsumable in this class.
            Api.RegisterUseConsumableMock(UseConsumable);
        }

        DataModels.Consumable CreateConsumable(DataModels.ConsumableCode code)
        {
            // Each generated consumable has a quantity of 1. Its master id is resolved from the
            // code, so the code must exist in the masters.
            return new DataModels.Consumable(Masters.GetConsumableMasterIdByCode(code), 1);
        }

        IEnumerable<DataModels.Consumable> CreateConsumables()
        {
            yield return CreateConsumable(DataModels.ConsumableCode.Boost(DataModels.ParameterCode.Attack, 1, default(DataModels.AbilityOptionalCode)));
            yield return CreateConsumable(DataModels.ConsumableCode.Boost(DataModels.ParameterCode.Barrier, 1, default(DataModels.AbilityOptionalCode)));
            yield return CreateConsumable(DataModels.ConsumableCode.Boost(DataModels.ParameterCode.MarchSpeed, 1, default(DataModels.AbilityOptionalCode)));
            yield return CreateConsumable(DataModels.ConsumableCode.Boost(DataModels.ParameterCode.CollectionSpeed, 1, default(DataModels.AbilityOptionalCode)));
            yield return CreateConsumable(DataModels.ConsumableCode.Acquisition(DataModels.ParameterCode.Wood, 1));
            yield return CreateConsumable(DataModels.ConsumableCode.Acquisition(DataModels.ParameterCode.Food, 1));
            yield return CreateConsumable(DataModels.ConsumableCode.Acquisition(DataModels.ParameterCode.Stone, 1));
            yield return CreateConsumable(DataModels.ConsumableCode.Acquisition(DataModels.ParameterCode.Ore, 1));
            yield return CreateConsumable(DataModels.ConsumableCode.Acquisition(DataModels.ParameterCode.Energy, 1));
            yield return CreateConsumable(DataModels.ConsumableCode.Acquisition(DataModels.ParameterCode.Coin, 1));
            yield return CreateConsumable(DataModels.ConsumableCode.Acquisition(DataModels.ParameterCode.Life, 1));
            yield return CreateConsumable(DataModels.ConsumableCode.Shortening(1));
            yield return CreateConsumable(DataModels.ConsumableCode.Shortening(2));
            yield return CreateConsumable(DataModels.ConsumableCode.Shortening(3));
            yield return CreateConsumable(DataModels.ConsumableCode.Shortening(4));
            yield return CreateConsumable(DataModels.ConsumableCode.Teleporter());
            yield return CreateConsumable(DataModels.ConsumableCode.Teleporter(DataModels.ConsumableCode.TeleporterType.Random));
            yield return CreateConsumable(DataModels.ConsumableCode.Teleporter(DataModels.ConsumableCode.TeleporterType.Alliance));
            yield return CreateConsumable(DataModels.ConsumableCode.EnhancerRemover());
            yield return CreateConsumable(DataModels.ConsumableCode.ValiantSkillReset());
            yield return CreateConsumable(DataModels.ConsumableCode.ValiantMetamorphose());
            yield return CreateConsumable(DataModels.ConsumableCode.UserRenaming());
            yield return CreateConsumable(DataModels.ConsumableCode.MarchCancel());
            yield return CreateConsumable(DataModels.ConsumableCode.MarchShortening(1));
            yield return CreateConsumable(DataModels.ConsumableCode.MarchShortening(2));
            yield return CreateConsumable(DataModels.ConsumableCode.MarchShortening(3));
            yield return CreateConsumable(DataModels.ConsumableCode.Boost(DataModels.ParameterCode.Attack, 1, default(DataModels.AbilityOptionalCode)));
            yield return CreateConsumable(DataModels.ConsumableCode.Boost(DataModels.ParameterCode.Barrier, 1, default(DataModels.AbilityOptionalCode)));
            yield return CreateConsumable(DataModels.ConsumableCode.Boost(DataModels.ParameterCode.MarchSpeed, 1, default(DataModels.AbilityOptionalCode)));
            yield return CreateConsumable(DataModels.ConsumableCode.Boost(DataModels.ParameterCode.CollectionSpeed, 1, default(DataModels.AbilityOptionalCode)));
            yield return CreateConsumable(DataModels.ConsumableCode.Acquisition(DataModels.ParameterCode.Wood, 1));
            yield return CreateConsumable(DataModels.ConsumableCode.Acquisition(DataModels.ParameterCode.Food, 1));
            yield return CreateConsumable(DataModels.ConsumableCode.Acquisition(DataModels.ParameterCode.Stone, 1));
            yield return CreateConsumable(DataModels.ConsumableCode.Acquisition(DataModels.ParameterCode.Ore, 1));
            yield return CreateConsumable(DataModels.ConsumableCode.Acquisition(DataModels.ParameterCode.Energy, 1));
            yield return CreateConsumable(DataModels.ConsumableCode.Acquisition(DataModels.ParameterCode.Coin, 1));
            yield return CreateConsumable(DataModels.ConsumableCode.Acquisition(DataModels.ParameterCode.Life, 1));
            yield return CreateConsumable(DataModels.ConsumableCode.Shortening(1));
            yield return CreateConsumable(DataModels.ConsumableCode.Shortening(2));
            yield return CreateConsumable(DataModels.ConsumableCode.Shortening(3));
            yield return CreateConsumable(DataModels.ConsumableCode.Shortening(4));
            yield return CreateConsumable(DataModels.ConsumableCode.EnhancerRemover());
            yield return CreateConsumable(DataModels.ConsumableCode.ValiantSkillReset());
            yield return CreateConsumable(DataModels.ConsumableCode.ValiantMetamorphose());
            yield return CreateConsumable(DataModels.ConsumableCode.UserRenaming());
            yield return CreateConsumable(DataModels.ConsumableCode.MarchCancel());
            yield return CreateConsumable(DataModels.ConsumableCode.MarchShortening(1));
            yield return CreateConsumable(DataModels.ConsumableCode.MarchShortening(2));
            yield return CreateConsumable(DataModels.ConsumableCode.MarchShortening(3));
        }

        /// <summary>
        /// A coin price check applies only when the player holds none of the item. The item or its
        /// price is then spent. Then each handler in the chain gets the request in turn. The first
        /// non-null difference set becomes the response diff, and the reported quantity defaults to
        /// 1.
        /// </summary>
        Task<DataModels.UseConsumableResponse> UseConsumable(DataModels.UseConsumableRequest arg)
        {
            var m = _masters.GetConsumable(arg.ItemUseOption.ItemMasterId);
            var syncRepository = _syncDifferenceBuffer.Repository;
            if (syncRepository.Consumables.GetItem(m.Id) == null)
            {
                var chargeCoin = m.Info.SellingInfo?.ChargeCoin ?? 0;
                // The price covers every unit used. With a ChargeCoin of 50 and a quantity of 3,
                // the player needs at least 150.
                if (syncRepository.ChargeCoin < chargeCoin * (arg.Quantity ?? 1))
                    throw new DataModels.ApplicationException(DataModels.ApplicationErrorType.None, "ゴールドが足りない");
            }
            // Spending happens before any effect is applied, so a handler that throws afterwards
            // leaves the spend already made in the buffer.
            ConsumeItemOrGold(arg);

            // Order matters because several handlers share ConsumableType.Other and tell
            // themselves apart by OtherIndex. Rename also handles ValiantMetamorphosing. A handler
            // such as Acquire or MarchCancel returns a non-null Confirm once its type matches,
            // even if it changed nothing, and that ends the chain. If no handler matches, diff is
            // null.
            var diff = Acquire(arg) ??
                       Shortening(arg) ??
                       Teleport(arg) ??
                       RandomTeleport(arg) ??
                       AllianceTeleport(arg) ??
                       MarchCancel(arg) ??
                       MarchShortening(arg) ??
                       Boost(arg) ??
                       EnhancerRemove(arg) ??
                       Rename(arg) ??
                       CapacityExtension(arg) ??
                       SkillReset(arg);

            return WithDelay(new DataModels.UseConsumableResponse(arg.Quantity ?? 1, diff, null));
        }

        /// <summary>
        /// Handles two Other consumables: user renaming and valiant metamorphosis. Every other
        /// Other index returns null, which lets SkillReset and the teleport and cancel handlers
        /// claim it.
        /// </summary>
        DataModels.SyncDifferences Rename(DataModels.UseConsumableRequest arg)
        {
            var buffer = GetSyncDifferenceBuffer();
            var code = Masters.GetConsumable(arg.ItemUseOption.ItemMasterId).Code;
            if (code.Type != DataModels.ConsumableType.Other) return null;

            if (code.OtherIndex == DataModels.OtherConsumableIndex.UserRenaming)
            {
                // The cast assumes a renaming item always arrives with a rename option. Any other
                // option type throws InvalidCastException.
                var opt = (DataModels.ItemUseOptionUserRename)arg.ItemUseOption;
                var u = buffer.Repository.User.Item;
                u.Name = opt.Name;
                buffer.Update(DataModels.SyncRepositoryProperties.User, u);
            }
            else if (code.OtherIndex == DataModels.OtherConsumableIndex.ValiantMetamorphosing)
            {
                var opt = (DataModels.ItemUseOptionValiantMetamorphose)arg.ItemUseOption;
                var v = buffer.Repository.Valiants.Items.FirstOrDefault(_ => _.Id == opt.ValiantId);
                // Only the template id changes. A valiant id that matches nothing changes nothing
                // here.
                if (v != null) v.Info.TemplateId = opt.TemplateId;
                buffer.Update(DataModels.SyncRepositoryProperties.Valiants, v);
            }
            else
                return null;
            return buffer.Confirm();
        }

        /// <summary>
        /// Adds the master's extension quantity once to a deep clone of the equipment capacity, so
        /// the stored item is untouched until Update. The request quantity is not used. Validate
        /// returning Unable throws.
        /// </summary>
        DataModels.SyncDifferences CapacityExtension(DataModels.UseConsumableRequest arg)
        {
            var code = Masters.GetConsumable(arg.ItemUseOption.ItemMasterId).Code;
            if (code.Type != DataModels.ConsumableType.CapacityExtension) return null;

            var m = Masters.GetConsumable(arg.ItemUseOption.ItemMasterId);
            var quantity = ExtractValue(Masters, m);
            var buffer = GetSyncDifferenceBuffer();
            var capacity = buffer.Repository.EquipmentCapacity.Item.DeepClone();
            var validate = capacity.Validate(quantity);
            if (validate == DataModels.CapacityExtensibility.Unable)
            {
                throw new InvalidOperationException("Cannot Extend Capacity.");
            }
            // The result is capped at Max. With a value of 180, a max of 200 and an extension of
            // 50, the new value is 200.
            capacity.Value = Math.Min(capacity.Max, capacity.Value + quantity);
            buffer.Update(DataModels.SyncRepositoryProperties.EquipmentCapacity, capacity);
            return buffer.Confirm();
        }

        DataModels.SyncDifferences SkillReset(DataModels.UseConsumableRequest arg)
        {
            var code = Masters.GetConsumable(arg.ItemUseOption.ItemMasterId).Code;
            if (code.Type != DataModels.ConsumableType.Other) return null;
            if (code.OtherIndex != DataModels.OtherConsumableIndex.ValiantSkillReset) return null;

            // Uses the valiant option type, not the rename or metamorphose options that Rename
            // casts to.
            var opt = (DataModels.ItemUseOptionValiant)arg.ItemUseOption;
            var buffer = GetSyncDifferenceBuffer();
            var v = buffer.Repository.Valiants.Items.FirstOrDefault(_ => _.Id == opt.ValiantId);
            if (v != null)
            {
                // All learned skills are replaced by one AbilityLearning(1, 1, 1).
                // InvalidateAbilities is then called on the same valiant.
                v.Skills = new[] { new DataModels.AbilityLearning(1, 1, 1) };
                v.InvalidateAbilities();
            }
            buffer.Update(DataModels.SyncRepositoryProperties.Valiants, v);
            return buffer.Confirm();
        }

        /// <summary>
        /// Shortens a job by a fraction of its whole duration, measured from start to finish, not
        /// of the time left. A missing task, a missing job or a refused shortening all end in the
        /// same ThrowAlreadyDone exception.
        /// </summary>
        DataModels.SyncDifferences MarchShortening(DataModels.UseConsumableRequest arg)
        {
            var code = Masters.GetConsumable(arg.ItemUseOption.ItemMasterId).Code;
            if (code.Type != DataModels.ConsumableType.MarchShortening) return null;

            var opt = (DataModels.ItemUseOptionJob)arg.ItemUseOption;
            var m = Masters.GetConsumable(arg.ItemUseOption.ItemMasterId);
            var ratio = ExtractRatio(Masters, m);
            var j = JobManager.GetJobTask(opt.JobId);
            // ThrowAlreadyDone always throws, so j.Job is never read when j is null.
            if (j == null) ThrowAlreadyDone();
            var job = j.Job;
            if (job == null) ThrowAlreadyDone();
            // A job lasting 600 seconds with a ratio of 0.25 is shortened by 150 seconds.
            var time = TimeSpan.FromSeconds((job.FinishDate - job.StartDate).TotalSeconds * ratio.Value);
            var r = JobManager.Shortening(time, opt.JobId, opt.JobDiscriminator);
            if (!r) ThrowAlreadyDone();
            var buffer = GetSyncDifferenceBuffer();
            return buffer.Confirm();
        }

        /// <summary>
        /// Shared by MarchShortening. Shortening builds the same exception inline.
        /// </summary>
        static void ThrowAlreadyDone()
        {
            throw new DataModels.ApplicationException(DataModels.ApplicationErrorType.None, "すでに完了済みです");
        }

        /// <summary>
        /// The cancel runs only when the option is a job option. Otherwise nothing is cancelled,
        /// but the confirmed buffer is still returned, which ends the handler chain.
        /// </summary>
        DataModels.SyncDifferences MarchCancel(DataModels.UseConsumableRequest arg)
        {
            var code = Masters.GetConsumable(arg.ItemUseOption.ItemMasterId).Code;
            if (code.Type != DataModels.ConsumableType.Other || (code.OtherIndex != DataModels.OtherConsumableIndex.MarchCancel)) return null;

            var opt = arg.ItemUseOption as DataModels.ItemUseOptionJob;
            if (opt != null) JobManager.Cancel(opt.JobId);
            var buffer = GetSyncDifferenceBuffer();
            return buffer.Confirm();
        }

        /// <summary>
        /// Moves the city to the position given in the request option. The same position object
        /// from the repository is changed in place and then registered with Update.
        /// </summary>
        DataModels.SyncDifferences Teleport(DataModels.UseConsumableRequest arg)
        {
            var buffer = GetSyncDifferenceBuffer();
            var original = buffer.Repository.CityPosition.Item;
            var code = Masters.GetConsumable(arg.ItemUseOption.ItemMasterId).Code;
            if (code.Type != DataModels.ConsumableType.Other || code.OtherIndex != DataModels.OtherConsumableIndex.Teleporter) return null;

            var opt = (DataModels.ItemUseOptionPosition)arg.ItemUseOption;
            // The field is told about the move before the city position is changed, so both show
            // the same cell.
            _field.Teleport(opt.Position);
            original.X = opt.Position.X;
            original.Y = opt.Position.Y;
            buffer.Update(DataModels.SyncRepositoryProperties.CityPosition, original);
            return buffer.Confirm();
        }

        DataModels.SyncDifferences RandomTeleport(DataModels.UseConsumableRequest arg)
        {
            var buffer = GetSyncDifferenceBuffer();
            var original = buffer.Repository.CityPosition.Item;
            var code = Masters.GetConsumable(arg.ItemUseOption.ItemMasterId).Code;
            if (code.Type != DataModels.ConsumableType.Other || code.OtherIndex != DataModels.OtherConsumableIndex.RandomTeleporter) return null;

            // Next(1024) picks each axis from 0 to 1023.
            var opt = new DataModels.PositionIndex(_random.Next(1024), _random.Next(1024));
            _field.Teleport(opt);
            original.X = opt.X;
            original.Y = opt.Y;
            buffer.Update(DataModels.SyncRepositoryProperties.CityPosition, original);
            return buffer.Confirm();
        }

        DataModels.SyncDifferences AllianceTeleport(DataModels.UseConsumableRequest arg)
        {
            var buffer = GetSyncDifferenceBuffer();
            var original = buffer.Repository.CityPosition.Item;
            var code = Masters.GetConsumable(arg.ItemUseOption.ItemMasterId).Code;
            if (code.Type != DataModels.ConsumableType.Other || code.OtherIndex != DataModels.OtherConsumableIndex.AllianceTeleporter) return null;

            // Next(-20, 20) gives an offset from -20 to 19, and the result is clamped to 0..1024.
            // For example, X = 5 with an offset of -12 gives 0, and X = 1020 with 15 gives 1024.
            var x = Math.Min(Math.Max(0, original.X + _random.Next(-20, 20)), 1024);
            var y = Math.Min(Math.Max(0, original.Y + _random.Next(-20, 20)), 1024);
            var opt = new DataModels.PositionIndex(x, y);
            _field.Teleport(opt);
            original.X = opt.X;
            original.Y = opt.Y;
            buffer.Update(DataModels.SyncRepositoryProperties.CityPosition, original);
            return buffer.Confirm();
        }

        DataModels.SyncDifferences Acquire(DataModels.UseConsumableRequest arg)
        {
            var buffer = GetSyncDifferenceBuffer();
            var code = Masters.GetConsumable(arg.ItemUseOption.ItemMasterId).Code;
            if (code.Type != DataModels.ConsumableType.Acquisition) return null;

            // Resource recovery adds the master quantity, once for each item used, to the stored
            // resource amount. The resource entry must already exist, because First throws when it
            // is missing.
            if (code.ParameterCode.IsResource)
            {
                var resources = buffer.Repository.Resources.Item;
                var value = resources.Items.First(_ => _.Code == code.ParameterCode);
                var m = Masters.GetConsumable(arg.ItemUseOption.ItemMasterId);
                var quantity = ExtractValue(Masters, m) * (arg.Quantity ?? 1);
                value.Value += quantity;
                buffer.Update(DataModels.SyncRepositoryProperties.Resources, resources);
            }
            else if (code.ParameterCode.IsValiant)
            {
                // The valiant must exist, because First throws otherwise. The master quantity is
                // multiplied by the units used and added to that valiant's current value for the
                // code's parameter through the buffer.
                var valiants = buffer.Repository.Valiants.Items;
                var opt = (DataModels.ItemUseOptionValiant)arg.ItemUseOption;
                var value = valiants.First(_ => _.Id == opt.ValiantId);
                var m = Masters.GetConsumable(arg.ItemUseOption.ItemMasterId);
                var quantity = ExtractValue(Masters, m) * (arg.Quantity ?? 1);
                var kind = code.ParameterCode;
                buffer.AddValiantCurrent(opt.ValiantId, kind, quantity);
            }

            // Reached for any Acquisition code, even one that is neither a resource nor a valiant
            // parameter. In that case the confirmed buffer holds no change from this handler, but
            // it still stops the chain.
            return buffer.Confirm();
        }

        /// <summary>
        /// Cuts a fixed number of seconds, taken from the shortening master, off the given job. The
        /// as cast gives null for a non-job option, and reading opt.JobId then throws
        /// NullReferenceException.
        /// </summary>
        DataModels.SyncDifferences Shortening(DataModels.UseConsumableRequest arg)
        {
            var code = Masters.GetConsumable(arg.ItemUseOption.ItemMasterId).Code;
            if (code.Type != DataModels.ConsumableType.Shortening) return null;

            var opt = arg.ItemUseOption as DataModels.ItemUseOptionJob;
            var m = Masters.GetConsumable(arg.ItemUseOption.ItemMasterId);
            var t = ExtractTime(Masters, m);
            var r = JobManager.Shortening(t, opt.JobId, opt.JobDiscriminator);
            // A false result from JobManager.Shortening is reported as the already-completed
            // error.
            if (!r)
            {
                throw new DataModels.ApplicationException(DataModels.ApplicationErrorType.None, "すでに完了済みです");
            }
            var buffer = GetSyncDifferenceBuffer();
            return buffer.Confirm();
        }

        /// <summary>
        /// Spends the used quantity (the request's, else one) of the item from inventory, or its coin
        /// or loyalty price for each. Any other use type spends nothing. For inventory use the item
        /// is assumed to be held: GetItem returning null would fail on the decrement.
        /// </summary>
        void ConsumeItemOrGold(DataModels.UseConsumableRequest arg)
        {
            var buffer = GetSyncDifferenceBuffer();
            switch (arg.ItemUseType)
            {
                case DataModels.ItemUseType.None:
                    var item = buffer.Repository.Consumables.GetItem(arg.ItemUseOption.ItemMasterId);
                    item.Quantity -= arg.Quantity ?? 1;
                    // A stack that reaches zero is removed rather than kept at zero quantity.
                    // Starting at 3, using 3 removes the entry; using 1 updates it to 2.
                    if (item.Quantity == 0)
                    {
                        buffer.Remove(DataModels.SyncRepositoryProperties.Consumables, item);
                    }
                    else
                    {
                        buffer.Update(DataModels.SyncRepositoryProperties.Consumables, item);
                    }
                    break;
                case DataModels.ItemUseType.ChargeCoin:
                    var m = Masters.GetConsumable(arg.ItemUseOption.ItemMasterId);
                    var chargeCoin = m.Info.SellingInfo?.ChargeCoin ?? 0;
                    // The price is negated and multiplied by the units used. A ChargeCoin price of
                    // 30 used twice subtracts 60. A missing selling info costs 0.
                    buffer.AddPoint(DataModels.ParameterCode.ChargeCoin, -chargeCoin * (arg.Quantity ?? 1));

                    break;
                case DataModels.ItemUseType.Loyalty:
                    var m2 = Masters.GetConsumable(arg.ItemUseOption.ItemMasterId);
                    var loyaltyPoint = m2.Info.SellingInfo?.LoyaltyPoint ?? 0;
                    // Same rule for loyalty points: a price of 10 used three times subtracts 30.
                    buffer.AddPoint(DataModels.ParameterCode.Loyalty, -loyaltyPoint * (arg.Quantity ?? 1));
                    break;
            }
        }

        /// <summary>
        /// Boosts of the same parameter do not stack. An active boost job whose consumable has the
        /// same parameter code is cancelled, and a new job is started for the master's effect
        /// seconds. The FirstOrDefault search finds at most one job to cancel.
        /// </summary>
        DataModels.SyncDifferences Boost(DataModels.UseConsumableRequest arg)
        {
            var code = Masters.GetConsumable(arg.ItemUseOption.ItemMasterId).Code;
            if (code.Type != DataModels.ConsumableType.Boost) return null;

            var m = Masters.GetConsumable(arg.ItemUseOption.ItemMasterId);
            var t = ExtractTime(Masters, m);

            var oldBoostJob = JobManager.Jobs.OfType<DataModels.JobBoost>().FirstOrDefault(_ => Masters.GetConsumable(_.ConsumableMasterId).Code.ParameterCode == code.ParameterCode);
            if (oldBoostJob != null) JobManager.Cancel(oldBoostJob.OriginalId);
            // Any fraction of a second is dropped by the int cast, though ExtractTime only builds
            // whole seconds.
            var newBoostJob = JobManager.AddBoost((int)t.TotalSeconds, m.Id).Job;
            if (code.ParameterCode == DataModels.ParameterCode.Barrier)
            {
                // Only the barrier boost is passed to the field's visible jobs, and only the new
                // job is passed.
                _field.SetVisibleJobs(new[] { newBoostJob });
            }
            var buffer = GetSyncDifferenceBuffer();
            return buffer.Confirm();
        }

        DataModels.SyncDifferences EnhancerRemove(DataModels.UseConsumableRequest arg)
        {
            var buffer = GetSyncDifferenceBuffer();
            var code = Masters.GetConsumable(arg.ItemUseOption.ItemMasterId).Code;
            if (code.Type != DataModels.ConsumableType.Other || code.OtherIndex != DataModels.OtherConsumableIndex.EnhancerRemover)
                return null;

            var opt = (DataModels.ItemUseOptionRemoveEnhancer)arg.ItemUseOption;
            // The equipment must exist, because First throws otherwise. A missing enhancer slot is
            // ignored.
            var eq = buffer.Repository.Equipments.Items.First(_ => _.Id == opt.EquipmentId);
            var slot = eq.EnhancerSlots.FirstOrDefault(_ => _.Id == opt.EnhancerId);
            if (slot != null) slot.Id = null;
            // Every valiant is invalidated, not only those using this equipment, because the shown
            // code does not track which valiant holds it.
            foreach (var value in buffer.Repository.Valiants.Items)
            {
                value.InvalidateAbilities();
            }
            buffer.Update(DataModels.SyncRepositoryProperties.Equipments, eq);
            return buffer.Confirm();
        }

        /// <summary>
        /// Reads a quantity from the value master for the consumable's code and variation. Only
        /// Acquisition and CapacityExtension masters carry one, and every other type returns 0.
        /// </summary>
        static long ExtractValue(DataModels.MasterRepository masters, DataModels.ConsumableMaster m)
        {
            var cvm = masters.GetConsumableValue(m.Code, m.Code.Variation);
            switch (cvm.Discriminator)
            {
                case DataModels.ConsumableValueMasterType.Acquisition:
                    return ((DataModels.ConsumableValueMasterAcquisition)cvm).Quantity;
                case DataModels.ConsumableValueMasterType.CapacityExtension:
                    return ((DataModels.ConsumableValueMasterCapacityExtension)cvm).Quantity;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Reads seconds from the value master: effect seconds for Boost and shortening seconds for
        /// Shortening. Any other type gives a zero TimeSpan, so a boost or shortening with no
        /// matching master has no effect length.
        /// </summary>
        static TimeSpan ExtractTime(DataModels.MasterRepository masters, DataModels.ConsumableMaster m)
        {
            var seconds = 0;
            var cvm = masters.GetConsumableValue(m.Code, m.Code.Variation);
            switch (cvm.Discriminator)
            {
                case DataModels.ConsumableValueMasterType.Boost:
                    seconds = ((DataModels.ConsumableValueMasterBoost)cvm).EffectSeconds;
                    break;
                case DataModels.ConsumableValueMasterType.Shortening:
                    seconds = ((DataModels.ConsumableValueMasterShortening)cvm).ShorteningSeconds;
                    break;
            }
            // The hours and minutes arguments are 0, so seconds above 59 carry over. For example,
            // 3600 seconds gives one hour.
            return new TimeSpan(0, 0, seconds);
        }
    }
}
