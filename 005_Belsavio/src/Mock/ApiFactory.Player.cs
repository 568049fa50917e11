using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.DataModels.Mock;

namespace Belsavio.Mock
{
    public partial class ApiFactory
    {
        /// <summary>
        /// The troops skins in use, one a category at most.
        /// </summary>
        readonly List<int> _selectedTroopsSkinMasterIds = new List<int>();

        /// <summary>
        /// The VIP ranks whose reward the player took.
        /// </summary>
        readonly HashSet<int> _receivedVipRanks = new HashSet<int>();

        PlayerMissionProgress[] _playerMissions;

        PointShopItem[] _pointShopItems;

        void InitializePlayerExtrasMock()
        {
            // The missions and the point shop's goods have no masters: the mock starts them from its stored data.
            _playerMissions = Client.GetDummy<GetPlayerMissionsResponse>("PlayerMissions").PlayerMissions;
            _pointShopItems = Client.GetDummy<GetPointShopItemsResponse>("PointShopItems").Items;
            Api.RegisterGetAvailableTroopsSkinsMock(GetAvailableTroopsSkins);
            Api.RegisterChangeTroopsSkinMock(ChangeTroopsSkin);
            Api.RegisterGetRewardDeliveredRanksMock(GetRewardDeliveredRanks);
            Api.RegisterReceiveRankRewardsMock(ReceiveRankRewards);
            Api.RegisterGetPlayerMissionsMock(_ => WithDelay(new GetPlayerMissionsResponse(_playerMissions)));
            Api.RegisterCollectPlayerMissionRewardsMock(CollectPlayerMissionRewards);
            Api.RegisterGetPointShopItemsMock(_ => WithDelay(new GetPointShopItemsResponse(_pointShopItems)));
            Api.RegisterGetPointShopRotationBannersMock(_ => WithDelay(new GetPointShopRotationBannersResponse(RotationBanners)));
            Api.RegisterBuyPointShopItemsMock(BuyPointShopItems);
            Api.RegisterGetGalleryItemsMock(arg => WithDelay(new GetGalleryItemsResponse(GetGalleryItems(GetSyncDifferenceBuffer().Repository, arg.GalleryMasterType).ToArray())));
            Api.RegisterGetEachGradeGalleryItemsCountsMock(GetEachGradeGalleryItemsCounts);
        }

        /// <summary>
        /// A gallery entry is filled once the player holds an equipment or enhancer of its master, with
        /// the grades held. The mock keeps no record of beaten field bosses or expeditions, so theirs stay empty.
        /// </summary>
        IEnumerable<GalleryItem> GetGalleryItems(SyncRepository repository, int? galleryMasterType)
        {
            foreach (var master in Masters.Gallerys.Where(x => galleryMasterType == null || (int)x.Discriminator == galleryMasterType))
            {
                var grades = master is GalleryMasterEquipment equipment ? repository.Equipments.Items.Where(x => x.MasterId == equipment.MasterId).Select(x => x.Grade)
                    : master is GalleryMasterEnhancer enhancer ? repository.Enhancers.Items.Where(x => x.MasterId == enhancer.MasterId).Select(x => x.Grade)
                    : Enumerable.Empty<int>();
                var acquired = grades.Distinct().OrderBy(x => x).ToArray();
                if (acquired.Length == 0) continue;
                yield return master is GalleryMasterEquipment ? (GalleryItem)new GalleryItemEquipment(master.Id, acquired) : new GalleryItemEnhancer(master.Id, acquired);
            }
        }

        /// <summary>
        /// For each type asked, how many entries hold each grade: counts[0] for grade 1, up to the highest held.
        /// </summary>
        Task<GetEachGradeGalleryItemsCountsResponse> GetEachGradeGalleryItemsCounts(GetEachGradeGalleryItemsCountsRequest arg)
        {
            var repository = GetSyncDifferenceBuffer().Repository;
            var counts = arg.GalleryMasterTypes.Select(type =>
            {
                var grades = GetGalleryItems(repository, type).SelectMany(x => x is GalleryItemEquipment e ? e.AcquiredGrades : ((GalleryItemEnhancer)x).AcquiredGrades).ToArray();
                return new GalleryGradeSummaryCount(Enumerable.Range(1, grades.DefaultIfEmpty().Max()).Select(g => grades.Count(x => x == g)).ToArray());
            });
            return WithDelay(new GetEachGradeGalleryItemsCountsResponse(counts.ToArray()));
        }

        /// <summary>
        /// A skin that asks for nothing, no condition and no item, is unlocked.
        /// </summary>
        int[] UnlockedTroopsSkinMasterIds() =>
            Masters.TroopsSkins.Where(x => x.RequiredCondition == null && x.RequiredItemId == null).Select(x => x.Id).ToArray();

        Task<GetAvailableTroopsSkinsResponse> GetAvailableTroopsSkins(Null arg) =>
            WithDelay(new GetAvailableTroopsSkinsResponse(_selectedTroopsSkinMasterIds.ToArray(), UnlockedTroopsSkinMasterIds()));

        /// <summary>
        /// The skin replaces the one in use of its category; a locked skin is refused.
        /// </summary>
        Task<Null> ChangeTroopsSkin(ChangeTroopsSkinRequest arg)
        {
            if (!UnlockedTroopsSkinMasterIds().Contains(arg.TroopsSkinMasterId))
                throw new InvalidOperationException("troops skin is locked.");
            var type = Masters.TroopsSkins.First(x => x.Id == arg.TroopsSkinMasterId).Type;
            _selectedTroopsSkinMasterIds.RemoveAll(id => Masters.TroopsSkins.First(x => x.Id == id).Type == type);
            _selectedTroopsSkinMasterIds.Add(arg.TroopsSkinMasterId);
            return WithDelay(default(Null));
        }

        /// <summary>
        /// The ranks up to the player's whose reward waits.
        /// </summary>
        int[] DeliveredVipRanks(SyncDifferenceBuffer syncDiff) =>
            Masters.VipRanks.Where(x => x.Reward != null && x.Rank <= syncDiff.Repository.VipRepository.VipRankFromPoint && !_receivedVipRanks.Contains(x.Rank)).Select(x => x.Rank).ToArray();

        Task<GetRewardDeliveredRanksResponse> GetRewardDeliveredRanks(Null arg) =>
            WithDelay(new GetRewardDeliveredRanksResponse(DeliveredVipRanks(GetSyncDifferenceBuffer())));

        /// <summary>
        /// Gives a waiting rank's reward once; a rank not reached or already taken is refused.
        /// </summary>
        Task<ReceiveRankRewardsResponse> ReceiveRankRewards(ReceiveRankRewardsRequest arg)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            if (!DeliveredVipRanks(syncDiff).Contains(arg.VipRank))
                throw new InvalidOperationException("no reward waits for this rank.");
            var rewards = Masters.GetVipRank(arg.VipRank).Reward.Rewards;
            syncDiff.Receive(rewards);
            _receivedVipRanks.Add(arg.VipRank);
            return WithDelay(new ReceiveRankRewardsResponse(DeliveredVipRanks(syncDiff), rewards, null, syncDiff.Confirm()));
        }

        /// <summary>
        /// Gives each mission's rewards once; a mission not completed or already collected is refused.
        /// </summary>
        Task<CollectPlayerMissionRewardsResponse> CollectPlayerMissionRewards(CollectPlayerMissionRewardsRequest arg)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            var missions = arg.Ids.Select(id => _playerMissions.First(x => x.SelectionMasterId == id.SelectionMasterId && x.Info.Id == id.MissionId)).ToArray();
            if (missions.Any(x => !x.IsCompleted || x.IsCollected))
                throw new InvalidOperationException("mission cannot be collected.");
            foreach (var mission in missions)
            {
                syncDiff.Receive(mission.Info.Rewards);
                mission.IsCollected = true;
            }
            return WithDelay(new CollectPlayerMissionRewardsResponse(_playerMissions, syncDiff.Confirm()));
        }

        /// <summary>
        /// Spends the item's prices in points and gives its reward, quantity times; more than is left
        /// (a null quantity has no limit) or more than the points pay for is refused.
        /// </summary>
        Task<BuyPointShopItemsResponse> BuyPointShopItems(BuyPointShopItemsRequest arg)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            var item = _pointShopItems.First(x => x.MasterId == arg.PointShopItemMasterId);
            if (arg.Quantity <= 0 || item.Quantity < arg.Quantity || item.Info.Prices.Any(p => syncDiff.Repository.Current.GetCurrentPoint(p.Code) < p.Value * arg.Quantity))
                throw new InvalidOperationException("point shop item cannot be bought.");
            foreach (var price in item.Info.Prices)
                syncDiff.AddPoint(price.Code, -price.Value * arg.Quantity);
            var reward = item.Info.Reward.DeepClone();
            reward.Quantity *= arg.Quantity;
            syncDiff.Receive(new[] { reward });
            item.Quantity -= arg.Quantity;
            return WithDelay(new BuyPointShopItemsResponse(item, null, null, null, null, null, null, syncDiff.Confirm()));
        }
    }
}
