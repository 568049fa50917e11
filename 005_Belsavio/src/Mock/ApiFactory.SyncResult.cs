using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Reflection;
using GeneratedCommon.Tasks;
using WelneLio;
using GeneratedCommon.Dependency;
using Belsavio.DataModels;
using Belsavio.DataModels.Mock;
using Belsavio.Mock.Alliance;
using Belsavio.Mock.Event;


namespace Belsavio.Mock
{
    public partial class ApiFactory : IApiFactory
    {
        void InitializeSyncResult()
        {
            Api.RegisterSynchronizeMock(Synchronize);
            Api.RegisterSynchronizeTimeMock(_ => WithDelay(new SynchronizeTimeResponse(new SyncDifference<DateTimeOffset>(SyncAction.Update, DateTimeOffset.Now, null))));
            Api.RegisterPollMock(Polling);

            const int characterMaxCount = 8;

            var userName = "おらおら";
            _myUser = UserMock.CreateUser(1, 12345, _random.Next(1, characterMaxCount), userName, null, "ひょうたん島", null);
            _otherUsers = new[]
            {
                UserMock.CreateUser(12, 2002, _random.Next(1, characterMaxCount), "他人３", null, null, null),
                UserMock.CreateUser(13, 2003, _random.Next(1, characterMaxCount), "他人４", null, null, null),
                UserMock.CreateUser(14, 2004, _random.Next(1, characterMaxCount), "他人５", null, null, null),
                UserMock.CreateUser(15, 2005, _random.Next(1, characterMaxCount), "他人６", null, null, null),
                UserMock.CreateUser(11, 2001, _random.Next(1, characterMaxCount), "他人２", null, null, null),
                UserMock.CreateUser(16, 2006, _random.Next(1, characterMaxCount), "他人７", null, null, null),
                UserMock.CreateUser(17, 2007, _random.Next(1, characterMaxCount), "他人８", null, null, null),
                UserMock.CreateUser(18, 2008, _random.Next(1, characterMaxCount), "他人９", null, null, null),
                UserMock.CreateUser(10, 2000, _random.Next(1, characterMaxCount), "他人１", null, null, null),
                UserMock.CreateUser(19, 2009, _random.Next(1, characterMaxCount), "他人１０", null, null, null),
            };
            var syncResult = new SyncResult();
            var repository = new SyncRepository(Masters);
            _syncDifferenceBuffer = new SyncDifferenceBuffer(repository);

            syncResult.ServerTime = DateTime.Now;
            syncResult.IsCpAvailable = true;
            syncResult.User = _myUser;
            syncResult.CityPosition = new Position(520, 520);
            syncResult.BuildingOutlines = CreateDummyBuildingOutlines(repository).ToArray();
            // The last outline is the final position produced by CreateDummyBuildingOutlines;
            // every other building stays at grade 1.
            syncResult.BuildingOutlines.Last().Grade = 20;
            syncResult.Soldiers = CreateDummySoldiers(Masters).ToArray();
            syncResult.WoundedSoldiers = CreateDummyWoundedSoldiers(Masters).ToArray();
            syncResult.Points = new[]
            {
                ParameterCode.ChargeCoin.Current(50000),
                ParameterCode.Loyalty.Current(500000)
            };

            syncResult.Consumables = CreateConsumables().ToArray();
            syncResult.Enhancers = CreateEnhancers().ToArray();
            syncResult.Equipments = CreateEquipments(100, syncResult.Enhancers).ToArray();
            syncResult.EquipmentCapacity = new InventoryCapacity(120, 150);
            syncResult.Valiants = CreateValiants(_myUser.Id, repository, syncResult.Equipments).With(Masters).ToArray();
            syncResult.EquipmentSuites = Enumerable.Range(1, 2).Select(id => new EquipmentSuite(id, UserMock.CreateEquipmentSlots(Masters.GetValiant(1).Equipments, null).ToArray(), null)).ToArray();
            syncResult.Materials = CreateMaterials().ToArray();
            syncResult.TreasureBoxes = CreateTreasures().ToArray();
            syncResult.World = new World(1, "ワールド１", "ホームワールド", null, false, false, new WorldAgeInfo(new DateTime(2015, 1, 1), null), 1, null, null, null, null);
            syncResult.HomeWorldAgeInfo = syncResult.World.WorldAgeInfo;
            syncResult.AnnouncementInfo = CreateAnnouncementInfo(RotationBanners);
            syncResult.BlacklistUsers = null;
            syncResult.IsPortableAccountRegistered = false;
            syncResult.Bookmarks = CreateBookmarks(10).ToArray();
            // Room for 20 bookmarks (the value is the capacity, as BookmarkModel reads it), 10 of them used.
            syncResult.BookmarkCapacity = new InventoryCapacity(20, 20);
            // Relies on the user's hero being set by UserMock.CreateUser; a user without a hero
            // would fail here.
            syncResult.FirstValiantTemplateId = syncResult.User.Hero.Info.TemplateId;
            syncResult.DailyBarrierInfo = CreateDailyBarrierInfo();
            _storyOutlines = Enumerable.Range(1, 3).Select(i => new ValiantFriendshipPointStoryOutline(i, "エピソード" + i, ValiantFriendshipPointStoryType.Normal, i, ValiantFriendshipPointStoryStatus.Unread, i, new ValiantFriendshipPointStoryCondition[0])).ToArray();
            _storyDrama = new Drama("エピソード", "story", null, GetLibrettos().ToArray(), null, true);


            var equipmentIds = syncResult.Equipments.Select(e => e.Id).ToArray();
            var enhancerIds = syncResult.Enhancers.Select(e => e.Id).ToArray();
            foreach (var equipment in syncResult.Equipments.Where(e => e.EnhancerSlots?.Length > 0))
            {
                var slotIndex = _random.Next(equipment.EnhancerSlots.Length);
                // Picks from every enhancer without excluding ones already placed, so the same
                // enhancer id can be offered to more than one equipment; this throws if the
                // enhancer list is empty.
                var enhancerId = enhancerIds[_random.Next(0, enhancerIds.Length)];
                AddEnhancer(new AddEnhancerRequest(equipment.Id, slotIndex, enhancerId), syncResult.Equipments, syncResult.Valiants);
            }

            var rankingEventOutlines = EventManager.CreateAvailableEventOutlines(Masters, DateTime.Now).ToArray();
            syncResult.RankingEventOutlines = rankingEventOutlines;
            syncResult.UpdateScheduleInfo = EventManager.CreateUpdateScheduleInfo(rankingEventOutlines, syncResult.ServerTime.LocalDateTime);

            syncResult.Badges = PollingManager.InitializeBadges().ToArray();
            syncResult.Resources = ResourceManager.InitializeResources(syncResult.ServerTime.LocalDateTime, repository.CityAbility);
            syncResult.PaymentInfo = new PaymentInfo(true, null);
            syncResult.CityBonusSneakers = CreateBonusSneakers().ToArray();
            // Needs at least one hero; CreateValiants always yields exactly one.
            syncResult.ReadValiantLevel = syncResult.Valiants.First().Level;

            // Reset runs after every field is filled; the heroes are equipped after it, since
            // their slots are read from the suites through the repository.
            repository.Reset(syncResult);
            syncResult.With(repository).With(Masters);

            foreach (var valiant in syncResult.Valiants)
            {
                // Tries four distinct slot positions out of 0..7 in shuffled order; positions past
                // the hero's real slot count are rejected inside CreateAddEquipmentRequest.
                var slotIndexes = RandomSequence(8).Take(4);
                var usedSlotIndexes = new List<int>();
                foreach (var slotIndex in slotIndexes)
                {
                    var request = CreateAddEquipmentRequest(repository, valiant, slotIndex, usedSlotIndexes);
                    if (request == null)
                        continue;

                    // Each equipment must be committed to the repository before the next request
                    // is built, because CreateAddEquipmentRequest skips equipment ids already held
                    // by any hero's slots.
                    AddEquipment(request.Value, repository);

                    // The list takes equipment ids although its name and parameter speak of slot
                    // indexes; CreateAddEquipmentRequest never reads it, and it checks used
                    // equipment through the repository instead.
                    usedSlotIndexes.Add(request.Value.EquipmentId);
                }
            }
        }

        IEnumerable<CityBonusSneaker> CreateBonusSneakers(int count = 1)
        {
            for (var i = 0; i < count; i++)
                yield return new CityBonusSneaker(i + 1, 100, 0, null, new string[0], 0, new RewardPlan[0], 0);
        }

        private WorldAbility CreateWorldAbility(IEnumerable<WorldAbilityMaster> masters, int id = 1)
        {
            // Looks the master up only to confirm the id exists: First throws when no master has
            // that id, and otherwise the same id is returned.
            return new WorldAbility(masters.First(master => master.Id == id).Id, DateTime.Now, DateTime.Now.AddSeconds(30), new RankingEventAllianceRank[0]);
        }

        void OnSyncResultInitialized(SyncDifferenceBuffer syncDiff)
        {
            // 敵兵を作成する
            var soldiers = new[]
            {
                new Soldier(1, 100),
                new Soldier(2, 200),
                new Soldier(3, 300),
            };

            var details = _field.GetEnemyEmpire().ToArray();
            var myUserId = syncDiff.Repository.User.Item.Id;

            var pos = syncDiff.Repository.CityPosition.Item;
            // Picks the enemy empire nearest the player's city; FirstOrDefault returns null when
            // there are none, and CreateEnemyMarch then fails on detail.User.
            var detail = _field.GetEnemyEmpire()
                .OrderBy(d => PositionIndex.GetDistance((PositionIndex)pos, d.Position))
                .FirstOrDefault();

            CreateEnemyMarch(syncDiff, soldiers, detail);
            // Needs at least one alliance; Last throws on an empty list.
            _field.CrystalCastle.Dominate(_allianceManager.List.Last().Detail.Leader.User, JobManager, false);

            foreach (var reinforcement in _field.CrystalCastle.GetReinforcements(_myUser.Id).EmptyIfNull().ToArray())
            {
                syncDiff.Add<Reinforcement>(SyncRepositoryProperties.Reinforcements, reinforcement);
            }

            CreateCapturingJobs(20);

            var task = JobManager.AddPostWar(true, 40);


            syncDiff.UpdateFoodHourlyDecrement();
            // Confirms the recommended item once right after updating it; a store with no
            // recommended group has none to update.
            if (_paymentManager.RecommendedSkuItem != null)
            {
                syncDiff.Update(SyncRepositoryProperties.RecommendedSkuItems, _paymentManager.RecommendedSkuItem);
                syncDiff.ConfirmOnce(SyncRepositoryProperties.RecommendedSkuItems);
            }

            // Runs about one time in five, when the roll is 0 to 19.
            if (_random.Next(100) < 20)
                CreateCapturedOrSealedJob();
        }

        void CreateEnemyMarch(SyncDifferenceBuffer syncDiff, Soldier[] soldiers, FieldDetail detail)
        {
            // Next(100) gives 0 to 99, so values above 50 make 49 of 100 outcomes an occupation
            // and 51 a reinforcement.
            var type = (_random.Next(100) > 50) ? MarchType.Go : MarchType.Reinforcement;
            // Soldiers are deep-cloned so the march owns its own copy of the shared array.
            CreateMarch((UserOutline)detail.User, detail, type, detail.Position, (PositionIndex)syncDiff.Repository.CityPosition.Item, soldiers.DeepClone());
        }

        void CreateMarch(UserOutline user, FieldDetail detail, MarchType type, PositionIndex origin, PositionIndex destination, IEnumerable<Soldier> soldiers)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            var required = GetRequiredTime(origin, destination, soldiers.AsEnumerable(), null, syncDiff.Repository.OffenseSoldierRepository, type);

            FieldDestinationInfo destinationInfo = null;

            // All other march types get no destination info.
            switch(type){
                case MarchType.Go:
                case MarchType.GoBack:
                case MarchType.Reinforcement:
                    destinationInfo = new FieldDestinationInfoUser(user.Name, user.AllianceSummary);
                    break;
            }

            // Only the player's own marches can be sped up, and return marches from reinforcement
            // never can.
            var cancel = (user.Id == _myUser.Id && type != MarchType.GoBack) ? JobCancelType.RequiredItem : (JobCancelType?)null;
            var task = JobManager.AddMarch(required, origin, destination, user, null, soldiers, cancel, type,
                null, detail, destinationInfo, null);
        }

        void CreateCapturingJobs(int count)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            for (var i = 0; i < count; i++)
            {
                var point = _random.Next(0, 120);
                var legalValuationRequired = _random.Next(100) > 50;

                JobManager.AddCapturing(point, syncDiff.Repository.User.Item.ToOutline(),
                    UserMock.CreateValiantOutline(i, 1, 1), legalValuationRequired);
            }
        }

        void CreateCapturedOrSealedJob()
        {
            var syncDiff = GetSyncDifferenceBuffer();
            var point = 500;
            var isSeal = _random.Next(100) > 50;

            var valiant = syncDiff.Repository.Hero.Item;
            // Changes the hero object taken from the repository, then pushes it as an update so
            // the next poll carries the new status.
            valiant.StatusType = isSeal ? HeroStatusType.Sealed : HeroStatusType.Captured;
            syncDiff.Update<Valiant>(SyncRepositoryProperties.Valiants, valiant);
            syncDiff.ConfirmOnce(SyncRepositoryProperties.Valiants);

            var globalPosition = new GlobalPosition(1, new PositionIndex(1, 1));
            JobManager.AddCaptured(point, globalPosition, _otherUsers.First().ToOutline(), false);
        }

        int[] RandomSequence(int count)
        {
            var result = Enumerable.Range(0, count).ToArray();
            // Makes ten random swaps, not a full shuffle, so some orders are more likely than
            // others and elements can stay in place.
            for (var i = 0; i < 10; i++)
            {
                var i1 = _random.Next(0, count);
                var i2 = _random.Next(0, count);
                var tmp = result[i1];
                result[i1] = result[i2];
                result[i2] = tmp;
            }

            return result;
        }

        AddEquipmentRequest? CreateAddEquipmentRequest(SyncRepository repository, Valiant valiant, int slotIndex,
            IEnumerable<int> usedSlotIndexes)
        {
            var slots = valiant.GetSlots().ToArray();
            // A slot index past the hero's slot count means there is nothing to equip there.
            if (slotIndex >= slots.Length)
                return null;

            var slot = slots[slotIndex];
            if (!slot.IsEmpty)
                return null;

            var valiants = repository.Valiants.Items;
            // Gathers equipment already worn by any hero so the same item is never put in two
            // slots.
            var usedEquipmentIds = valiants.SelectMany(v => v.GetSlots().Select(s => s.EquipmentId)).ToArray();


            var slotEquipment = repository.EquipmentRepository.GetEquipments(slot.Part)
                .Where(e => !usedEquipmentIds.Contains(e.Id)).ToArray();
            if (slotEquipment.Length == 0)
                return null;

            var e1 = slotEquipment[_random.Next(0, slotEquipment.Length)];

            return new AddEquipmentRequest(valiant.Id, valiant.EquipmentSuiteId, slotIndex, e1.Id);
        }

        IEnumerable<Valiant> CreateValiants(int ownerId, SyncRepository repository, Equipment[] equipments)
        {
            var skills = Masters.GetValiant(1).Ability.Trees;
            {
                const int index = 1;
                // Uses the second skill tree; the master needs at least two trees.
                var skill = skills[index];

                // Learns three nodes, ids 1 to 3, of this tree at grade 1.
                var learning = Enumerable.Range(1, 3).Select(i => new AbilityLearning(skill.Id, i, 1)).ToArray();

                var valiant = UserMock.CreateHero(1, ownerId, 1);
                valiant.Info = UserMock.CreateValiantInfo(1, ownerId, 1, 1, null, equipments);
                valiant.Skills = learning;
                valiant.EquipmentSuiteId = 1;
                yield return valiant;
            }
        }

        private async Task<PollResponse> Polling(PollRequest arg)
        {
            return GetPollingResult();
        }

        private PollResponse GetPollingResult()
        {
            var syncDiff = GetSyncDifferenceBuffer();
            ChatManager.Update();
            PollingManager.QuestCompleted = QuestManager.CompletedCount();
            PollingManager.Update(syncDiff.Repository.Time.CurrentServerTime.LocalDateTime, _forceNotification);
            // The forced notification is used for a single update and then cleared.
            _forceNotification = false;
            // The second argument, 10, is passed alongside the confirmed differences in every poll
            // response.
            return new PollResponse(syncDiff.Confirm(), 10);
        }

        Task<SynchronizeResponse> Synchronize(Null dummy)
        {
            // Jobs advance before the delay, so the snapshot reflects finished marches and other
            // jobs.
            JobManager.Update();
            return WithDelay(() =>
            {
                var syncDiff = GetSyncDifferenceBuffer();
                syncDiff.UpdateValiantHeroStatus();
                syncDiff.UpdateWorldAbility();
                var syncResult = syncDiff.Repository.ToSyncResult();
                // The snapshot already contains the full state, so pending differences are dropped
                // to keep the next poll from sending them again.
                syncDiff.ClearDifferences();
                return new SynchronizeResponse(syncResult);
            });
        }

        SyncDifferenceBuffer GetSyncDifferenceBuffer()
        {
            // Every access first advances resources and quests, so callers always see up-to-date
            // values.
            UpdateRepository();
            return _syncDifferenceBuffer;
        }

        void UpdateRepository()
        {
            ResourceManager.Update();
            QuestManager.Update();
        }

        IEnumerable<BuildingOutline> CreateDummyBuildingOutlines(SyncRepository repository)
        {
            // Walks the city places and gives each the master building at that place's array index,
            // at grade 1: the stronghold on the first; the places beyond the buildings stay empty.
            var places = repository.Masters.CityPlace.Items.ToArray();
            for (var position = 0; position < Math.Min(places.Length, repository.Masters.Buildings.Count()); position++)
            {
                yield return new BuildingOutline(repository.Masters.Buildings.ElementAt(position).Id,
                    places[position].Id, 1);
            }
        }

        static IEnumerable<Soldier> CreateDummySoldiers(MasterRepository masters)
        {
            // The first thirteen soldier masters, 1000 each; the master must hold thirteen entries.
            yield return new Soldier(masters.Soldiers.ElementAt(0).Id, 1000);
            yield return new Soldier(masters.Soldiers.ElementAt(1).Id, 1000);
            yield return new Soldier(masters.Soldiers.ElementAt(2).Id, 1000);
            yield return new Soldier(masters.Soldiers.ElementAt(3).Id, 1000);
            yield return new Soldier(masters.Soldiers.ElementAt(4).Id, 1000);
            yield return new Soldier(masters.Soldiers.ElementAt(5).Id, 1000);
            yield return new Soldier(masters.Soldiers.ElementAt(6).Id, 1000);
            yield return new Soldier(masters.Soldiers.ElementAt(7).Id, 1000);
            yield return new Soldier(masters.Soldiers.ElementAt(8).Id, 1000);
            yield return new Soldier(masters.Soldiers.ElementAt(9).Id, 1000);
            yield return new Soldier(masters.Soldiers.ElementAt(10).Id, 1000);
            yield return new Soldier(masters.Soldiers.ElementAt(11).Id, 1000);
            yield return new Soldier(masters.Soldiers.ElementAt(12).Id, 1000);
        }

        /// <summary>
        /// Wounded soldiers mirror the healthy list, with the same ids and counts.
        /// </summary>
        static IEnumerable<Soldier> CreateDummyWoundedSoldiers(MasterRepository masters) => CreateDummySoldiers(masters);

        IEnumerable<Material> CreateMaterials()
        {
            for (var i = 0; i < 10; i++)
            {
                yield return new Material(i + 1, _random.Next(0, 5));
            }
        }

        IEnumerable<TreasureBox> CreateTreasures()
        {
            for (var i = 0; i < 1; i++)
            {
                yield return new TreasureBox(i + 1, _random.Next(0, 5));
            }
        }

        IEnumerable<Bookmark> CreateBookmarks(int count)
        {
            // The sequence is lazy, so random values are drawn when it is enumerated; the caller
            // turns it into an array at once.
            return Enumerable.Range(1, count).Select(i =>
            {
                var name = $"ブックマーク{i}";
                // Type is 0 to 2, cast to BookmarkType; world 1 to 9; coordinates 0 to 255.
                var type = _random.Next(0, 3);
                var worldId = _random.Next(1, 10);
                var index = new PositionIndex(_random.Next(0, 256), _random.Next(0, 256));
                return new Bookmark(i, name, (BookmarkType)type, new GlobalPosition(worldId, index));
            });
        }

        DailyBarrierInfo CreateDailyBarrierInfo()
        {
            // Roughly half the time the barrier can be released; the time is a random hour, minute
            // and second.
            var canRelease = _random.Next() % 2 == 0;
            var time = new TimeOfDay(_random.Next(0, 24), _random.Next(0, 60), _random.Next(0, 60));
            return new DailyBarrierInfo(canRelease, time);
        }

        void InitializeValiantMock()
        {
            Api.RegisterUpgradeSkillMock(UpgradeSkill);
            Api.RegisterGetFriendshipPointStoryOutlinesMock(GetFriendshipPointStoryOutlines);
            Api.RegisterGetFriendshipPointStoryDramaMock(GetFriendshipPointStoryDrama);
            Api.RegisterReadFriendshipPointStoryMock(ReadFriendshipPointStory);
            Api.RegisterGetFriendshipPointStorySummaryMock(GetFriendshipPointStorySummary);
            Api.RegisterReadValiantLevelUpSummaryMock(ReadValiantLevelUpSummary);
            Api.RegisterGetFriendshipPointStoryUnreadIdsMock(GetFriendshipPointStoryUnreadIds);
            Api.RegisterGetUnlockedValiantTemplateIdsMock(GetUnlockedValiantTemplateIds);
            Api.RegisterChangeHeroMock(ChangeHero);
        }

        Task<UpgradeSkillResponse> UpgradeSkill(UpgradeSkillRequest arg)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            var valiant = syncDiff.Repository.Valiants.GetItem(arg.ValiantId);
            
            // FirstOrDefault gives null for an unknown tree id, and GetNode then throws.
            var tree = valiant.Info.ValiantMaster.Ability.Trees.FirstOrDefault(t => t.Id == arg.TreeId);
            var node = tree.Nodes.First(n => n.Id == arg.NodeId);
            // Looks the learning up by node id only, so the same node id in another tree would be
            // graded up instead.
            var learning = valiant.Skills.EmptyIfNull().FirstOrDefault(t => t.NodeId == arg.NodeId);
            // An existing learning is graded up in place; the first learning of a node starts at
            // grade 1.
            if (learning != null)
                learning.Grade++;
            else
                valiant.Skills = valiant.Skills.EmptyIfNull().Concat(new[]
                {
                    new AbilityLearning(arg.TreeId, arg.NodeId, 1),
                }).ToArray();

            syncDiff.Update(SyncRepositoryProperties.Valiants, valiant);

            return Delay().Then(_ => new UpgradeSkillResponse());
        }

        Task<GetFriendshipPointStoryOutlinesResponse> GetFriendshipPointStoryOutlines(GetFriendshipPointStoryOutlinesRequest arg)
        {
            var response = new GetFriendshipPointStoryOutlinesResponse(_storyOutlines);
            return WithDelay(response);
        }

        Task<GetFriendshipPointStoryDramaResponse> GetFriendshipPointStoryDrama(GetFriendshipPointStoryDramaRequest arg)
        {
            var response = new GetFriendshipPointStoryDramaResponse(_storyDrama);
            return WithDelay(response);
        }

    }
}
