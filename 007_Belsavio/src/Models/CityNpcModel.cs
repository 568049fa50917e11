/*
 * Picks which walking NPCs appear in the city and places bonus sneaker items on free map
 * positions. OnLoggedIn splits enabled walker masters into messengers (with a DramaId) and
 * citizens (without) and mirrors the repository's bonus sneakers through add and remove
 * subscriptions. InitializeNodes loads terminal nodes and bonus positions from JSON; until it
 * runs, no bonus sneaker models are created. ChooseCityWalkerModels yields messengers, then unique
 * walkers, then citizens, each filtered by master conditions and by the buildings the player owns.
 * A dictionary of occupied positions lets new sneakers prefer unused positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Serialization.Json;
using GraphTool.Layout;
using GraphTool.Searcher;
using WelneLio;
using WelneLio.Inventories;
using Belsavio.DataModels;
using Belsavio.Pages.City;

namespace Belsavio.Models
{
    public class CityNpcModel : ChildModelBase
    {
        private ICityApi Api { get { return Parent.Api; } }

        public INotifyItemChangedInventory<CityBonusSneakerContentModel> BonusSneakers { get { return _bonusSneakers; } }

        private readonly CityModel _city;
        /// <summary>
        /// Maps each bonus sneaker's identity to its position so ChooseBonusNodePosition can skip
        /// occupied ones; it is cleared on logout.
        /// </summary>
        private readonly Dictionary<Identity, NodePosition> _usingBonusNodePositions = new Dictionary<Identity, NodePosition>();
        private readonly Random _random;
        private IEnumerable<CityWalkerMaster> _messengerMasters;
        private IEnumerable<CityWalkerMaster> _citizenMasters;

        private DictionaryInventory<CityBonusSneakerContentModel> _bonusSneakers = new DictionaryInventory<CityBonusSneakerContentModel>(true);
        private IEnumerable<Node<CityNode>> _terminalNodes;
        private IEnumerable<NodePosition> _bonusNodePositions;

        public CityNpcModel(CityModel model)
        {
            _city = model;
            _random = new Random();
        }

        public void InitializeNodes(string walkerNodesJson, string bonusSneakerNodesJson)
        {
            var rawNodes = JsonSerializerFactory.Deserialize<CityNode[]>(walkerNodesJson);
            // Only nodes flagged terminal that also have at least one next node are kept as walker
            // start points.
            _terminalNodes = Node.Create(rawNodes).Where(x => x.Original.IsTerminal && x.NextNodes.Any()).ToArray();
            var rawBonusSneakerNodes = JsonSerializerFactory.Deserialize<CityNode[]>(bonusSneakerNodesJson);
            _bonusNodePositions = rawBonusSneakerNodes.Select(x => x.ToNodePosition()).ToArray();
        }

        /// <summary>
        /// As an iterator, nothing runs until the result is enumerated, including the tutorial
        /// check. In the single-player tutorial only citizens are produced, and a citizenCount of
        /// zero or less skips citizens.
        /// </summary>
        public IEnumerable<CityWalkerContentModel> ChooseCityWalkerModels(int citizenCount = 5, bool hasMessenger = true)
        {
            var isSinglePlayerTutorial = Parent.Quest.RecommendationQuest.IsSinglePlayerTutorial();
            // This holds the master ids of the buildings the player owns. Walkers that appear at
            // none of them are filtered out.
            var validBuildingMasterIds = new HashSet<int>(_city.GetBuildings().Select(x => x.MasterId).Distinct());
            if (hasMessenger && !isSinglePlayerTutorial)
            {
                foreach (var messenger in ChooseMessenger(validBuildingMasterIds))
                {
                    yield return messenger;
                }
            }

            if (!isSinglePlayerTutorial)
            {
                foreach (var uniqueWalker in ChooseUniqueCityWalker(validBuildingMasterIds))
                {
                    yield return uniqueWalker;
                }
            }

            if (citizenCount <= 0)
            {
                yield break;
            }

            foreach (var citizen in ChooseCitizen(citizenCount, validBuildingMasterIds))
            {
                yield return citizen;
            }
        }

        public IEnumerable<CityWalkerContentModel> ChooseMessenger(HashSet<int> validBuildingMasterIds)
        {
            // The sort key is a random integer scaled by each candidate's normalized probability,
            // so heavier weights tend to sort first. Next(3, 6) takes 3 to 5 masters, or fewer
            // when fewer candidates pass the filter.
            var messengers =
                Filter(_messengerMasters, validBuildingMasterIds)
                    .OrderByDescending(RollDice)
                    .Take(_random.Next(3, 6))
                    .Select(x => x.Item)
                    .ToArray();

            foreach (var messenger in messengers)
            {
                yield return new CityWalkerContentModel(messenger, ChooseAvailableTerminalNode, Validate, Api, ReadInfos,
                    _city.Notification, _random);
            }
        }

        public IEnumerable<CityWalkerContentModel> ChooseUniqueCityWalker(HashSet<int> validBuildingMasterIds)
        {
            // Probability is out of 10000, so a value of 2500 gives each group an independent 0.25
            // chance. Candidates come from messenger masters whose UniqueGroupId equals the group
            // id.
            var models = Parent.Masters.CityWalkerOptions.UniqueCityWalkerGroupProbabilityMasters
                .Where(master => _random.NextDouble() <= master.Probability / 10000d)
                .Select(master => new
                {
                    Master = master,
                    Candidates = Filter(_messengerMasters, validBuildingMasterIds, master.Id).ToArray()
                });

            foreach (var model in models)
            {
                if (model.Candidates.Any())
                {
                    // Only the first candidate is used, whatever its weight, so each rolled group
                    // yields at most one walker.
                    yield return new CityWalkerContentModel(model.Candidates.First().Item, ChooseAvailableTerminalNode, Validate, Api, ReadInfos,
                        _city.Notification, _random);
                }
            }
        }

        public IEnumerable<CityWalkerContentModel> ChooseCitizen(int citizenCount, HashSet<int> validBuildingMasterIds)
        {
            var citizenCandidates = Filter(_citizenMasters, validBuildingMasterIds).ToArray();

            if (citizenCandidates.Any())
            {
                // The selection is deferred, so each enumeration of the returned sequence draws
                // citizenCount new masters and builds new models.
                return Enumerable.Range(0, citizenCount).Select(_ =>
                {
                    var master = citizenCandidates.Choose(_random);
                    return new CityWalkerContentModel(master, ChooseAvailableTerminalNode, Validate, Api, ReadInfos,
                        _city.Notification, _random);
                });
            }
            else
            {
                return Enumerable.Empty<CityWalkerContentModel>();
            }
        }

        private IEnumerable<ProbabilityItem<CityWalkerMaster>> Filter(IEnumerable<CityWalkerMaster> masters, HashSet<int> validBuildingMasterIds, int? uniqueGroupId = null)
        {
            // A null AppearanceBuildingMasterIds counts as empty, so such masters never pass. A
            // master passes when any one of its buildings is owned.
            var result = FilterByCondition(masters, uniqueGroupId)
                .Where(x => x.Item.AppearanceBuildingMasterIds.EmptyIfNull().Any(validBuildingMasterIds.Contains))
                .ToArray();

            if (result.Any())
            {
                // Normalize runs only when at least one master passed.
                result.Normalize();
            }

            return result;
        }

        private IEnumerable<ProbabilityItem<CityWalkerMaster>> FilterByCondition(IEnumerable<CityWalkerMaster> masters, int? uniqueGroupId = null)
        {
            foreach (var x in masters)
            {
                // A null uniqueGroupId matches only masters without a group, which keeps unique
                // walkers out of the ordinary messenger and citizen lists.
                if (x.UniqueGroupId != uniqueGroupId)
                {
                    continue;
                }

                var isRead = IsRead(x);
                // Masters with no conditions always pass. Otherwise every condition must hold
                // given the repository and read state. The weight uses the read state, with null
                // treated as unread.
                if (x.Conditions == null || !x.Conditions.Any())
                {
                    yield return new ProbabilityItem<CityWalkerMaster>(x.GetActualWeight(isRead ?? false), x);
                }
                else if (x.Conditions.All(cond => cond.IsEnough(Parent.Repository, isRead)))
                {
                    yield return new ProbabilityItem<CityWalkerMaster>(x.GetActualWeight(isRead ?? false), x);
                }
            }
        }

        private bool? IsRead(CityWalkerMaster m)
        {
            // Null means the master has no drama, so read state does not apply. Otherwise it is
            // true when a read info exists for the master's id.
            return m.DramaId.HasValue ? (ReadInfos.GetItem(m.Id.ToIdentity()) != null) : (bool?)null;
        }

        private INotifyItemChangedInventory<CityWalkerReadInfo> ReadInfos { get { return Parent.Repository.CityWalkerReadInfos; } }

        private Node<CityNode> ChooseAvailableTerminalNode(Random random, int[] buildingMasterIds)
        {
            // This is passed as a delegate to each walker model. It returns null when no terminal
            // node has a matching building.
            var terminalNodes = _terminalNodes.Where(x => Validate(x, buildingMasterIds)).ToArray();
            if (!terminalNodes.Any())
            {
                return null;
            }

            var node = terminalNodes[random.Next(terminalNodes.Length)];
            return node;
        }

        private bool Validate(Node<CityNode> x, int[] buildingMasterIds)
        {
            // A node is usable only when GetBuildingAt, called with the node id negated, returns a
            // building.
            var building = _city.GetBuildingAt(-x.Original.Id).Item;
            if (building == null)
            {
                return false;
            }

            // A null or empty id list accepts any building.
            if (buildingMasterIds.EmptyIfNull().Any())
            {
                return buildingMasterIds.Contains(building.MasterId);
            }

            return true;
        }

        private NodePosition ChooseBonusNodePosition(int id)
        {
            // Positions already held by sneakers are excluded. When all are taken, the first
            // position is reused, so two sneakers can share one.
            var validCandidates = _bonusNodePositions.Except(_usingBonusNodePositions.Values).ToArray();

            var result = validCandidates.Any()
                ? validCandidates.Choose(_random)
                : _bonusNodePositions.First();

            return result;
        }

        protected override void OnLoggedIn(GetLoginDataResponse loginData)
        {
            // Masters are grouped by whether DramaId is set, and a null IsEnable counts as
            // enabled.
            var masterGroup = Parent.Masters.CityWalkers.GroupBy(x => x.DramaId.HasValue).ToArray();
            _messengerMasters = masterGroup
                .Where(x => x.Key)
                .SelectMany(x => x)
                .Where(x => x.IsEnable ?? true)
                .ToArray();

            _citizenMasters = masterGroup
                .Where(x => !x.Key)
                .SelectMany(x => x)
                .Where(x => x.IsEnable ?? true)
                .ToArray();

            // The subscriptions go into Disposables, so they live only as long as that collection
            // keeps them.
            Disposables.Add(Parent.Repository.CityBonusSneakers
                .ItemAdded()
                .Subscribe(added => AddBonusSneakerContentModel(added)));
            Disposables.Add(Parent.Repository.CityBonusSneakers
                .ItemRemoved()
                .Subscribe(removed => RemoveBonusSneakerContentModel(removed)));

            // The inventory is emptied before the repository's current sneakers are replayed, so
            // models from an earlier session are dropped.
            _bonusSneakers.Reset(new CityBonusSneakerContentModel[0]);
            foreach (var item in Parent.Repository.CityBonusSneakers.Items)
            {
                AddBonusSneakerContentModel(item);
            }
        }

        protected override void OnLoggingOut()
        {
            base.OnLoggingOut();

            _usingBonusNodePositions.Clear();
        }

        private void AddBonusSneakerContentModel(CityBonusSneaker added)
        {
            if (_bonusNodePositions == null)
            {
                return;
            }

            var model = new CityBonusSneakerContentModel(added, ChooseBonusNodePosition(added.Id), Api, _city.Notification);

            // The entry is keyed by the same identity that RemoveBonusSneakerContentModel later
            // removes by.
            _usingBonusNodePositions[added.Id.ToIdentity()] = model.Position;
            _bonusSneakers.Add(model);
        }

        private void RemoveBonusSneakerContentModel(IIdentifiable removed)
        {
            _usingBonusNodePositions.Remove(removed.Id);
            _bonusSneakers.Remove(removed.Id);
        }

        /// <summary>
        /// Returns a non-negative random integer times the normalized probability.
        /// OrderByDescending computes this key once per candidate.
        /// </summary>
        double RollDice(ProbabilityItem<CityWalkerMaster> x)
        {
            // ダイスに見立てる
            return _random.Next() * x.Probability;
        }

    }
}
