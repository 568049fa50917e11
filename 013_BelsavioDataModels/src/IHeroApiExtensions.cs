/*
 * Turns hero, equipment, friendship story and skin calls made with loose arguments into request
 * objects for IHeroApi. Each extension method passes its parameters, in declared order, to the
 * matching request type's constructor. It then returns the task from the api overload that takes
 * that request, with the cancellation token passed by name. Nothing is awaited, checked or stored
 * here, so results, failures and cancellation all come from that returned task. The methods share
 * no state and need no call order.
 */
using System.Threading.Tasks;

namespace Belsavio.DataModels
{
    /// <summary>
    /// Every parameter has a default, so an omitted argument arrives as zero or null. For example,
    /// UpgradeSkillAsync(valiantId: 3) builds UpgradeSkillRequest(3, 0, 0).
    /// ChangeSkinAsync(templateId: 7) builds ChangeSkinRequest(7, null), because skinTemplateId is
    /// a nullable int. No range or zero check is made here. The values are passed positionally, so
    /// parameter order must stay aligned with each request constructor; same-typed ints such as
    /// suite and slot would otherwise swap without any error. An omitted token is
    /// CancellationToken.None, which never cancels.
    /// </summary>
    public static class IHeroApiExtensions
    {
        /// <summary>
        /// スキルを強化する。
        /// </summary>
        public static Task<UpgradeSkillResponse> UpgradeSkillAsync(
            this IHeroApi api,
            int valiantId = default,
            int treeId = default,
            int nodeId = default,
            System.Threading.CancellationToken ct = default)
            => api.UpgradeSkillAsync(
                new UpgradeSkillRequest(valiantId, treeId, nodeId),
                ct: ct);

        /// <summary>
        /// 勇将への装備品追加。
        /// </summary>
        public static Task<AddEquipmentResponse> AddEquipmentAsync(
            this IHeroApi api,
            int valiantId = default,
            int suite = default,
            int slot = default,
            int equipmentId = default,
            System.Threading.CancellationToken ct = default)
            => api.AddEquipmentAsync(
                new AddEquipmentRequest(valiantId, suite, slot, equipmentId),
                ct: ct);

        /// <summary>
        /// 勇将からの装備品解除。
        /// </summary>
        public static Task<RemoveEquipmentFromResponse> RemoveEquipmentFromAsync(
            this IHeroApi api,
            int valiantId = default,
            int suite = default,
            int slot = default,
            System.Threading.CancellationToken ct = default)
            => api.RemoveEquipmentFromAsync(
                new RemoveEquipmentFromRequest(valiantId, suite, slot),
                ct: ct);

        /// <summary>
        /// 軍の装備編成番号を切り替える。
        /// </summary>
        public static Task<ChangeEquipmentSuiteResponse> ChangeEquipmentSuiteAsync(
            this IHeroApi api,
            int valiantId = default,
            int suite = default,
            System.Threading.CancellationToken ct = default)
            => api.ChangeEquipmentSuiteAsync(
                new ChangeEquipmentSuiteRequest(valiantId, suite),
                ct: ct);

        /// <summary>
        /// 装備品の破棄。
        /// </summary>
        public static Task<RemoveEquipmentResponse> RemoveEquipmentAsync(
            this IHeroApi api,
            int equipmentId = default,
            System.Threading.CancellationToken ct = default)
            => api.RemoveEquipmentAsync(
                new RemoveEquipmentRequest(equipmentId),
                ct: ct);

        /// <summary>
        /// 装備した装備品にエンチャンターを追加する。
        /// </summary>
        public static Task<AddEnhancerResponse> AddEnhancerAsync(
            this IHeroApi api,
            int equipmentId = default,
            int slot = default,
            int enhancerId = default,
            System.Threading.CancellationToken ct = default)
            => api.AddEnhancerAsync(
                new AddEnhancerRequest(equipmentId, slot, enhancerId),
                ct: ct);

        /// <summary>
        /// GetFriendshipPointStoryOutlines。
        /// </summary>
        public static Task<GetFriendshipPointStoryOutlinesResponse> GetFriendshipPointStoryOutlinesAsync(
            this IHeroApi api,
            int templateId = default,
            int? skinTemplateId = default,
            System.Threading.CancellationToken ct = default)
            => api.GetFriendshipPointStoryOutlinesAsync(
                new GetFriendshipPointStoryOutlinesRequest(templateId, skinTemplateId),
                ct: ct);

        /// <summary>
        /// GetFriendshipPointStoryDrama。
        /// </summary>
        public static Task<GetFriendshipPointStoryDramaResponse> GetFriendshipPointStoryDramaAsync(
            this IHeroApi api,
            int id = default,
            System.Threading.CancellationToken ct = default)
            => api.GetFriendshipPointStoryDramaAsync(
                new GetFriendshipPointStoryDramaRequest(id),
                ct: ct);

        /// <summary>
        /// ReadFriendshipPointStory。
        /// </summary>
        public static Task<ReadFriendshipPointStoryResponse> ReadFriendshipPointStoryAsync(
            this IHeroApi api,
            int id = default,
            int templateId = default,
            int? skinTemplateId = default,
            System.Threading.CancellationToken ct = default)
            => api.ReadFriendshipPointStoryAsync(
                new ReadFriendshipPointStoryRequest(id, templateId, skinTemplateId),
                ct: ct);

        /// <summary>
        /// 絲の回想談サマリを取得。
        /// </summary>
        public static Task<GetFriendshipPointStorySummaryResponse> GetFriendshipPointStorySummaryAsync(
            this IHeroApi api,
            int id = default,
            System.Threading.CancellationToken ct = default)
            => api.GetFriendshipPointStorySummaryAsync(
                new GetFriendshipPointStorySummaryRequest(id),
                ct: ct);

        /// <summary>
        /// 絲の回想談未読スキンテンプレート ID の取得
        /// </summary>
        public static Task<GetFriendshipPointStoryUnreadSkinTemplateIdsResponse> GetFriendshipPointStoryUnreadSkinTemplateIdsAsync(
            this IHeroApi api,
            int templateId = default,
            System.Threading.CancellationToken ct = default)
            => api.GetFriendshipPointStoryUnreadSkinTemplateIdsAsync(
                new GetFriendshipPointStoryUnreadSkinTemplateIdsRequest(templateId),
                ct: ct);

        /// <summary>
        /// ChangeHero。
        /// </summary>
        public static Task<ChangeHeroResponse> ChangeHeroAsync(
            this IHeroApi api,
            int heroTemplateId = default,
            System.Threading.CancellationToken ct = default)
            => api.ChangeHeroAsync(
                new ChangeHeroRequest(heroTemplateId),
                ct: ct);

        /// <summary>
        /// ChangeSkin。
        /// </summary>
        public static Task<ChangeSkinResponse> ChangeSkinAsync(
            this IHeroApi api,
            int templateId = default,
            int? skinTemplateId = default,
            System.Threading.CancellationToken ct = default)
            => api.ChangeSkinAsync(
                new ChangeSkinRequest(templateId, skinTemplateId),
                ct: ct);

        /// <summary>
        /// ChangeEquipmentSuiteSymbol。
        /// </summary>
        public static Task<ChangeEquipmentSuiteSymbolResponse> ChangeEquipmentSuiteSymbolAsync(
            this IHeroApi api,
            int suite = default,
            int? equipmentSuiteSymbolMasterId = default,
            System.Threading.CancellationToken ct = default)
            => api.ChangeEquipmentSuiteSymbolAsync(
                new ChangeEquipmentSuiteSymbolRequest(suite, equipmentSuiteSymbolMasterId),
                ct: ct);

        /// <summary>
        /// SwapEquipmentSuite。
        /// </summary>
        public static Task<SwapEquipmentSuiteResponse> SwapEquipmentSuiteAsync(
            this IHeroApi api,
            int beforeSuite = default,
            int afterSuite = default,
            System.Threading.CancellationToken ct = default)
            => api.SwapEquipmentSuiteAsync(
                new SwapEquipmentSuiteRequest(beforeSuite, afterSuite),
                ct: ct);

        /// <summary>
        /// NPC陣営の勇将装備を取得する
        /// </summary>
        public static Task<GetNpcEmpireValiantEquipmentsResponse> GetNpcEmpireValiantEquipmentsAsync(
            this IHeroApi api,
            int npcEmpireId = default,
            System.Threading.CancellationToken ct = default)
            => api.GetNpcEmpireValiantEquipmentsAsync(
                new GetNpcEmpireValiantEquipmentsRequest(npcEmpireId),
                ct: ct);

    }
}
