/*
 * Declares the asynchronous calls that fetch master data, with one method per master category,
 * such as buildings, city places, consumables, equipment, soldiers, valiants, terrain, help,
 * drama, hints and alliance missions. Every member has the same shape: a category-specific request
 * object, then a CancellationToken, then an IProgress<float>, returning a Task of the matching
 * response type. The interface holds no state and declares no order among its members.
 */
using System;
using System.Threading.Tasks;


namespace Belsavio.DataModels
{
    /// <summary>
    /// A new master category fits this contract as one more Get…MastersAsync member with its own
    /// request and response pair. Each member is tied to its pair by type, so renaming a request or
    /// response type touches every implementation and call site of that member.
    /// </summary>
    public interface IMasterApi
    {
        /// <summary>
        /// マスターから全ユーザー共通アライアンスを取得する
        /// </summary>
        Task<GetUniversalAllianceMastersResponse> GetUniversalAllianceMastersAsync(GetUniversalAllianceMastersRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// マスターからアライアンスを取得する。
        /// </summary>
        Task<GetAllianceMastersResponse> GetAllianceMastersAsync(GetAllianceMastersRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// マスターからVIPランクを取得する。
        /// </summary>
        Task<GetVipRankMastersResponse> GetVipRankMastersAsync(GetVipRankMastersRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// 小さなマスターを取得する
        /// </summary>
        Task<GetSmallMastersResponse> GetSmallMastersAsync(GetSmallMastersRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// マスターから建物を取得する。
        /// </summary>
        Task<GetBuildingMastersResponse> GetBuildingMastersAsync(GetBuildingMastersRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// マスターから都市の配置場所を取得する。
        /// </summary>
        Task<GetCityPlaceMastersResponse> GetCityPlaceMastersAsync(GetCityPlaceMastersRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// マスターからアイテムを取得する。
        /// </summary>
        Task<GetConsumableMastersResponse> GetConsumableMastersAsync(GetConsumableMastersRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// マスターからログインボーナスを取得する。
        /// </summary>
        Task<GetLoginBonusMastersResponse> GetLoginBonusMastersAsync(GetLoginBonusMastersRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// マスターから装備を取得する。
        /// </summary>
        Task<GetEquipmentMastersResponse> GetEquipmentMastersAsync(GetEquipmentMastersRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// マスターから増強剤を取得する。
        /// </summary>
        Task<GetEnhancerMastersResponse> GetEnhancerMastersAsync(GetEnhancerMastersRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// マスターから材料を取得する。
        /// </summary>
        Task<GetMaterialMastersResponse> GetMaterialMastersAsync(GetMaterialMastersRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// マスターから兵器を取得する。
        /// </summary>
        Task<GetSoldierMastersResponse> GetSoldierMastersAsync(GetSoldierMastersRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// マスターから英傑を取得する。
        /// </summary>
        Task<GetValiantMastersResponse> GetValiantMastersAsync(GetValiantMastersRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// マスターから初動状況を取得する。
        /// </summary>
        Task<GetFirstSituationMastersResponse> GetFirstSituationMastersAsync(GetFirstSituationMastersRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// マスターから地形を取得する。
        /// </summary>
        Task<GetTerrainMastersResponse> GetTerrainMastersAsync(GetTerrainMastersRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// マスターからワールドアビリティを取得する。
        /// </summary>
        Task<GetWorldAbilityMastersResponse> GetWorldAbilityMastersAsync(GetWorldAbilityMastersRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// マスターから都市内を歩くキャラクターを取得する。
        /// </summary>
        Task<GetCityWalkerMastersResponse> GetCityWalkerMastersAsync(GetCityWalkerMastersRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// マスターからヘルプを取得する。
        /// </summary>
        Task<GetHelpMastersResponse> GetHelpMastersAsync(GetHelpMastersRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// マスターからヘルプグループを取得する。
        /// </summary>
        Task<GetHelpGroupMastersResponse> GetHelpGroupMastersAsync(GetHelpGroupMastersRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// マスターから個体値能力再設定レシピを取得する。
        /// </summary>
        Task<GetInstanceAbilityRedrawRecipeMastersResponse> GetInstanceAbilityRedrawRecipeMastersAsync(GetInstanceAbilityRedrawRecipeMastersRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// マスターから装備レシピを取得する。
        /// </summary>
        Task<GetEquipmentRecipeMastersResponse> GetEquipmentRecipeMastersAsync(GetEquipmentRecipeMastersRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// マスターから装備シリーズを取得する
        /// </summary>
        Task<GetEquipmentSeriesMastersResponse> GetEquipmentSeriesMastersAsync(GetEquipmentSeriesMastersRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// マスターから宝箱を取得する。
        /// </summary>
        Task<GetTreasureBoxMastersResponse> GetTreasureBoxMastersAsync(GetTreasureBoxMastersRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// マスターからアライアンスギフトを取得する。
        /// </summary>
        Task<GetAllianceGiftMastersResponse> GetAllianceGiftMastersAsync(GetAllianceGiftMastersRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// マスターから荒野のボスを取得する。
        /// </summary>
        Task<GetFieldBossMastersResponse> GetFieldBossMastersAsync(GetFieldBossMastersRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// マスターから荒野の素材を取得する。
        /// </summary>
        Task<GetFieldResourceMastersResponse> GetFieldResourceMastersAsync(GetFieldResourceMastersRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// マスターから抽選報酬表示を取得する。
        /// </summary>
        Task<GetLotteryRewardDisplayMastersResponse> GetLotteryRewardDisplayMastersAsync(GetLotteryRewardDisplayMastersRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// ドラママスターを取得する
        /// </summary>
        Task<GetDramaMastersResponse> GetDramaMastersAsync(GetDramaMastersRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// 効果称号マスターを取得する
        /// </summary>
        Task<GetEffectiveTitleMastersResponse> GetEffectiveTitleMastersAsync(GetEffectiveTitleMastersRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// ヒントマスターを取得する
        /// </summary>
        Task<GetHintMastersResponse> GetHintMastersAsync(GetHintMastersRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// アライアンスミッションマスターを取得する
        /// </summary>
        Task<GetAllianceMissionMastersResponse> GetAllianceMissionMastersAsync(GetAllianceMissionMastersRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// 英傑テンプレート等級に対する能力量を取得します。
        /// </summary>
        Task<GetValiantTemplateGradeAbilityMastersResponse> GetValiantTemplateGradeAbilityMastersAsync(GetValiantTemplateGradeAbilityMastersRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
    }
}
