namespace Belsavio.DataModels
{
  /// <summary>
  /// <see cref="ItemController"/>のAPIを提供します。
  /// </summary>
  public interface IItemApi
  {
    /// <summary>
    /// 消耗品を使う。
    /// </summary>
    System.Threading.Tasks.Task<UseConsumableResponse> UseConsumableAsync(UseConsumableRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 強化素材を合成する。
    /// </summary>
    System.Threading.Tasks.Task<CombineEnhancerResponse> CombineEnhancerAsync(CombineEnhancerRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 素材を合成する。
    /// </summary>
    System.Threading.Tasks.Task<CombineMaterialResponse> CombineMaterialAsync(CombineMaterialRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 装備を作成する。
    /// </summary>
    System.Threading.Tasks.Task<CreateEquipmentResponse> CreateEquipmentAsync(CreateEquipmentRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 装備の錬磨を行う。
    /// </summary>
    System.Threading.Tasks.Task<UpgradeEquipmentResponse> UpgradeEquipmentAsync(UpgradeEquipmentRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 鍛冶屋の情報を取得する。
    /// </summary>
    System.Threading.Tasks.Task<GetSmithyInfoResponse> GetSmithyInfoAsync(System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 鍛冶屋で作成されたものを受け取る
    /// </summary>
    System.Threading.Tasks.Task<AcquireSmithyInfoCraftedResponse> AcquireSmithyInfoCraftedAsync(AcquireSmithyInfoCraftedRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 鍛冶屋の作成履歴を取得する
    /// </summary>
    System.Threading.Tasks.Task<GetSmithyInfosCraftHistoryResponse> GetSmithyInfosCraftHistoryAsync(System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 称号の能力リストを取得
    /// </summary>
    System.Threading.Tasks.Task<GetInstanceAbilityCandidatesResponse> GetInstanceAbilityCandidatesAsync(GetInstanceAbilityCandidatesRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 称号の能力を振り直す
    /// </summary>
    System.Threading.Tasks.Task<RedrawInstanceAbilityResponse> RedrawInstanceAbilityAsync(RedrawInstanceAbilityRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 鍛冶屋で能力を振り直したものを受け取る
    /// </summary>
    System.Threading.Tasks.Task<AcquireSmithyInfoInstanceAbilityRedrawResponse> AcquireSmithyInfoInstanceAbilityRedrawAsync(AcquireSmithyInfoInstanceAbilityRedrawRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 称号の能力を追加で1つ引き直す
    /// </summary>
    System.Threading.Tasks.Task<AdditionalRedrawInstanceAbilityResponse> AdditionalRedrawInstanceAbilityAsync(System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 宝箱を開ける
    /// </summary>
    System.Threading.Tasks.Task<OpenTreasureBoxResponse> OpenTreasureBoxAsync(OpenTreasureBoxRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 装備を売る。
    /// </summary>
    System.Threading.Tasks.Task<SellEquipmentResponse> SellEquipmentAsync(SellEquipmentRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// ギフトボックスのアイテムのリストを取得する
    /// </summary>
    System.Threading.Tasks.Task<GetSystemGiftsResponse> GetSystemGiftsAsync(System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// ギフトボックスのアイテムを受け取る
    /// </summary>
    System.Threading.Tasks.Task<OpenSystemGiftsResponse> OpenSystemGiftsAsync(OpenSystemGiftsRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
  }

}
