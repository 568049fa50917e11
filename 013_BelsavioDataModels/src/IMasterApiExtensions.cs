/*
 * Loads each kind of master data through IMasterApi with a single optional setting. Every method
 * takes only a GetMastersOption and wraps it unchanged in its own request type. It then returns
 * the task from the api overload that takes that request, passing the cancellation token by name.
 * The methods differ only in their request and response types, so one option value can be reused
 * across them. They keep no state and can be called in any order. Supporting a new kind of master
 * means adding one more method of this same shape.
 */
using System.Threading.Tasks;

namespace Belsavio.DataModels
{
    /// <summary>
    /// An omitted option is default(GetMastersOption), and an omitted token is
    /// CancellationToken.None, which never cancels. For example, GetBuildingMastersAsync() is the
    /// same as api.GetBuildingMastersAsync(new GetBuildingMastersRequest(default), ct: default).
    /// Nothing here checks or merges responses, so any failure shows up in the returned task.
    /// </summary>
    public static class IMasterApiExtensions
    {
        /// <summary>
        /// 同盟共通マスタデータを取得する
        /// </summary>
        public static Task<GetUniversalAllianceMastersResponse> GetUniversalAllianceMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetUniversalAllianceMastersAsync(
                new GetUniversalAllianceMastersRequest(option),
                ct: ct);

        /// <summary>
        /// 同盟マスタデータを取得する
        /// </summary>
        public static Task<GetAllianceMastersResponse> GetAllianceMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetAllianceMastersAsync(
                new GetAllianceMastersRequest(option),
                ct: ct);

        /// <summary>
        /// 水晶の城マスタデータを取得する
        /// </summary>
        public static Task<GetCrystalCastleMastersResponse> GetCrystalCastleMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetCrystalCastleMastersAsync(
                new GetCrystalCastleMastersRequest(option),
                ct: ct);

        /// <summary>
        /// SKU アイテム交換マスタデータを取得する
        /// </summary>
        public static Task<GetSkuItemExchangeMastersResponse> GetSkuItemExchangeMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetSkuItemExchangeMastersAsync(
                new GetSkuItemExchangeMastersRequest(option),
                ct: ct);

        /// <summary>
        /// GetSmallMasterData。
        /// </summary>
        public static Task<GetSmallMastersResponse> GetSmallMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetSmallMastersAsync(
                new GetSmallMastersRequest(option),
                ct: ct);

        /// <summary>
        /// VIP ランクマスタデータを取得する
        /// </summary>
        public static Task<GetVipRankMastersResponse> GetVipRankMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetVipRankMastersAsync(
                new GetVipRankMastersRequest(option),
                ct: ct);

        /// <summary>
        /// GetWorldAgeMasterData。
        /// </summary>
        public static Task<GetWorldAgeMastersResponse> GetWorldAgeMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetWorldAgeMastersAsync(
                new GetWorldAgeMastersRequest(option),
                ct: ct);

        /// <summary>
        /// 建物マスタデータを取得する
        /// </summary>
        public static Task<GetBuildingMastersResponse> GetBuildingMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetBuildingMastersAsync(
                new GetBuildingMastersRequest(option),
                ct: ct);

        /// <summary>
        /// 街の区画マスタデータを取得する
        /// </summary>
        public static Task<GetCityPlaceMastersResponse> GetCityPlaceMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetCityPlaceMastersAsync(
                new GetCityPlaceMastersRequest(option),
                ct: ct);

        /// <summary>
        /// GetConsumableMasterData。
        /// </summary>
        public static Task<GetConsumableMastersResponse> GetConsumableMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetConsumableMastersAsync(
                new GetConsumableMastersRequest(option),
                ct: ct);

        /// <summary>
        /// 装備マスタデータを取得する
        /// </summary>
        public static Task<GetEquipmentMastersResponse> GetEquipmentMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetEquipmentMastersAsync(
                new GetEquipmentMastersRequest(option),
                ct: ct);

        /// <summary>
        /// ログインボーナスマスタを取得する。
        /// </summary>
        public static Task<GetLoginBonusMastersResponse> GetLoginBonusMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetLoginBonusMastersAsync(
                new GetLoginBonusMastersRequest(option),
                ct: ct);

        /// <summary>
        /// GetEnhancerMasterData。
        /// </summary>
        public static Task<GetEnhancerMastersResponse> GetEnhancerMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetEnhancerMastersAsync(
                new GetEnhancerMastersRequest(option),
                ct: ct);

        /// <summary>
        /// GetMaterialMasterData。
        /// </summary>
        public static Task<GetMaterialMastersResponse> GetMaterialMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetMaterialMastersAsync(
                new GetMaterialMastersRequest(option),
                ct: ct);

        /// <summary>
        /// 兵士マスタデータを取得する
        /// </summary>
        public static Task<GetSoldierMastersResponse> GetSoldierMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetSoldierMastersAsync(
                new GetSoldierMastersRequest(option),
                ct: ct);

        /// <summary>
        /// 勇将マスタデータを取得する
        /// </summary>
        public static Task<GetValiantMastersResponse> GetValiantMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetValiantMastersAsync(
                new GetValiantMastersRequest(option),
                ct: ct);

        /// <summary>
        /// 序章盤面マスタデータを取得する
        /// </summary>
        public static Task<GetFirstSituationMastersResponse> GetFirstSituationMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetFirstSituationMastersAsync(
                new GetFirstSituationMastersRequest(option),
                ct: ct);

        /// <summary>
        /// 地形マスタデータ一覧を取得する
        /// </summary>
        public static Task<GetTerrainMastersResponse> GetTerrainMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetTerrainMastersAsync(
                new GetTerrainMastersRequest(option),
                ct: ct);

        /// <summary>
        /// 世界の能力マスター情報取得
        /// </summary>
        public static Task<GetWorldAbilityMastersResponse> GetWorldAbilityMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetWorldAbilityMastersAsync(
                new GetWorldAbilityMastersRequest(option),
                ct: ct);

        /// <summary>
        /// 街ウォーカーマスタデータを取得する
        /// </summary>
        public static Task<GetCityWalkerMastersResponse> GetCityWalkerMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetCityWalkerMastersAsync(
                new GetCityWalkerMastersRequest(option),
                ct: ct);

        /// <summary>
        /// ヘルプ情報マスター情報取得
        /// </summary>
        public static Task<GetHelpMastersResponse> GetHelpMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetHelpMastersAsync(
                new GetHelpMastersRequest(option),
                ct: ct);

        /// <summary>
        /// ヘルプグループマスター情報取得
        /// </summary>
        public static Task<GetHelpGroupMastersResponse> GetHelpGroupMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetHelpGroupMastersAsync(
                new GetHelpGroupMastersRequest(option),
                ct: ct);

        /// <summary>
        /// GetEquipmentRecipeMasterData。
        /// </summary>
        public static Task<GetEquipmentRecipeMastersResponse> GetEquipmentRecipeMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetEquipmentRecipeMastersAsync(
                new GetEquipmentRecipeMastersRequest(option),
                ct: ct);

        /// <summary>
        /// GetEquipmentSeriesMasterData。
        /// </summary>
        public static Task<GetEquipmentSeriesMastersResponse> GetEquipmentSeriesMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetEquipmentSeriesMastersAsync(
                new GetEquipmentSeriesMastersRequest(option),
                ct: ct);

        /// <summary>
        /// GetInstanceAbilityRedrawRecipeMasterData。
        /// </summary>
        public static Task<GetInstanceAbilityRedrawRecipeMastersResponse> GetInstanceAbilityRedrawRecipeMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetInstanceAbilityRedrawRecipeMastersAsync(
                new GetInstanceAbilityRedrawRecipeMastersRequest(option),
                ct: ct);

        /// <summary>
        /// GetInstanceAbilityAdditionalRedrawRecipeMasterData。
        /// </summary>
        public static Task<GetInstanceAbilityAdditionalRedrawRecipeMastersResponse> GetInstanceAbilityAdditionalRedrawRecipeMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetInstanceAbilityAdditionalRedrawRecipeMastersAsync(
                new GetInstanceAbilityAdditionalRedrawRecipeMastersRequest(option),
                ct: ct);

        /// <summary>
        /// GetTreasureBoxMasterData。
        /// </summary>
        public static Task<GetTreasureBoxMastersResponse> GetTreasureBoxMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetTreasureBoxMastersAsync(
                new GetTreasureBoxMastersRequest(option),
                ct: ct);

        /// <summary>
        /// GetAllianceGiftMasterData。
        /// </summary>
        public static Task<GetAllianceGiftMastersResponse> GetAllianceGiftMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetAllianceGiftMastersAsync(
                new GetAllianceGiftMastersRequest(option),
                ct: ct);

        /// <summary>
        /// 野良モンスターマスタデータを取得する。
        /// </summary>
        public static Task<GetFieldBossMastersResponse> GetFieldBossMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetFieldBossMastersAsync(
                new GetFieldBossMastersRequest(option),
                ct: ct);

        /// <summary>
        /// 野良資源マスタデータを取得する。
        /// </summary>
        public static Task<GetFieldResourceMastersResponse> GetFieldResourceMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetFieldResourceMastersAsync(
                new GetFieldResourceMastersRequest(option),
                ct: ct);

        /// <summary>
        /// 抽選堤示対象マスタデータを取得する。
        /// </summary>
        public static Task<GetLotteryRewardDisplayMastersResponse> GetLotteryRewardDisplayMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetLotteryRewardDisplayMastersAsync(
                new GetLotteryRewardDisplayMastersRequest(option),
                ct: ct);

        /// <summary>
        /// GetDramaMasterData。
        /// </summary>
        public static Task<GetDramaMastersResponse> GetDramaMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetDramaMastersAsync(
                new GetDramaMastersRequest(option),
                ct: ct);

        /// <summary>
        /// 称号効果マスタデータを取得する
        /// </summary>
        public static Task<GetEffectiveTitleMastersResponse> GetEffectiveTitleMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetEffectiveTitleMastersAsync(
                new GetEffectiveTitleMastersRequest(option),
                ct: ct);

        /// <summary>
        /// ヒントマスタデータを取得する
        /// </summary>
        public static Task<GetHintMastersResponse> GetHintMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetHintMastersAsync(
                new GetHintMastersRequest(option),
                ct: ct);

        /// <summary>
        /// 図鑑マスタデータを取得する
        /// </summary>
        public static Task<GetGalleryMastersResponse> GetGalleryMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetGalleryMastersAsync(
                new GetGalleryMastersRequest(option),
                ct: ct);

        /// <summary>
        /// 同盟業務データマスタを取得する
        /// </summary>
        public static Task<GetAllianceMissionMastersResponse> GetAllianceMissionMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetAllianceMissionMastersAsync(
                new GetAllianceMissionMastersRequest(option),
                ct: ct);

        /// <summary>
        /// 兵士スキンマスターデータを取得する
        /// </summary>
        public static Task<GetTroopsSkinMastersResponse> GetTroopsSkinMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetTroopsSkinMastersAsync(
                new GetTroopsSkinMastersRequest(option),
                ct: ct);

        /// <summary>
        /// GetEquipmentSuiteSymbolMasterData。
        /// </summary>
        public static Task<GetEquipmentSuiteSymbolMastersResponse> GetEquipmentSuiteSymbolMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetEquipmentSuiteSymbolMastersAsync(
                new GetEquipmentSuiteSymbolMastersRequest(option),
                ct: ct);

        /// <summary>
        /// 派遣エリアグループマスタを取得。
        /// </summary>
        public static Task<GetExpeditionAreaGroupMastersResponse> GetExpeditionAreaGroupMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetExpeditionAreaGroupMastersAsync(
                new GetExpeditionAreaGroupMastersRequest(option),
                ct: ct);

        /// <summary>
        /// 派遣エリアマスタを取得。
        /// </summary>
        public static Task<GetExpeditionDestinationMastersResponse> GetExpeditionDestinationMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetExpeditionDestinationMastersAsync(
                new GetExpeditionDestinationMastersRequest(option),
                ct: ct);

        /// <summary>
        /// NPC陣表示マスタを取得する。
        /// </summary>
        public static Task<GetNpcEmpireDisplayMastersResponse> GetNpcEmpireDisplayMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetNpcEmpireDisplayMastersAsync(
                new GetNpcEmpireDisplayMastersRequest(option),
                ct: ct);

        /// <summary>
        /// GetValiantSkuGroupMasterData。
        /// </summary>
        public static Task<GetValiantSkuGroupMastersResponse> GetValiantSkuGroupMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetValiantSkuGroupMastersAsync(
                new GetValiantSkuGroupMastersRequest(option),
                ct: ct);

        /// <summary>
        /// GetValiantCoreAbilityMasterData。
        /// </summary>
        public static Task<GetValiantCoreAbilityMastersResponse> GetValiantCoreAbilityMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetValiantCoreAbilityMastersAsync(
                new GetValiantCoreAbilityMastersRequest(option),
                ct: ct);

        /// <summary>
        /// GetValiantTemplateGradeAbilityMasterData。
        /// </summary>
        public static Task<GetValiantTemplateGradeAbilityMastersResponse> GetValiantTemplateGradeAbilityMastersAsync(
            this IMasterApi api,
            GetMastersOption option = default,
            System.Threading.CancellationToken ct = default)
            => api.GetValiantTemplateGradeAbilityMastersAsync(
                new GetValiantTemplateGradeAbilityMastersRequest(option),
                ct: ct);

    }
}
