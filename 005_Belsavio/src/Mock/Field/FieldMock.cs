/*
 * Simulates a field map as a dictionary of cell details keyed by position index. The constructor
 * seeds it with fixed entries: the player's, an ally's and enemy empires, a four-cell unique boss,
 * a crystal castle with its parts, and an obstacle. Each area query then fills unvisited cells
 * with random details as they are asked for. Every query runs through GetOrAddDummyFieldDetails,
 * which ages known cells through CheckFinished and rolls unvisited ones, so reads change state and
 * report items, updates and removals. One seeded static Random drives all choices, including those
 * of the nested CrystalCastleMock, so results depend on the order of calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using WelneLio;
using WelneLio.Inventories;
using UnityEngine;

// ReSharper disable once CheckNamespace
namespace Belsavio.Mock.Field
{
    public class FieldMock
    {
#pragma warning disable 169
        /// <summary>
        /// Valid cells run from 0 to 1023 on both axes; generated positions are clipped or filtered
        /// to this range, so a query near an edge covers fewer cells.
        /// </summary>
        private static readonly IntRange _fieldRange = new IntRange(0, 0, 1023, 1023);

        /// <summary>
        /// Result of CheckFinished for a stored cell: None keeps it, Removing drops its key and
        /// reports the position, Updating reports the detail and stores a deep copy in its place.
        /// </summary>
        enum UpdateStatus
        {
            None,
            Removing,
            Updating
        }

        /// <summary>
        /// Fixed seed and static, so the whole mock, the nested CrystalCastleMock included, draws
        /// from one deterministic sequence; changing the number or order of draws anywhere shifts
        /// every later random result.
        /// </summary>
        private static System.Random _random = new System.Random(134514);
        private readonly SyncRepository _sync;
        private readonly MasterRepository _masters;
        private readonly Alliance.AllianceManager _alliance;
        private UserMock _userMock;

        /// <summary>
        /// Keyed by PositionIndex.Index. A key holding null marks a cell already rolled as empty,
        /// which is never rolled again; a missing key means the cell was never rolled or its detail
        /// was removed, and the next query covering it rolls it anew.
        /// </summary>
        private readonly Dictionary<int, FieldDetail> _details = new Dictionary<int, FieldDetail>();
        /// <summary>
        /// The player's empire; GetFieldDetail answers its position directly and CheckFinished
        /// never removes it for a random roll.
        /// </summary>
        private FieldDetailEmpire _playerDetail;

        private User Player => _sync.User.Item;
        private SyncTime Time => _sync.Time;

        internal FieldMock.CrystalCastleMock CrystalCastle { get; }

        /// <summary>
        /// Id given to the user of the next randomly generated detail; it rises by one per such
        /// detail, starting at 1000.
        /// </summary>
        private int _dummyUserId = 1000;

        /// <summary>
        /// Order matters here: the random fill runs first, then the fixed entries overwrite
        /// whatever the fill placed on their cells, and CrystalCastle must be assigned before
        /// reinforcements are added, since they read its position.
        /// </summary>
        internal FieldMock(SyncRepository sync, Alliance.AllianceManager alliance, UserMock userMock,
            MasterRepository masters)
        {
            _sync = sync;
            _masters = masters;
            _alliance = alliance;
            _userMock = userMock;
            // The centre of block (0,0), clipped into the field range, seeds the first random fill
            // with size 16.
            var center = new CellBlockIndex(0, 0).GetBlockCenter();
            center = _fieldRange.Clip(center);
            GetOrAddDummyFieldDetails(center, 16, out var p1, out var p2, out var p3);
            // _playerDetail is still null at this point, so this always builds a new empire at the
            // synced city position with both visible jobs forced.
            _playerDetail = _playerDetail ?? new FieldDetailEmpire(
                                (PositionIndex)sync.CityPosition.Item,
                                0,
                                6,
                                CreateVisibleJobs(_sync.Time.CurrentServerTime, true).ToArray(),
                                Player.ToOutline(),
                                50,
                                true, null, null, null);
            // An empire at (506,507) for a created user of the player's alliance, also with forced
            // visible jobs.
            var e = new FieldDetailEmpire(
                new PositionIndex(506, 507),
                0,
                2,
                CreateVisibleJobs(_sync.Time.CurrentServerTime, true).ToArray(),
                _userMock.CreateUser(987656789, 231, 1, "同盟員",
                    alliance: Player.Alliance).ToOutline(),
                1000, _random.Next(100) < 50, null, null, null);

            // Keys come from each detail's own position, so these entries replace any random
            // detail the fill put on the same cells.
            _details[GetPositionIndex(_playerDetail.Position)] = _playerDetail;
            _details[GetPositionIndex(e.Position)] = e;

            {
                // An enemy alliance shared by both entries below; the loop index only chooses
                // which of two positions and names is built, and both users get id 9916.
                var alliance1 = new AllianceOutline(new AllianceSummary(9912, "魍魎", "MRY", 1), 1, "魍魎", "( ﾟДﾟ)", 2, 100, 99999, null, true, null);
                for (int i = 0; i < 2; i++)
                {
                    // The first sits five cells right and down of the city position, the second at
                    // (600,550); neither has visible jobs.
                    var detail = i == 0 ? new FieldDetailEmpire(
                        new PositionIndex(sync.CityPosition.Item.X + 5, sync.CityPosition.Item.Y + 5),
                        0,
                        5,
                        null,
                        _userMock.CreateUser(9916, 9916, 1, "一条敵男", alliance: alliance1).ToOutline(),
                        1000, _random.Next(100) < 50, null, null, null) :
                        new FieldDetailEmpire(
                        new PositionIndex(600, 550),
                        0,
                        5,
                        null, _userMock.CreateUser(9916, 9916, 1, "戦闘員",alliance: alliance1).ToOutline(),
                        1000,
                        _random.Next(100) < 50, null, null, null);
                    _details[GetPositionIndex(detail.Position)] = detail;
                }
            }
            {
                var bossX = 514;
                var bossY = 511;
                // Finds the boss master by name; when none matches, bossId is null and CreateBoss
                // receives a null id.
                var bossId = ((IIdentifiable)masters.FieldBosss.FirstOrDefault(_ => _.Name == "光輪龍・ジコク"))?.Id;

                // CreateBoss is handed the shared random, so its draws advance the same sequence
                // as everything else.
                var boss = masters.CreateBoss(
                    new PositionIndex(bossX, bossY),
                    false,
                    _random,
                    true,
                    bossId?.AsInt());
                // The main cell is marked Unique; the clones made below are marked Part.
                boss.FieldBoss.Type = FieldBossType.Unique;
                _details[GetPositionIndex(boss.Position)] = boss;

                // 邪魔な出方する
                var parts = new[]
                {
                    new Position(-1, 0), new Position(-1, -1),
                    new Position(0, -1)
                };
                // Each offset fills a neighbouring cell with a deep clone of the boss marked
                // Part. The boss then spans four cells, with the Unique cell at (514,511).
                foreach (var position in parts)
                {
                    var p = new PositionIndex(bossX + position.X, bossY + position.Y);
                    var sp = boss.DeepClone();

                    sp.Position = p;
                    sp.FieldBoss.Type = FieldBossType.Part;
                    _details[GetPositionIndex(sp.Position)] = sp;
                }

                CrystalCastle = new CrystalCastleMock();

                // The castle is dominated by the last alliance in the list, which therefore must
                // not be empty; reusing the boss offset table puts the castle parts at (511,512),
                // (511,511) and (512,511).
                var lastAlliance = _alliance.List.Last();
                // CreateCrystalCastle is an iterator: CrystalCastle is only assigned once the
                // foreach below starts enumerating, and the parts are only recorded if the loop
                // runs to the end.
                var crystalCastles = CrystalCastle.CreateCrystalCastle(
                    new PositionIndex(512, 512),
                    parts,
                    lastAlliance);

                foreach (var detail in crystalCastles)
                {
                    _details[GetPositionIndex(detail.Position)] = detail;
                }

                // Every member of the first alliance gets one random reinforcement in the castle;
                // this relies on CrystalCastle having been set by the enumeration above.
                var users =
                    _alliance.List.First().Members
                        .Select(_ => _.User)
                        .ToArray();

                foreach (var userOutline in users)
                {
                    CrystalCastle.AddRandomReinforcementSoldier(userOutline);
                }
            }

            {
                var obstacle = new FieldDetailObstacle(new PositionIndex(510, 505), 201, FieldObstacleDisplayType.Object);
                _details[GetPositionIndex(obstacle.Position)] = obstacle;
            }
        }

        /// <summary>
        /// The one place mapping a position to its dictionary key.
        /// </summary>
        private int GetPositionIndex(PositionIndex p) => p.Index;


        // データあるなし関係なくCreateでもOK
        internal FieldDetail GetFieldDetail(PositionIndex pos)
        {
            // The player's cell is returned without a roll, so it is never aged here; any other
            // position runs a size-0 query and takes the first reported item, and Enumerable.First
            // throws when none is reported, as for a cell stored as empty.
            if (pos == _playerDetail.Position) return _playerDetail;

            GetOrAddDummyFieldDetails(pos, 0, out var response, out _, out _);
            return response.First();
        }

        internal FieldDetail[] GetFieldDetails(GetFieldDetailsRequest arg)
        {
            return GetFieldDetails(arg.Position, arg.HalfWidth);
        }

        /// <summary>
        /// Only the item list is returned; updates and removals from the roll are not passed on,
        /// though their effect on stored state remains.
        /// </summary>
        internal FieldDetail[] GetFieldDetails(PositionIndex position, int size)
        {
            GetOrAddDummyFieldDetails(position, size, out var response, out _, out _);
            return response.ToArray();
        }

        /// <summary>
        /// Exposes all three results of one roll so that callers can apply changed and removed
        /// cells.
        /// </summary>
        internal void GetFieldDetails(PositionIndex position, int size,
            out IEnumerable<FieldDetail> items, out IEnumerable<FieldDetail> updated,
            out IEnumerable<PositionIndex> removed)
        {
            GetOrAddDummyFieldDetails(position, size, out items, out updated, out removed);
        }

        internal FieldDetailCrystalCastle GetFieldDetailCrystalCastle() => CrystalCastle.CrystalCastle;

        // The cells of one field boss: a boss spans its own cell and its parts.
        internal FieldDetailFieldBoss[] GetFieldBossCells(int id) =>
            _details.Values.OfType<FieldDetailFieldBoss>().Where(x => x.FieldBoss.Id == id).ToArray();

        /// <summary>
        /// Moves the player's detail to newPos. The old cell becomes a stored null, so it stays
        /// empty instead of being rolled again, and anything stored at newPos is overwritten. Ex:
        /// moving from index a to index b leaves _details[a] null and _details[b] the player's
        /// empire.
        /// </summary>
        internal void Teleport(PositionIndex newPos)
        {
            var oldIndex = GetPositionIndex(_playerDetail.Position);
            var newIndex = GetPositionIndex(newPos);

            _playerDetail.Position = newPos;
            _details[oldIndex] = null;
            _details[newIndex] = _playerDetail;
        }

        internal void SetVisibleJobs(Job[] jobs) => _playerDetail.VisibleJobs = jobs;

        /// <summary>
        /// Keeps every visible job except boosts; a null job array stays null.
        /// </summary>
        internal void RemoveBoostJob()
        {
            SetVisibleJobs(_playerDetail.VisibleJobs?.Where(job => job.Discriminator != JobType.Boost).ToArray());
        }

        /// <summary>
        /// Rolls and ages the cells that ci.Range(size) yields inside the field range. The three
        /// outputs are the lists the loop fills: items gets each non-empty cell still present,
        /// updated gets new or changed details, removed gets positions whose detail was dropped
        /// during this call.
        /// </summary>
        private void GetOrAddDummyFieldDetails(PositionIndex ci, int size,
            out IEnumerable<FieldDetail> items, out IEnumerable<FieldDetail> updated,
            out IEnumerable<PositionIndex> removed)
        {
            var itemList = new List<FieldDetail>();
            items = itemList;

            var updatedList = new List<FieldDetail>();
            updated = updatedList;

            var removedList = new List<PositionIndex>();
            removed = removedList;

            // Filtered lazily; out-of-range positions are skipped without touching the dictionary.
            var positions = ci.Range(size).Where(x => _fieldRange.Contains(x));

            foreach (var position in positions)
            {
                var index = position.Index;

                if (_details.TryGetValue(index, out var d))
                {
                    if (d != null)
                    {
                        // CheckFinished may replace d with a fresh copy, as it does for expired
                        // resources, so d below can differ from the stored object.
                        var status = CheckFinished(ref d, index);

                        if (status == UpdateStatus.Removing)
                        {
                            // Removing the key rather than storing null lets a later query roll
                            // this cell anew.
                            _details.Remove(index);
                            removedList.Add(new PositionIndex(index));
                        }
                        else
                        {
                            if (status == UpdateStatus.Updating)
                            {
                                updatedList.Add(d);
                                // The caller receives d while the dictionary keeps the DeepClone
                                // result, a separate object.
                                _details[index] = d.DeepClone();
                            }

                            itemList.Add(d);
                            // The flag is cleared on the returned object; on the Updating path the
                            // stored copy was made before this line and keeps its earlier value.
                            d.IsAddedOnServer = false;
                        }
                    }
                }
                else
                {
                    // Unvisited cell: a roll of 0-49 stores null for good, 50-79 stores nothing so
                    // the cell rolls again on the next query, 80-99 tries to build a detail. Ex: a
                    // roll of 63 leaves the key missing.
                    var rnd = _random.Next(100);
                    if (rnd < 50)
                    {
                        _details[index] = null;
                    }
                    else if (rnd >= 80)
                    {
                        // CreateDummyDetail returns null for a kind outside 0-15; storing null
                        // then marks the cell empty.
                        var dummy = CreateDummyDetail(position);
                        if (dummy == null)
                        {
                            _details[index] = null;
                        }
                        else
                        {
                            // Gives the owner a fresh id so each generated detail shows as its own
                            // user; the cast needs User to be a UserOutline.
                            if (dummy.User != null)
                            {
                                ((UserOutline)dummy.User).Id = _dummyUserId;
                                _dummyUserId++;
                            }

                            _details[position.Index] = dummy;
                            // A new detail is reported both as an item and as updated.
                            updatedList.Add(dummy);
                            itemList.Add(dummy);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Decides what happens to one stored detail at the current server time. d is passed by ref
        /// because the resource case swaps in a clone.
        /// </summary>
        private UpdateStatus CheckFinished(ref FieldDetail d, int index)
        {
            // Details that never expire are left alone, whatever their type.
            if (d.ExpiredDate == ExpirationExtensions.Eternal) return UpdateStatus.None;

            // Zero or negative ticks mean the expiry has passed. Ex: expiry 10:00:05 and server
            // time 10:00:07 give -2 s, so the detail counts as expired.
            var spn = d.ExpiredDate - Time.CurrentServerTime;

            switch (d.Discriminator)
            {
                case FieldDetailType.Empire:
                {
                    var empire = (FieldDetailEmpire)d;

                    if (spn.Ticks <= 0)
                    {
                        // 残っているジョブから期限切れジョブを削除してあげる
                        empire.VisibleJobs = empire.VisibleJobs.EmptyIfNull()
                            .Where(job => (((IExpiration)job).ExpiredDate - Time.CurrentServerTime).Ticks > 0).ToArray();
                        return UpdateStatus.Updating;
                    }
                    else
                    {
                        // ファーストは消えない
                        if (ReferenceEquals(empire, _playerDetail)) return UpdateStatus.None;
                        // An unexpired empire other than the player's survives when the roll is
                        // 0-90, 91 of 100, and is removed otherwise, about a 9% chance on each
                        // query that covers it.
                        if (_random.Next(100) <= 90) return UpdateStatus.None;
                        return UpdateStatus.Removing;
                    }
                }
                case FieldDetailType.Resource:
                {
                    var resource = (FieldDetailResource)d;

                    if (spn.Ticks <= 0)
                    {
                        // When the job expires, the collected quantity is taken from the site's
                        // value. The cast assumes that an expired resource always has a
                        // JobCollection attached. The site is removed once its value reaches zero
                        // or less. A copy changes, as the detail handed out before is the caller's.
                        d = resource = resource.DeepClone();
                        resource.Resource.Value -= ((JobCollection)resource.Job).Quantity;
                        // Ex: a value of 1500 with the quantity 500 set by
                        // AddJobCollectionRandomly leaves 1000, so the site stays and loses its
                        // job.
                        if (resource.Resource.Value <= 0)
                            return UpdateStatus.Removing;

                        resource.Job = null;
                        return UpdateStatus.Updating;
                    }

                    break;
                }
                // Expired obstacles are removed; unexpired resources and obstacles, and every
                // other type, end up as None.
                case FieldDetailType.Obstacle:
                    // 道中消えてく用
                    if (spn.Ticks <= 0)
                        return UpdateStatus.Removing;
                    break;
            }

            return UpdateStatus.None;
        }


        /// <summary>
        /// A boss-kind detail at a random cell: Next(1,1024) gives 1-1023 on each axis, and
        /// Next(7,9) gives animation 7 or 8, both boss cases. The result is not stored in _details.
        /// </summary>
        internal FieldDetail CreateFieldBoss()
        {
            return CreateDummyDetail(new PositionIndex(_random.Next(1, 1024), _random.Next(1, 1024)),
                _random.Next(7, 9));
        }

        public FieldDetail CreateDummyDetail(PositionIndex ci) => CreateDummyDetail(ci, null);

        /// <summary>
        /// Builds, but does not store, a random detail for a cell, with animationId choosing the
        /// kind. When none is given, a roll above 50 (49 of 100) forces an empire; otherwise
        /// Next(16) picks 0-15, which can also yield 0.
        /// </summary>
        private FieldDetail CreateDummyDetail(PositionIndex ci, int? animationId)
        {
            if (!animationId.HasValue && _random.Next(100) > 50)
            {
                // 50%でEmmpire作る
                animationId = 0;
            }

            var outline = new FieldOutline()
            {
                Name = $"{ci.Index}の何か",
                Position = ci.AsPosition(),
                AnimationId = animationId ?? _random.Next(16),
                Grade = _random.Next(1, 21),
            };

            // A random member of a random alliance owns empires and collection jobs. These draws
            // happen for bosses too, and they need a non-empty alliance list whose chosen alliance
            // has members.
            var aid = _random.Next(0, _alliance.List.Count());
            var a = _alliance.List.ElementAt(aid);
            var mid = _random.Next(0, a.Members.Length);
            var user = a.Members[mid].User;

            FieldDetail detail = null;


            // 0 makes an empire, 1-6 resources of wood, stone, ore, food, coin and charge coin,
            // 7-8 bosses, and 9-15 boss resources; any other value returns null before With is
            // applied.
            switch (outline.AnimationId)
            {
                case 0:
                    detail = CreateEmpire(outline, user, _sync.Time, _random);
                    break;
                case 1:
                    detail = AddJobCollectionRandomly(_masters.CreateResouce(outline.Position, ParameterCode.Wood,
                        _masters,
                        _random), user, _random);
                    break;
                case 2:
                    detail = AddJobCollectionRandomly(_masters.CreateResouce(outline.Position, ParameterCode.Stone,
                        _masters,
                        _random), user, _random);
                    break;
                case 3:
                    detail = AddJobCollectionRandomly(_masters.CreateResouce(outline.Position, ParameterCode.Ore,
                        _masters,
                        _random), user, _random);
                    break;
                case 4:
                    detail = AddJobCollectionRandomly(_masters.CreateResouce(outline.Position, ParameterCode.Food,
                        _masters,
                        _random), user, _random);
                    break;
                case 5:
                    detail = AddJobCollectionRandomly(_masters.CreateResouce(outline.Position, ParameterCode.Coin,
                        _masters,
                        _random), user, _random);
                    break;
                case 6:
                    detail = AddJobCollectionRandomly(_masters.CreateResouce(outline.Position,
                            ParameterCode.ChargeCoin, _masters,
                            _random),
                        user, _random);
                    break;
                case 7:
                    detail = _masters.CreateBoss(outline.Position, false,
                        _random);
                    break;
                case 8:
                    detail = _masters.CreateBoss(outline.Position, false,
                        _random);
                    break;
                case 9:
                    detail = AddJobCollectionRandomly(_masters.CreateBossResouce(outline.Position,
                        ParameterCode.Wood, _masters,
                        _random), user, _random);
                    break;
                case 10:
                    detail = AddJobCollectionRandomly(_masters.CreateBossResouce(outline.Position,
                        ParameterCode.Wood, _masters,
                        _random), user, _random);
                    break;
                case 11:
                    detail = AddJobCollectionRandomly(_masters.CreateBossResouce(outline.Position,
                        ParameterCode.Stone, _masters,
                        _random), user, _random);
                    break;
                case 12:
                    detail = AddJobCollectionRandomly(_masters.CreateBossResouce(outline.Position,
                        ParameterCode.Ore, _masters,
                        _random), user, _random);
                    break;
                case 13:
                    detail = AddJobCollectionRandomly(_masters.CreateBossResouce(outline.Position,
                        ParameterCode.Food, _masters,
                        _random), user, _random);
                    break;
                case 14:
                    detail = AddJobCollectionRandomly(_masters.CreateBossResouce(outline.Position,
                        ParameterCode.Coin, _masters,
                        _random), user, _random);
                    break;
                case 15:
                    detail = AddJobCollectionRandomly(_masters.CreateBossResouce(outline.Position,
                        ParameterCode.Food, _masters,
                        _random), user, _random);
                    break;
                default:
                    return null;
            }

            return detail.With(_sync);
        }

        /// <summary>
        /// Builds an empire from the outline's position, animation id and grade, with a random set
        /// of visible jobs starting at the synced server time.
        /// </summary>
        private FieldDetailEmpire CreateEmpire(FieldOutline outline, UserOutline user, SyncTime time,
            System.Random rnd)
        {
            return new FieldDetailEmpire(
                outline.Position,
                outline.AnimationId,
                // 1 ~ 20
                outline.Grade,
                CreateVisibleJobs(time.CurrentServerTime).ToArray(),
                user,
                50, _random.Next(100) < 50, null, null, null);
        }


        /// <summary>
        /// こんな感じって伝えるための表示用ジョブを作るメソッド
        /// </summary>
        private IEnumerable<Job> CreateVisibleJobs(DateTimeOffset serverTime, bool force = false)
        {
            // 郵便配達
            if (force || RandomBool(0.3))
                yield return new JobPostwar(38888, serverTime, serverTime.AddSeconds(30), null, null, null, null,
                    RandomBool());

            // ブースト時間回復
            if (force || RandomBool(0.3))
                yield return new JobBoost(38889, serverTime, serverTime.AddSeconds(60), null, null, null, null,
                    _masters.GetConsumableMasterIdByCode(ConsumableCode.Boost(ParameterCode.Barrier, 0, default(AbilityOptionalCode))), null);
        }

        /// <summary>
        /// NextDouble lies in [0,1), so a probability of 0.3 is true for draws below 0.3, about 30%
        /// of calls.
        /// </summary>
        private static bool RandomBool(double probabilityToTrue = 0.5) =>
            _random.NextDouble() < probabilityToTrue;

        /// <summary>
        /// Attaches a collection job to every non-null resource. The job ends 10-59 seconds after
        /// local DateTime.Now and collects whatever exceeds 1000. Ex: a value of 1500 gives
        /// quantity 500, while a value of 800 gives 0.
        /// </summary>
        private static FieldDetailResource AddJobCollectionRandomly(FieldDetailResource detail, UserOutline user,
            System.Random random)
        {
            if (detail == null) return null;

            var now = DateTime.Now;
            var end = now + TimeSpan.FromSeconds(random.Next(10, 60));

            var maximumQuantity = 1000;
            var qty = detail.Resource.Value <= maximumQuantity ? 0 : detail.Resource.Value - maximumQuantity;

            var job = new JobCollection(1, now, end, null, null, null, null, user, detail.Position,
                detail.Resource, qty, null, new Soldier[0]);
            detail.Job = job;
            return detail;
        }

        /// <summary>
        /// Lazily yields stored empires of other users outside the player's alliance. A side with
        /// no alliance gets -1 for the player and -2 for the other, so two unallied users never
        /// count as allies.
        /// </summary>
        internal IEnumerable<FieldDetail> GetEnemyEmpire()
        {
            var myAllianceId = _sync.User.Item.HasAlliance ? _sync.User.Item.AllianceSummary.Id : -1;
            foreach (var detail in _details.Values.Where(_ => _ != null))
            {
                if (detail.Discriminator == FieldDetailType.Empire)
                {
                    var userAllianceId = detail.User.HasAlliance ? detail.User.AllianceSummary.Id : -2;
                    if (detail.User.Id == _sync.User.Item.Id || myAllianceId == userAllianceId)
                        continue;

                    yield return detail;
                }
            }
        }

        /// <summary>
        /// Returns the first stored empire whose user has this id, or null; with several matches,
        /// such as the two 9916 entries, the dictionary's enumeration order decides which one.
        /// </summary>
        internal FieldDetailEmpire GetEmpire(int userID)
        {
            return (FieldDetailEmpire)_details.Values
                .Where(_ => _ != null && _.Discriminator == FieldDetailType.Empire)
                .FirstOrDefault(x => x.User.Id == userID);
        }

        /// <summary>
        /// Carries the chosen kind, grade and position into CreateDummyDetail's switch.
        /// </summary>
        private class FieldOutline
        {
            public PositionIndex Position { get; set; }
            public int AnimationId { get; set; }
            public int Grade { get; set; }
            public string Name { get; set; }
        }

        /// <summary>
        /// Timing and reinforcement state for the one crystal castle; CrystalCastle must be set
        /// through CreateCrystalCastle before any member that reads the castle is used.
        /// </summary>
        public class CrystalCastleMock
        {
            /// <summary>
            /// 初期化段階での攻め込める期間開始時刻
            /// </summary>
            public DateTime DominationPeriodStartDate { get; }

            /// <summary>
            /// 初期化段階での攻め込める期間終了時刻
            /// </summary>
            public DateTime DominationPeriodFinishDate { get; }

            /// <summary>
            /// 攻め込める期間が終了したかどうか
            /// </summary>
            internal bool DominationPeriodFinished =>
                (DominatingFinishDate != null && DateTime.Now > DominatingFinishDate) ||
                DateTime.Now > DominationPeriodFinishDate;


            /// <summary>
            /// Set only by Dominate with protection, to 20 seconds after that call.
            /// </summary>
            internal DateTime ProtectionFinishDate { get; private set; }

            /// <summary>
            /// Backed by the castle object, so it needs CrystalCastle to be set; a non-null value
            /// that has passed ends the domination period early.
            /// </summary>
            internal DateTimeOffset? DominatingFinishDate
            {
                get => _realCrystalCastle.DominatingFinishDate;
                set => _realCrystalCastle.DominatingFinishDate = value;
            }

            public FieldDetailCrystalCastle CrystalCastle { get; set; }

            private List<FieldDetailCrystalCastle> _parts = new List<FieldDetailCrystalCastle>();

            /// <summary>
            /// Casts the main castle's payload, so it holds only for the main detail, not for
            /// parts.
            /// </summary>
            private CrystalCastleActual _realCrystalCastle => (CrystalCastleActual)CrystalCastle.CrystalCastle;
            public List<ReinforcementReceived> ReinforcementReceived { get; } = new List<ReinforcementReceived>();

            /// <summary>
            /// The period ends one minute after construction; a domination lasts 80 seconds and its
            /// protection 20 seconds.
            /// </summary>
            private TimeSpan _dominationPeriodFinishDate = TimeSpan.FromMinutes(1);
            private TimeSpan _protectionTimeSpan = TimeSpan.FromSeconds(20);
            private TimeSpan _dominatingTimeSpan = TimeSpan.FromSeconds(80);
            private int _reinforcementId = 1000000;

            internal CrystalCastleMock()
            {
                DominationPeriodStartDate = DateTime.Now;
                DominationPeriodFinishDate = DateTime.Now + _dominationPeriodFinishDate;
            }

            /// <summary>
            /// Iterator, so nothing runs until it is enumerated. The main castle is yielded first
            /// and sets CrystalCastle; the parts are built, recorded in _parts and yielded only if
            /// enumeration continues.
            /// </summary>
            internal IEnumerable<FieldDetail> CreateCrystalCastle(PositionIndex positionIndex,
                IEnumerable<Position> partsOffsetTable, Alliance.Alliance dominatingAlliance)
            {
                CrystalCastle = CreateCrystalCastleActual(positionIndex, dominatingAlliance);
                yield return CrystalCastle;

                var crystalCastleparts =
                    CreateCrystalCastleParts(partsOffsetTable, CrystalCastle).ToArray();
                _parts.AddRange(crystalCastleparts);
                foreach (var crystalCastlePart in crystalCastleparts)
                {
                    yield return crystalCastlePart;
                }
            }

            private FieldDetailCrystalCastle CreateCrystalCastleActual(PositionIndex index,
                Alliance.Alliance dominatingAlliance)
            {
                // Starts out Dominating under the given alliance and its leader; the last argument
                // is 30 days after local now.
                var cASTle = new CrystalCastleActual(
                    1,
                    1,
                    CrystalCastleStatus.Dominating,
                    dominatingAlliance.Outline,
                    dominatingAlliance.Detail.Leader.User,
                    null,
                    null,
                    DateTime.Now + TimeSpan.FromDays(30));
                return new FieldDetailCrystalCastle(
                    index,
                    cASTle);
            }

            /// <summary>
            /// Each offset is added to the main castle's position, and each part points back at
            /// that position. Ex: offset (-1,0) on (512,512) gives (511,512).
            /// </summary>
            private static IEnumerable<FieldDetailCrystalCastle> CreateCrystalCastleParts(IEnumerable<Position> offsetTable,
                FieldDetailCrystalCastle crystalCastle)
            {
                foreach (var position in offsetTable)
                {
                    var pi = new PositionIndex(position.X + crystalCastle.Position.X,
                        position.Y + crystalCastle.Position.Y);
                    yield return new FieldDetailCrystalCastle(
                        pi,
                        new CrystalCastlePart(crystalCastle.Position)
                    );
                }
            }

            /// <summary>
            /// Increments before returning, so the first id read is 1000001 and each read yields a
            /// new id.
            /// </summary>
            private int ReinforcementId
            {
                get
                {
                    _reinforcementId++;
                    return _reinforcementId;
                }
            }

            /// <summary>
            /// Creates a reinforcement of soldier kinds 1, 2 and 3, each with 0-999 drawn from the
            /// shared static random, addressed to the castle's position and named for the user,
            /// then records it as received.
            /// </summary>
            public ReinforcementReceived AddRandomReinforcementSoldier(UserOutline userOutline)
            {
                var reinforcementId = ReinforcementId;
                var soldiers = new[]
                {
                    new Soldier(1, _random.Next(1000)),
                    new Soldier(2, _random.Next(1000)),
                    new Soldier(3, _random.Next(1000)),
                };
                var dest = new FieldDestinationInfoUser(userOutline.Name, userOutline.AllianceSummary);
                var sent = new ReinforcementSent(reinforcementId, soldiers,
                    CrystalCastle.Position,
                    dest);
                return AddReinforcementSoldiers(sent, userOutline);
            }

            /// <summary>
            /// The record keeps only the sent id and soldiers, together with the user outline.
            /// </summary>
            private ReinforcementReceived AddReinforcementSoldiers(ReinforcementSent sent, UserOutline outline)
            {
                var jobReinforcementGoback =
                    new ReinforcementReceived(sent.Id, sent.Soldiers, outline);

                ReinforcementReceived.Add(jobReinforcementGoback);

                return jobReinforcementGoback;
            }

            public ReinforcementReceived GoBackReinforcement(int id)
            {
                // First throws when no reinforcement has this id, so the id must come from this
                // list.
                var reinforcement = ReinforcementReceived.First(x => x.Id == id);
                ReinforcementReceived.Remove(reinforcement);
                return reinforcement;
            }

            public bool HasReinforcement(int userId)
            {
                return ReinforcementReceived.Any(x => x.UserOutline.Id == userId);
            }

            public IEnumerable<ReinforcementReceived> GetReinforcements(int userId)
            {
                // Lazy: the filter runs when the result is enumerated, so it sees additions and
                // GoBackReinforcement calls made before then.
                return ReinforcementReceived.Where(x => x.UserOutline.Id == userId);
            }

            internal void Update()
            {
                // Once the period ends, every call resets the castle to Free and replaces the
                // protection job with a new one lasting a day.
                if (DominationPeriodFinished)
                {
                    _realCrystalCastle.DominatingFinishDate = null;
                    _realCrystalCastle.StatusType = CrystalCastleStatus.Free;
                    _realCrystalCastle.ProtectionJob =
                        new JobCrystalCastleProtection(0, DateTime.Now, DateTime.Now + TimeSpan.FromDays(1), null, null, null, null);
                }
            }

            /// <summary>
            /// Does nothing once the period has ended. Ex: constructed at T and dominated at T+10s,
            /// the dominating end is T+90s, yet the period still ends at T+60s, so later calls are
            /// ignored and Update, when called, frees the castle.
            /// </summary>
            internal void Dominate(UserOutline allianceLeader, JobManager jobManager, bool isProtection = true)
            {
                if (DominationPeriodFinished)
                {
                    return;
                }

                _realCrystalCastle.DominationAllianceLeader = allianceLeader;
                _realCrystalCastle.StatusType = CrystalCastleStatus.Dominating;

                // This also moves the end of the period: DominationPeriodFinished turns true 80
                // seconds from now unless the one-minute limit comes first.
                DominatingFinishDate = DateTime.Now + _dominatingTimeSpan;

                if (isProtection)
                {
                    ProtectionFinishDate = DateTime.Now + _protectionTimeSpan;

                    var addedJobProtection = jobManager.AddCrystalCastleProtection(_protectionTimeSpan,
                        CrystalCastle.Position,
                        CrystalCastle);

                    // When the protection job's task completes, the castle's protection job is
                    // cleared; the field is set to the new job just after this continuation is
                    // registered.
                    addedJobProtection.Task.Then(_ => { _realCrystalCastle.ProtectionJob = null; }).FireAndForget();
                    _realCrystalCastle.ProtectionJob = (JobCrystalCastleProtection)addedJobProtection.Job;
                }
            }
        }
        #pragma warning restore 169
    }
}
