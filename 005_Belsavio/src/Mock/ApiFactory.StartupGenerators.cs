/*
 * Builds mock startup data and responses for the partial ApiFactory. Building outlines over city
 * places, soldiers, materials, treasure boxes and one valiant are each produced lazily by an
 * iterator, and generated entities are bound to masters and the repository through With before
 * being yielded. The skill-upgrade response takes a sync snapshot first, mutates the table, then
 * confirms the difference, so only changes made in between are reported. Most random choices use a
 * local System.Random per call, while treasure boxes use the _random member.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using GeneratedCommon;
using Belsavio.DataModels;
using Belsavio.DataModels.Mock;

using UniRx;

using WelneLio.Inventories;

namespace Belsavio.Mock
{
    // モックAPIとして可能な範囲で実装する

    public partial class ApiFactory : IApiFactory
    {
        /// <summary>
        /// Places are visited only as the caller enumerates, and the fresh generator means each
        /// enumeration can yield a different layout.
        /// </summary>
        public IEnumerable<BuildingOutline> GetBuildingOutlines(SyncRepository repository)
        {
            var masters = _masters;

            // 施設プレースに合わせて初期の施設アウトラインを作成する

            var random = new System.Random();
            // Buildings already reserved for unique places are removed from the inside candidates,
            // so a random inside pick never repeats one of them; with inside ids {1,2,3} and a
            // unique value 1, picks come from {2,3}.
            var insideMasterIds = InsideMasterIds.Except(_uniquePlaceTable.Values).ToArray();

            foreach (var place in masters.CityPlaces)
            {
                var placeId = place.Id;

                // 各エリア固有の施設であるかどうか

                int buildingMasterId = 0;

                if (_uniquePlaceTable.ContainsKey(placeId))
                {
                    _uniquePlaceTable.TryGetValue(placeId, out buildingMasterId);

                    // A unique place whose building is missing from the masters is skipped
                    // outright and never falls through to random placement.
                    if (masters.GetBuilding(buildingMasterId) == null) continue;

                    // Only master 8 gets grade 12; every other unique building, master 1 included,
                    // gets grade 1.
                    var grade = buildingMasterId == 1 /* 王城 */ ? 1
                              : buildingMasterId == 8 /* 墓地 */ ? 12
                              : 1;

                    var uniqueOutline = new BuildingOutline(buildingMasterId, placeId, grade);
                    uniqueOutline.With(masters);
                    uniqueOutline.With(repository);

                    yield return uniqueOutline;

                    continue;
                }

                // ランダムで決定

                if (random.Next() % 4 == 0) continue;

                // The check above leaves about one in four non-unique places empty; a null
                // IsInside counts as outside.
                var isInside = place.IsInside ?? false;

                // Next(n) returns 0 to n-1, so the index always falls inside the chosen list.
                buildingMasterId = isInside
                                 ? insideMasterIds.ElementAt(random.Next(insideMasterIds.Length))
                                 : OutsideMasterIds.ElementAt(random.Next(OutsideMasterIds.Count));

                if (masters.GetBuilding(buildingMasterId) == null) continue;

                var outline = new BuildingOutline
                {
                    MasterId = buildingMasterId,
                    PlaceId = placeId,
                    Grade = 1
                };
                outline.With(masters);
                outline.With(repository);

                yield return outline;

            }
        }

        public IEnumerable<Soldier> GetSoldiers(MasterRepository masters)
        {
            var random = new System.Random();

            // Only the first five soldier masters are used, and Next(100) + 1 gives each a value
            // from 1 to 100.
            foreach(var soldierMaster in masters.Soldiers.Take(5))
            {
                yield return new Soldier(
                    soldierMaster.Id,
                    random.Next(100) + 1
                );
            }
        }

        public IEnumerable<Material> GetMaterials()
        {
            foreach (var materialMaster in Masters.Materials.Where(x => x.MasterType == MaterialType.Item))
            {
                var hageme = 30;

                // Every Item-type material gets quantity 30 except id 10, which gets 1.
                if (materialMaster.Id == 10)
                {
                    hageme = 1;
                }

                yield return new Material
                {
                    MasterId = materialMaster.Id,
                    Quantity = hageme,   // 仮
                };
            }
        }

        public IEnumerable<TreasureBox> GetTreasureBoxs()
        {
            foreach(var master in Masters.TreasureBoxs)
            {
                // The upper bound of Next is exclusive, so quantities run from 1 to 89.
                yield return new TreasureBox
                {
                    MasterId = master.Id,
                    Quantity = _random.Next(1, 90),
                };
            }
        }

        public IEnumerable<Valiant> GetValiants(int ownerId, SyncRepository repository, Equipment[] equipments)
        {
            var changeable = repository.ValiantRepository.AsChangeable();

            var master = _masters.GetValiant(1);

            // Friendship points get sequence ids 1..n in template order; templates {4,9} give
            // pairs (1,4) and (2,9).
            var templateIds = master.TemplateMasters.Select(x => x.Id).ToArray();

            var valiant = new ValiantHero
            {
                StatusType = HeroStatusType.Deployment,
                Info = UserMock.CreateValiantInfo(1, ownerId, 1, 3120),
                Skills = new[]
                {
                    new AbilityLearning(1, 1, 1)
                },
                FriendshipPoints = templateIds
                    .Select((x, i) => new ValiantFriendshipPoint()
                    {
                        ValiantSequenceId= i + 1,
                        ValiantTemplateId= x,
                    })
                    .ToArray(),
            };

            valiant.With(_masters);
            valiant.With(repository);

            // The valiant is bound and stored before its ability items are read below.
            changeable.Update(valiant, false);

            // First throws if no ability item has index 7, and likewise index 13 below.
            var life = valiant.Abilities.Items.First(x => x.Index == 7).Value;
            // Maxima are capped by fixed ceilings: life 80 gives lifeMax 50 with the battle value
            // starting at life / 2, here 40; energy 700 gives energyMax 600 with the current value
            // at the full 700.
            var lifeMax = Math.Min(50, life);
            var energy = valiant.Abilities.Items.First(x => x.Index == 13).Value;
            var energyMax = Math.Min(600, energy);
            // One timestamp is shared by both recoverable sets so they start from the same moment.
            var serverTime = DateTime.Now;

            valiant.BattleIncrements = new RecoverableValueSet
            {
                ServerTime = serverTime,
                Items = new[]
                {
                    ParameterCode.Life.Current(life / 2, lifeMax, life),
                }
            };

            valiant.BossIncrements = new RecoverableValueSet
            {
                ServerTime = serverTime,
                Items = new[]
                {
                    ParameterCode.Energy.Current(energy, energyMax, energy),
                }
            };

            yield return valiant;

        }

        public async Task<PollResponse> MakePollResponse(PollRequest arg)
        {
            var response = await this.WithDelay(GetPollingResult);
            // The count rises only after the delayed result is produced, so GetPollingResult sees
            // the count from before this poll.
            _pollingCount++;
            return response;
        }


        public Task<UpgradeSkillResponse> MakeUpgradeSkillResponse(UpgradeSkillRequest arg)
        {
            var masters = _masters;
            var sequrity = Table;
            // The snapshot must come before any change below, or Confirm would miss them.
            var syncDiff = SyncDifferenceBuffer.CreateCurrentState(sequrity);

            var tree = sequrity.AbilityLearningTrees.FirstOrDefault(x => x.TreeId == arg.TreeId);
            var node = sequrity.AbilityLearnings.FirstOrDefault(x => x.TreeId == arg.TreeId && x.NodeId == arg.NodeId);

            // An unknown node extends the last valiant's skills by one slot holding the element
            // type's default value; an unknown tree is created; otherwise the tree's LastLevel
            // rises by one.
            if(node == null)
            {
                var valiant = sequrity.Valiants.Last() as ValiantHero;
                var skills = valiant.Skills.ToArray();

                Array.Resize(ref skills, skills.Length + 1);

                valiant.Skills = skills;

                sequrity.Valiants.Update(valiant);
            }
            else if (tree == null)
            {
                tree = new AbilityLearningTree(arg.TreeId);

                tree.With(masters);

                sequrity.AbilityLearningTrees.Update(tree);
            }
            else
            {
                tree.LastLevel++;

                sequrity.AbilityLearningTrees.Update(tree);
            }

            // Observable.Return emits once and completes, so ToTask finishes and this
            // continuation reports the table changes applied above.
            return Observable.Return<object>(null)
                .ToTask()
                .ContinueWith(b => new UpgradeSkillResponse(syncDiff.Confirm()));
        }
    }
}
