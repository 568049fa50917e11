/*
 * Gives IItemApi callers a parameter-list form of each item call, covering consumables, enhancer
 * and material merging, equipment crafting and upgrading, smithy info, instance ability redraws,
 * treasure boxes, selling and gifts. Each method builds the matching request from its arguments in
 * declared order. It returns the task from the api overload that takes that request, passing the
 * cancellation token through. No state is kept and no result is inspected, so each call stands
 * alone.
 */
using System.Threading.Tasks;

namespace Belsavio.DataModels
{
    /// <summary>
    /// ItemUseType alone defaults explicitly to ItemUseType.None. The other parameters take their
    /// type's default, so bool instantly is false and nullable ints such as quantity, equipmentId
    /// and instanceAbilityCandidateId stay null. For example, CreateEquipmentAsync(recipeId: 12) is
    /// written as CreateEquipmentAsync(equipmentRecipeMasterId: 12) and builds
    /// CreateEquipmentRequest(12, false). An omitted giftIds array reaches OpenSystemGiftsRequest
    /// as null, not as an empty array. Enhancer, Material and ItemUseOption values are forwarded
    /// exactly as given.
    /// </summary>
    public static class IItemApiExtensions
    {
        /// <summary>
        /// UseConsumable。
        /// </summary>
        public static Task<UseConsumableResponse> UseConsumableAsync(
            this IItemApi api,
            ItemUseType itemUseType = ItemUseType.None,
            ItemUseOption itemUseOption = default,
            int? quantity = default,
            System.Threading.CancellationToken ct = default)
            => api.UseConsumableAsync(
                new UseConsumableRequest(itemUseType, itemUseOption, quantity),
                ct: ct);

        /// <summary>
        /// エンチャンターを統合
        /// </summary>
        public static Task<CombineEnhancerResponse> CombineEnhancerAsync(
            this IItemApi api,
            Enhancer enhancer = default,
            int? equipmentId = default,
            System.Threading.CancellationToken ct = default)
            => api.CombineEnhancerAsync(
                new CombineEnhancerRequest(enhancer, equipmentId),
                ct: ct);

        /// <summary>
        /// 素材を統合
        /// </summary>
        public static Task<CombineMaterialResponse> CombineMaterialAsync(
            this IItemApi api,
            Material material = default,
            System.Threading.CancellationToken ct = default)
            => api.CombineMaterialAsync(
                new CombineMaterialRequest(material),
                ct: ct);

        /// <summary>
        /// CreateEquipment。
        /// </summary>
        public static Task<CreateEquipmentResponse> CreateEquipmentAsync(
            this IItemApi api,
            int equipmentRecipeMasterId = default,
            bool instantly = default,
            System.Threading.CancellationToken ct = default)
            => api.CreateEquipmentAsync(
                new CreateEquipmentRequest(equipmentRecipeMasterId, instantly),
                ct: ct);

        /// <summary>
        /// UpgradeEquipment。
        /// </summary>
        public static Task<UpgradeEquipmentResponse> UpgradeEquipmentAsync(
            this IItemApi api,
            int equipmentId = default,
            int equipmentRecipeMasterId = default,
            bool instantly = default,
            System.Threading.CancellationToken ct = default)
            => api.UpgradeEquipmentAsync(
                new UpgradeEquipmentRequest(equipmentId, equipmentRecipeMasterId, instantly),
                ct: ct);

        /// <summary>
        /// AcquireSmithyInfoCrafted。
        /// </summary>
        public static Task<AcquireSmithyInfoCraftedResponse> AcquireSmithyInfoCraftedAsync(
            this IItemApi api,
            int equipmentId = default,
            System.Threading.CancellationToken ct = default)
            => api.AcquireSmithyInfoCraftedAsync(
                new AcquireSmithyInfoCraftedRequest(equipmentId),
                ct: ct);

        /// <summary>
        /// GetInstanceAbilityCandidates。
        /// </summary>
        public static Task<GetInstanceAbilityCandidatesResponse> GetInstanceAbilityCandidatesAsync(
            this IItemApi api,
            int equipmentMasterId = default,
            System.Threading.CancellationToken ct = default)
            => api.GetInstanceAbilityCandidatesAsync(
                new GetInstanceAbilityCandidatesRequest(equipmentMasterId),
                ct: ct);

        /// <summary>
        /// 装備の追加特性を抽選する。
        /// </summary>
        public static Task<RedrawInstanceAbilityResponse> RedrawInstanceAbilityAsync(
            this IItemApi api,
            int equipmentId = default,
            System.Threading.CancellationToken ct = default)
            => api.RedrawInstanceAbilityAsync(
                new RedrawInstanceAbilityRequest(equipmentId),
                ct: ct);

        /// <summary>
        /// AcquireSmithyInfoInstanceAbilityRedraw。
        /// </summary>
        public static Task<AcquireSmithyInfoInstanceAbilityRedrawResponse> AcquireSmithyInfoInstanceAbilityRedrawAsync(
            this IItemApi api,
            int equipmentId = default,
            int? instanceAbilityCandidateId = default,
            System.Threading.CancellationToken ct = default)
            => api.AcquireSmithyInfoInstanceAbilityRedrawAsync(
                new AcquireSmithyInfoInstanceAbilityRedrawRequest(equipmentId, instanceAbilityCandidateId),
                ct: ct);

        /// <summary>
        /// OpenTreasureBox。
        /// </summary>
        public static Task<OpenTreasureBoxResponse> OpenTreasureBoxAsync(
            this IItemApi api,
            int treasureId = default,
            System.Threading.CancellationToken ct = default)
            => api.OpenTreasureBoxAsync(
                new OpenTreasureBoxRequest(treasureId),
                ct: ct);

        /// <summary>
        /// SellEquipment。
        /// </summary>
        public static Task<SellEquipmentResponse> SellEquipmentAsync(
            this IItemApi api,
            int equipmentId = default,
            System.Threading.CancellationToken ct = default)
            => api.SellEquipmentAsync(
                new SellEquipmentRequest(equipmentId),
                ct: ct);

        /// <summary>
        /// OpenSystemGifts。
        /// </summary>
        public static Task<OpenSystemGiftsResponse> OpenSystemGiftsAsync(
            this IItemApi api,
            int[] giftIds = default,
            System.Threading.CancellationToken ct = default)
            => api.OpenSystemGiftsAsync(
                new OpenSystemGiftsRequest(giftIds),
                ct: ct);

    }
}
