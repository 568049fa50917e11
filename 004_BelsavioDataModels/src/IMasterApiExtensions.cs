using System;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.DataModels;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 各種マスターデータの取得
    /// </summary>
    public static class IMasterApiExtensions
    {
        /// <summary>
        /// 全体共通のアライアンスマスタを取得します
        /// </summary>
        public static Task<GetUniversalAllianceMastersResponse> GetUniversalAllianceMastersAsync(this IMasterApi api, GetUniversalAllianceMastersRequest arg) => api.GetUniversalAllianceMastersAsync(arg, default, default);
        /// <summary>
        /// 全体共通のアライアンスマスタを取得します
        /// </summary>
        public static Task<GetUniversalAllianceMastersResponse> GetUniversalAllianceMastersAsync(this IMasterApi api, GetMastersOption option, CancellationToken ct = default, IProgress<float> progress = null) => api.GetUniversalAllianceMastersAsync(new GetUniversalAllianceMastersRequest(option), ct, progress);
        
        /// <summary>
        /// 連合軍の勢力情報の更新日時を指定し、更新されている場合のみ、連合軍マスタを取得します
        /// </summary>
        public static Task<GetAllianceMastersResponse> GetAllianceMastersAsync(this IMasterApi api, GetAllianceMastersRequest arg) => api.GetAllianceMastersAsync(arg, default, default);
        /// <summary>
        /// 連合軍の勢力情報の更新日時を指定し、更新されている場合のみ、連合軍マスタを取得します
        /// </summary>
        public static Task<GetAllianceMastersResponse> GetAllianceMastersAsync(this IMasterApi api, GetMastersOption option, CancellationToken ct = default, IProgress<float> progress = null) => api.GetAllianceMastersAsync(new GetAllianceMastersRequest(option), ct, progress);
        
        /// <summary>
        /// VIP特権ランクマスタを取得します
        /// </summary>
        public static Task<GetVipRankMastersResponse> GetVipRankMastersAsync(this IMasterApi api, GetVipRankMastersRequest arg) => api.GetVipRankMastersAsync(arg, default, default);
        /// <summary>
        /// VIP特権ランクマスタを取得します
        /// </summary>
        public static Task<GetVipRankMastersResponse> GetVipRankMastersAsync(this IMasterApi api, GetMastersOption option, CancellationToken ct = default, IProgress<float> progress = null) => api.GetVipRankMastersAsync(new GetVipRankMastersRequest(option), ct, progress);
        
        /// <summary>
        /// 小型マスタを取得します
        /// </summary>
        public static Task<GetSmallMastersResponse> GetSmallMastersAsync(this IMasterApi api, GetSmallMastersRequest arg) => api.GetSmallMastersAsync(arg, default, default);
        /// <summary>
        /// 小型マスタを取得します
        /// </summary>
        public static Task<GetSmallMastersResponse> GetSmallMastersAsync(this IMasterApi api, GetMastersOption option, CancellationToken ct = default, IProgress<float> progress = null) => api.GetSmallMastersAsync(new GetSmallMastersRequest(option), ct, progress);
        
        /// <summary>
        /// 建築物マスターを取得します
        /// </summary>
        public static Task<GetBuildingMastersResponse> GetBuildingMastersAsync(this IMasterApi api, GetBuildingMastersRequest arg) => api.GetBuildingMastersAsync(arg, default, default);
        /// <summary>
        /// 建築物マスターを取得します
        /// </summary>
        public static Task<GetBuildingMastersResponse> GetBuildingMastersAsync(this IMasterApi api, GetMastersOption option, CancellationToken ct = default, IProgress<float> progress = null) => api.GetBuildingMastersAsync(new GetBuildingMastersRequest(option), ct, progress);
        
        /// <summary>
        /// 都市説明マスターを取得します
        /// </summary>
        public static Task<GetCityPlaceMastersResponse> GetCityPlaceMastersAsync(this IMasterApi api, GetCityPlaceMastersRequest arg) => api.GetCityPlaceMastersAsync(arg, default, default);
        /// <summary>
        /// 都市説明マスターを取得します
        /// </summary>
        public static Task<GetCityPlaceMastersResponse> GetCityPlaceMastersAsync(this IMasterApi api, GetMastersOption option, CancellationToken ct = default, IProgress<float> progress = null) => api.GetCityPlaceMastersAsync(new GetCityPlaceMastersRequest(option), ct, progress);
        
        /// <summary>
        /// 消費アイテムマスターを取得します
        /// </summary>
        public static Task<GetConsumableMastersResponse> GetConsumableMastersAsync(this IMasterApi api, GetConsumableMastersRequest arg) => api.GetConsumableMastersAsync(arg, default, default);
        /// <summary>
        /// 消費アイテムマスターを取得します
        /// </summary>
        public static Task<GetConsumableMastersResponse> GetConsumableMastersAsync(this IMasterApi api, GetMastersOption option, CancellationToken ct = default, IProgress<float> progress = null) => api.GetConsumableMastersAsync(new GetConsumableMastersRequest(option), ct, progress);
        
        /// <summary>
        /// ログインボーナスマスターを取得します
        /// </summary>
        public static Task<GetLoginBonusMastersResponse> GetLoginBonusMastersAsync(this IMasterApi api, GetLoginBonusMastersRequest arg) => api.GetLoginBonusMastersAsync(arg, default, default);
        /// <summary>
        /// ログインボーナスマスターを取得します
        /// </summary>
        public static Task<GetLoginBonusMastersResponse> GetLoginBonusMastersAsync(this IMasterApi api, GetMastersOption option, CancellationToken ct = default, IProgress<float> progress = null) => api.GetLoginBonusMastersAsync(new GetLoginBonusMastersRequest(option), ct, progress);
        
        /// <summary>
        /// 武具マスターを取得します
        /// </summary>
        public static Task<GetEquipmentMastersResponse> GetEquipmentMastersAsync(this IMasterApi api, GetEquipmentMastersRequest arg) => api.GetEquipmentMastersAsync(arg, default, default);
        /// <summary>
        /// 武具マスターを取得します
        /// </summary>
        public static Task<GetEquipmentMastersResponse> GetEquipmentMastersAsync(this IMasterApi api, GetMastersOption option, CancellationToken ct = default, IProgress<float> progress = null) => api.GetEquipmentMastersAsync(new GetEquipmentMastersRequest(option), ct, progress);
        
        /// <summary>
        /// エンチャントマスターを取得します
        /// </summary>
        public static Task<GetEnhancerMastersResponse> GetEnhancerMastersAsync(this IMasterApi api, GetEnhancerMastersRequest arg) => api.GetEnhancerMastersAsync(arg, default, default);
        /// <summary>
        /// エンチャントマスターを取得します
        /// </summary>
        public static Task<GetEnhancerMastersResponse> GetEnhancerMastersAsync(this IMasterApi api, GetMastersOption option, CancellationToken ct = default, IProgress<float> progress = null) => api.GetEnhancerMastersAsync(new GetEnhancerMastersRequest(option), ct, progress);
        
        /// <summary>
        /// 素材マスターを取得します
        /// </summary>
        public static Task<GetMaterialMastersResponse> GetMaterialMastersAsync(this IMasterApi api, GetMaterialMastersRequest arg) => api.GetMaterialMastersAsync(arg, default, default);
        /// <summary>
        /// 素材マスターを取得します
        /// </summary>
        public static Task<GetMaterialMastersResponse> GetMaterialMastersAsync(this IMasterApi api, GetMastersOption option, CancellationToken ct = default, IProgress<float> progress = null) => api.GetMaterialMastersAsync(new GetMaterialMastersRequest(option), ct, progress);
        
        /// <summary>
        /// 兵士マスターを取得します
        /// </summary>
        public static Task<GetSoldierMastersResponse> GetSoldierMastersAsync(this IMasterApi api, GetSoldierMastersRequest arg) => api.GetSoldierMastersAsync(arg, default, default);
        /// <summary>
        /// 兵士マスターを取得します
        /// </summary>
        public static Task<GetSoldierMastersResponse> GetSoldierMastersAsync(this IMasterApi api, GetMastersOption option, CancellationToken ct = default, IProgress<float> progress = null) => api.GetSoldierMastersAsync(new GetSoldierMastersRequest(option), ct, progress);
        
        /// <summary>
        /// 武将マスターを取得します
        /// </summary>
        public static Task<GetValiantMastersResponse> GetValiantMastersAsync(this IMasterApi api, GetValiantMastersRequest arg) => api.GetValiantMastersAsync(arg, default, default);
        /// <summary>
        /// 武将マスターを取得します
        /// </summary>
        public static Task<GetValiantMastersResponse> GetValiantMastersAsync(this IMasterApi api, GetMastersOption option, CancellationToken ct = default, IProgress<float> progress = null) => api.GetValiantMastersAsync(new GetValiantMastersRequest(option), ct, progress);
        
        /// <summary>
        /// 初期状況マスターを取得します
        /// </summary>
        public static Task<GetFirstSituationMastersResponse> GetFirstSituationMastersAsync(this IMasterApi api, GetFirstSituationMastersRequest arg) => api.GetFirstSituationMastersAsync(arg, default, default);
        /// <summary>
        /// 初期状況マスターを取得します
        /// </summary>
        public static Task<GetFirstSituationMastersResponse> GetFirstSituationMastersAsync(this IMasterApi api, GetMastersOption option, CancellationToken ct = default, IProgress<float> progress = null) => api.GetFirstSituationMastersAsync(new GetFirstSituationMastersRequest(option), ct, progress);
        
        /// <summary>
        /// 地形マスターを取得します
        /// </summary>
        public static Task<GetTerrainMastersResponse> GetTerrainMastersAsync(this IMasterApi api, GetTerrainMastersRequest arg) => api.GetTerrainMastersAsync(arg, default, default);
        /// <summary>
        /// 地形マスターを取得します
        /// </summary>
        public static Task<GetTerrainMastersResponse> GetTerrainMastersAsync(this IMasterApi api, GetMastersOption option, CancellationToken ct = default, IProgress<float> progress = null) => api.GetTerrainMastersAsync(new GetTerrainMastersRequest(option), ct, progress);
        
        /// <summary>
        /// 計略マスターを取得します
        /// </summary>
        public static Task<GetWorldAbilityMastersResponse> GetWorldAbilityMastersAsync(this IMasterApi api, GetWorldAbilityMastersRequest arg) => api.GetWorldAbilityMastersAsync(arg, default, default);
        /// <summary>
        /// 計略マスターを取得します
        /// </summary>
        public static Task<GetWorldAbilityMastersResponse> GetWorldAbilityMastersAsync(this IMasterApi api, GetMastersOption option, CancellationToken ct = default, IProgress<float> progress = null) => api.GetWorldAbilityMastersAsync(new GetWorldAbilityMastersRequest(option), ct, progress);
        
        /// <summary>
        /// 都市徘徊の名前と会話マスターを取得します
        /// </summary>
        public static Task<GetCityWalkerMastersResponse> GetCityWalkerMastersAsync(this IMasterApi api, GetCityWalkerMastersRequest arg) => api.GetCityWalkerMastersAsync(arg, default, default);
        /// <summary>
        /// 都市徘徊の名前と会話マスターを取得します
        /// </summary>
        public static Task<GetCityWalkerMastersResponse> GetCityWalkerMastersAsync(this IMasterApi api, GetMastersOption option, CancellationToken ct = default, IProgress<float> progress = null) => api.GetCityWalkerMastersAsync(new GetCityWalkerMastersRequest(option), ct, progress);
        
        /// <summary>
        /// ヘルプマスターを取得します
        /// </summary>
        public static Task<GetHelpMastersResponse> GetHelpMastersAsync(this IMasterApi api, GetHelpMastersRequest arg) => api.GetHelpMastersAsync(arg, default, default);
        /// <summary>
        /// ヘルプマスターを取得します
        /// </summary>
        public static Task<GetHelpMastersResponse> GetHelpMastersAsync(this IMasterApi api, GetMastersOption option, CancellationToken ct = default, IProgress<float> progress = null) => api.GetHelpMastersAsync(new GetHelpMastersRequest(option), ct, progress);
        
        /// <summary>
        /// ヘルプグループマスターを取得します
        /// </summary>
        public static Task<GetHelpGroupMastersResponse> GetHelpGroupMastersAsync(this IMasterApi api, GetHelpGroupMastersRequest arg) => api.GetHelpGroupMastersAsync(arg, default, default);
        /// <summary>
        /// ヘルプグループマスターを取得します
        /// </summary>
        public static Task<GetHelpGroupMastersResponse> GetHelpGroupMastersAsync(this IMasterApi api, GetMastersOption option, CancellationToken ct = default, IProgress<float> progress = null) => api.GetHelpGroupMastersAsync(new GetHelpGroupMastersRequest(option), ct, progress);
        
        /// <summary>
        /// 能力再抽選マスターを取得します 
        /// </summary>
        public static Task<GetInstanceAbilityRedrawRecipeMastersResponse> GetInstanceAbilityRedrawRecipeMastersAsync(this IMasterApi api, GetInstanceAbilityRedrawRecipeMastersRequest arg) => api.GetInstanceAbilityRedrawRecipeMastersAsync(arg, default, default);
        /// <summary>
        /// 能力再抽選マスターを取得します 
        /// </summary>
        public static Task<GetInstanceAbilityRedrawRecipeMastersResponse> GetInstanceAbilityRedrawRecipeMastersAsync(this IMasterApi api, GetMastersOption option, CancellationToken ct = default, IProgress<float> progress = null) => api.GetInstanceAbilityRedrawRecipeMastersAsync(new GetInstanceAbilityRedrawRecipeMastersRequest(option), ct, progress);
        
        /// <summary>
        /// 武具生成マスターを取得します
        /// </summary>
        public static Task<GetEquipmentRecipeMastersResponse> GetEquipmentRecipeMastersAsync(this IMasterApi api, GetEquipmentRecipeMastersRequest arg) => api.GetEquipmentRecipeMastersAsync(arg, default, default);
        /// <summary>
        /// 武具生成マスターを取得します
        /// </summary>
        public static Task<GetEquipmentRecipeMastersResponse> GetEquipmentRecipeMastersAsync(this IMasterApi api, GetMastersOption option, CancellationToken ct = default, IProgress<float> progress = null) => api.GetEquipmentRecipeMastersAsync(new GetEquipmentRecipeMastersRequest(option), ct, progress);
        
        /// <summary>
        /// 武具セットマスター取得
        /// </summary>
        public static Task<GetEquipmentSeriesMastersResponse> GetEquipmentSeriesMastersAsync(this IMasterApi api, GetEquipmentSeriesMastersRequest arg) => api.GetEquipmentSeriesMastersAsync(arg, default, default);
        /// <summary>
        /// 武具セットマスター取得
        /// </summary>
        public static Task<GetEquipmentSeriesMastersResponse> GetEquipmentSeriesMastersAsync(this IMasterApi api, GetMastersOption option, CancellationToken ct = default, IProgress<float> progress = null) => api.GetEquipmentSeriesMastersAsync(new GetEquipmentSeriesMastersRequest(option), ct, progress);
        
        /// <summary>
        /// 宝箱マスター取得
        /// </summary>
        public static Task<GetTreasureBoxMastersResponse> GetTreasureBoxMastersAsync(this IMasterApi api, GetTreasureBoxMastersRequest arg) => api.GetTreasureBoxMastersAsync(arg, default, default);
        /// <summary>
        /// 宝箱マスター取得
        /// </summary>
        public static Task<GetTreasureBoxMastersResponse> GetTreasureBoxMastersAsync(this IMasterApi api, GetMastersOption option, CancellationToken ct = default, IProgress<float> progress = null) => api.GetTreasureBoxMastersAsync(new GetTreasureBoxMastersRequest(option), ct, progress);
        
        /// <summary>
        /// 団贈答品マスター取得
        /// </summary>
        public static Task<GetAllianceGiftMastersResponse> GetAllianceGiftMastersAsync(this IMasterApi api, GetAllianceGiftMastersRequest arg) => api.GetAllianceGiftMastersAsync(arg, default, default);
        /// <summary>
        /// 団贈答品マスター取得
        /// </summary>
        public static Task<GetAllianceGiftMastersResponse> GetAllianceGiftMastersAsync(this IMasterApi api, GetMastersOption option, CancellationToken ct = default, IProgress<float> progress = null) => api.GetAllianceGiftMastersAsync(new GetAllianceGiftMastersRequest(option), ct, progress);
        
        /// <summary>
        /// フィールドボスマスター取得
        /// </summary>
        public static Task<GetFieldBossMastersResponse> GetFieldBossMastersAsync(this IMasterApi api, GetFieldBossMastersRequest arg) => api.GetFieldBossMastersAsync(arg, default, default);
        /// <summary>
        /// フィールドボスマスター取得
        /// </summary>
        public static Task<GetFieldBossMastersResponse> GetFieldBossMastersAsync(this IMasterApi api, GetMastersOption option, CancellationToken ct = default, IProgress<float> progress = null) => api.GetFieldBossMastersAsync(new GetFieldBossMastersRequest(option), ct, progress);
        
        /// <summary>
        /// フィールドリソースマスター取得
        /// </summary>
        public static Task<GetFieldResourceMastersResponse> GetFieldResourceMastersAsync(this IMasterApi api, GetFieldResourceMastersRequest arg) => api.GetFieldResourceMastersAsync(arg, default, default);
        /// <summary>
        /// フィールドリソースマスター取得
        /// </summary>
        public static Task<GetFieldResourceMastersResponse> GetFieldResourceMastersAsync(this IMasterApi api, GetMastersOption option, CancellationToken ct = default, IProgress<float> progress = null) => api.GetFieldResourceMastersAsync(new GetFieldResourceMastersRequest(option), ct, progress);
        
        /// <summary>
        /// 抽選報酬表示マスター取得
        /// </summary>
        public static Task<GetLotteryRewardDisplayMastersResponse> GetLotteryRewardDisplayMastersAsync(this IMasterApi api, GetLotteryRewardDisplayMastersRequest arg) => api.GetLotteryRewardDisplayMastersAsync(arg, default, default);
        /// <summary>
        /// 抽選報酬表示マスター取得
        /// </summary>
        public static Task<GetLotteryRewardDisplayMastersResponse> GetLotteryRewardDisplayMastersAsync(this IMasterApi api, GetMastersOption option, CancellationToken ct = default, IProgress<float> progress = null) => api.GetLotteryRewardDisplayMastersAsync(new GetLotteryRewardDisplayMastersRequest(option), ct, progress);
        
        /// <summary>
        /// ドラママスター取得
        /// </summary>
        public static Task<GetDramaMastersResponse> GetDramaMastersAsync(this IMasterApi api, GetDramaMastersRequest arg) => api.GetDramaMastersAsync(arg, default, default);
        /// <summary>
        /// ドラママスター取得
        /// </summary>
        public static Task<GetDramaMastersResponse> GetDramaMastersAsync(this IMasterApi api, GetMastersOption option, CancellationToken ct = default, IProgress<float> progress = null) => api.GetDramaMastersAsync(new GetDramaMastersRequest(option), ct, progress);
        
        /// <summary>
        /// 称号効果マスター取得
        /// </summary>
        public static Task<GetEffectiveTitleMastersResponse> GetEffectiveTitleMastersAsync(this IMasterApi api, GetEffectiveTitleMastersRequest arg) => api.GetEffectiveTitleMastersAsync(arg, default, default);
        /// <summary>
        /// 称号効果マスター取得
        /// </summary>
        public static Task<GetEffectiveTitleMastersResponse> GetEffectiveTitleMastersAsync(this IMasterApi api, GetMastersOption option, CancellationToken ct = default, IProgress<float> progress = null) => api.GetEffectiveTitleMastersAsync(new GetEffectiveTitleMastersRequest(option), ct, progress);
        
        /// <summary>
        /// ヒントマスター取得
        /// </summary>
        public static Task<GetHintMastersResponse> GetHintMastersAsync(this IMasterApi api, GetHintMastersRequest arg) => api.GetHintMastersAsync(arg, default, default);
        /// <summary>
        /// ヒントマスター取得
        /// </summary>
        public static Task<GetHintMastersResponse> GetHintMastersAsync(this IMasterApi api, GetMastersOption option, CancellationToken ct = default, IProgress<float> progress = null) => api.GetHintMastersAsync(new GetHintMastersRequest(option), ct, progress);
        
        /// <summary>
        /// 連合軍ミッションマスター取得
        /// </summary>
        public static Task<GetAllianceMissionMastersResponse> GetAllianceMissionMastersAsync(this IMasterApi api, GetAllianceMissionMastersRequest arg) => api.GetAllianceMissionMastersAsync(arg, default, default);
        /// <summary>
        /// 連合軍ミッションマスター取得
        /// </summary>
        public static Task<GetAllianceMissionMastersResponse> GetAllianceMissionMastersAsync(this IMasterApi api, GetMastersOption option, CancellationToken ct = default, IProgress<float> progress = null) => api.GetAllianceMissionMastersAsync(new GetAllianceMissionMastersRequest(option), ct, progress);
        
        /// <summary>
        /// 虎牢関武将テンプレート評価別能力マスタ取得
        /// </summary>
        public static Task<GetValiantTemplateGradeAbilityMastersResponse> GetValiantTemplateGradeAbilityMastersAsync(this IMasterApi api, GetValiantTemplateGradeAbilityMastersRequest arg) => api.GetValiantTemplateGradeAbilityMastersAsync(arg, default, default);
        /// <summary>
        /// 虎牢関武将テンプレート評価別能力マスタ取得
        /// </summary>
        public static Task<GetValiantTemplateGradeAbilityMastersResponse> GetValiantTemplateGradeAbilityMastersAsync(this IMasterApi api, GetMastersOption option, CancellationToken ct = default, IProgress<float> progress = null) => api.GetValiantTemplateGradeAbilityMastersAsync(new GetValiantTemplateGradeAbilityMastersRequest(option), ct, progress);
        
    }
}
