/*
 * Declares asynchronous calls for fetching master data, one call per master group. Each call pairs
 * its own request type with a matching response type. Every call takes a single request argument
 * and an optional cancellation token. That token defaults to default(CancellationToken), which is
 * never canceled, so callers can leave it out. The interface itself fixes no order among the
 * calls. Implementers decide how each request is sent and how its response is built.
 */
namespace Belsavio.DataModels
{
  /// <summary>
  /// <see cref="MasterController"/>のAPIを提供する
  /// </summary>
  public interface IMasterApi
  {
    /// <summary>
    /// Completes with a GetUniversalAllianceMastersResponse for the given request.
    /// </summary>
    System.Threading.Tasks.Task<GetUniversalAllianceMastersResponse> GetUniversalAllianceMastersAsync(GetUniversalAllianceMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Completes with the GetAllianceMastersResponse matching the request argument.
    /// </summary>
    System.Threading.Tasks.Task<GetAllianceMastersResponse> GetAllianceMastersAsync(GetAllianceMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Awaiting yields a GetCrystalCastleMastersResponse; pass ct to cancel.
    /// </summary>
    System.Threading.Tasks.Task<GetCrystalCastleMastersResponse> GetCrystalCastleMastersAsync(GetCrystalCastleMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Completes with a GetSkuItemExchangeMastersResponse for the request.
    /// </summary>
    System.Threading.Tasks.Task<GetSkuItemExchangeMastersResponse> GetSkuItemExchangeMastersAsync(GetSkuItemExchangeMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Completes with a GetSmallMastersResponse built from the given request.
    /// </summary>
    System.Threading.Tasks.Task<GetSmallMastersResponse> GetSmallMastersAsync(GetSmallMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Awaiting yields the GetVipRankMastersResponse for this request.
    /// </summary>
    System.Threading.Tasks.Task<GetVipRankMastersResponse> GetVipRankMastersAsync(GetVipRankMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Completes with a GetWorldAgeMastersResponse; ct defaults to never canceled.
    /// </summary>
    System.Threading.Tasks.Task<GetWorldAgeMastersResponse> GetWorldAgeMastersAsync(GetWorldAgeMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Completes with the GetBuildingMastersResponse for the given request.
    /// </summary>
    System.Threading.Tasks.Task<GetBuildingMastersResponse> GetBuildingMastersAsync(GetBuildingMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Awaiting yields a GetCityPlaceMastersResponse for the request argument.
    /// </summary>
    System.Threading.Tasks.Task<GetCityPlaceMastersResponse> GetCityPlaceMastersAsync(GetCityPlaceMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Completes with a GetConsumableMastersResponse for the request.
    /// </summary>
    System.Threading.Tasks.Task<GetConsumableMastersResponse> GetConsumableMastersAsync(GetConsumableMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Completes with the GetEquipmentMastersResponse matching the request.
    /// </summary>
    System.Threading.Tasks.Task<GetEquipmentMastersResponse> GetEquipmentMastersAsync(GetEquipmentMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Awaiting yields a GetLoginBonusMastersResponse; pass ct to cancel.
    /// </summary>
    System.Threading.Tasks.Task<GetLoginBonusMastersResponse> GetLoginBonusMastersAsync(GetLoginBonusMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Completes with a GetEnhancerMastersResponse for the given request.
    /// </summary>
    System.Threading.Tasks.Task<GetEnhancerMastersResponse> GetEnhancerMastersAsync(GetEnhancerMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Completes with the GetMaterialMastersResponse for this request argument.
    /// </summary>
    System.Threading.Tasks.Task<GetMaterialMastersResponse> GetMaterialMastersAsync(GetMaterialMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Awaiting yields a GetSoldierMastersResponse for the request.
    /// </summary>
    System.Threading.Tasks.Task<GetSoldierMastersResponse> GetSoldierMastersAsync(GetSoldierMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Completes with a GetValiantMastersResponse; ct defaults to never canceled.
    /// </summary>
    System.Threading.Tasks.Task<GetValiantMastersResponse> GetValiantMastersAsync(GetValiantMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Completes with the GetFirstSituationMastersResponse for the given request.
    /// </summary>
    System.Threading.Tasks.Task<GetFirstSituationMastersResponse> GetFirstSituationMastersAsync(GetFirstSituationMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Awaiting yields a GetTerrainMastersResponse for the request argument.
    /// </summary>
    System.Threading.Tasks.Task<GetTerrainMastersResponse> GetTerrainMastersAsync(GetTerrainMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Completes with a GetWorldAbilityMastersResponse for the request.
    /// </summary>
    System.Threading.Tasks.Task<GetWorldAbilityMastersResponse> GetWorldAbilityMastersAsync(GetWorldAbilityMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Completes with the GetCityWalkerMastersResponse matching the request.
    /// </summary>
    System.Threading.Tasks.Task<GetCityWalkerMastersResponse> GetCityWalkerMastersAsync(GetCityWalkerMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Awaiting yields a GetHelpMastersResponse; pass ct to cancel.
    /// </summary>
    System.Threading.Tasks.Task<GetHelpMastersResponse> GetHelpMastersAsync(GetHelpMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Completes with a GetHelpGroupMastersResponse for the given request.
    /// </summary>
    System.Threading.Tasks.Task<GetHelpGroupMastersResponse> GetHelpGroupMastersAsync(GetHelpGroupMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Completes with the GetEquipmentRecipeMastersResponse for this request argument.
    /// </summary>
    System.Threading.Tasks.Task<GetEquipmentRecipeMastersResponse> GetEquipmentRecipeMastersAsync(GetEquipmentRecipeMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Awaiting yields a GetEquipmentSeriesMastersResponse for the request.
    /// </summary>
    System.Threading.Tasks.Task<GetEquipmentSeriesMastersResponse> GetEquipmentSeriesMastersAsync(GetEquipmentSeriesMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Completes with a GetInstanceAbilityRedrawRecipeMastersResponse for the given request.
    /// </summary>
    System.Threading.Tasks.Task<GetInstanceAbilityRedrawRecipeMastersResponse> GetInstanceAbilityRedrawRecipeMastersAsync(GetInstanceAbilityRedrawRecipeMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Completes with the GetInstanceAbilityAdditionalRedrawRecipeMastersResponse matching the
    /// request argument.
    /// </summary>
    System.Threading.Tasks.Task<GetInstanceAbilityAdditionalRedrawRecipeMastersResponse> GetInstanceAbilityAdditionalRedrawRecipeMastersAsync(GetInstanceAbilityAdditionalRedrawRecipeMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Awaiting yields a GetTreasureBoxMastersResponse; ct defaults to never canceled.
    /// </summary>
    System.Threading.Tasks.Task<GetTreasureBoxMastersResponse> GetTreasureBoxMastersAsync(GetTreasureBoxMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Completes with a GetAllianceGiftMastersResponse for the request.
    /// </summary>
    System.Threading.Tasks.Task<GetAllianceGiftMastersResponse> GetAllianceGiftMastersAsync(GetAllianceGiftMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Completes with the GetFieldBossMastersResponse for the given request.
    /// </summary>
    System.Threading.Tasks.Task<GetFieldBossMastersResponse> GetFieldBossMastersAsync(GetFieldBossMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Awaiting yields a GetFieldResourceMastersResponse for the request argument.
    /// </summary>
    System.Threading.Tasks.Task<GetFieldResourceMastersResponse> GetFieldResourceMastersAsync(GetFieldResourceMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Completes with a GetLotteryRewardDisplayMastersResponse for the request.
    /// </summary>
    System.Threading.Tasks.Task<GetLotteryRewardDisplayMastersResponse> GetLotteryRewardDisplayMastersAsync(GetLotteryRewardDisplayMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Completes with the GetDramaMastersResponse matching the request.
    /// </summary>
    System.Threading.Tasks.Task<GetDramaMastersResponse> GetDramaMastersAsync(GetDramaMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Awaiting yields a GetEffectiveTitleMastersResponse; pass ct to cancel.
    /// </summary>
    System.Threading.Tasks.Task<GetEffectiveTitleMastersResponse> GetEffectiveTitleMastersAsync(GetEffectiveTitleMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Completes with a GetHintMastersResponse for the given request.
    /// </summary>
    System.Threading.Tasks.Task<GetHintMastersResponse> GetHintMastersAsync(GetHintMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Completes with the GetGalleryMastersResponse for this request argument.
    /// </summary>
    System.Threading.Tasks.Task<GetGalleryMastersResponse> GetGalleryMastersAsync(GetGalleryMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Awaiting yields a GetAllianceMissionMastersResponse for the request.
    /// </summary>
    System.Threading.Tasks.Task<GetAllianceMissionMastersResponse> GetAllianceMissionMastersAsync(GetAllianceMissionMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Completes with a GetTroopsSkinMastersResponse; ct defaults to never canceled.
    /// </summary>
    System.Threading.Tasks.Task<GetTroopsSkinMastersResponse> GetTroopsSkinMastersAsync(GetTroopsSkinMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Completes with the GetEquipmentSuiteSymbolMastersResponse for the given request.
    /// </summary>
    System.Threading.Tasks.Task<GetEquipmentSuiteSymbolMastersResponse> GetEquipmentSuiteSymbolMastersAsync(GetEquipmentSuiteSymbolMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Awaiting yields a GetExpeditionAreaGroupMastersResponse for the request argument.
    /// </summary>
    System.Threading.Tasks.Task<GetExpeditionAreaGroupMastersResponse> GetExpeditionAreaGroupMastersAsync(GetExpeditionAreaGroupMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Completes with a GetExpeditionDestinationMastersResponse for the request.
    /// </summary>
    System.Threading.Tasks.Task<GetExpeditionDestinationMastersResponse> GetExpeditionDestinationMastersAsync(GetExpeditionDestinationMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Completes with the GetNpcEmpireDisplayMastersResponse matching the request.
    /// </summary>
    System.Threading.Tasks.Task<GetNpcEmpireDisplayMastersResponse> GetNpcEmpireDisplayMastersAsync(GetNpcEmpireDisplayMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Awaiting yields a GetValiantSkuGroupMastersResponse; pass ct to cancel.
    /// </summary>
    System.Threading.Tasks.Task<GetValiantSkuGroupMastersResponse> GetValiantSkuGroupMastersAsync(GetValiantSkuGroupMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Completes with a GetValiantCoreAbilityMastersResponse for the given request.
    /// </summary>
    System.Threading.Tasks.Task<GetValiantCoreAbilityMastersResponse> GetValiantCoreAbilityMastersAsync(GetValiantCoreAbilityMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// Completes with the GetValiantTemplateGradeAbilityMastersResponse for this request; ct
    /// defaults to never canceled.
    /// </summary>
    System.Threading.Tasks.Task<GetValiantTemplateGradeAbilityMastersResponse> GetValiantTemplateGradeAbilityMastersAsync(GetValiantTemplateGradeAbilityMastersRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
  }

}
