namespace Belsavio.DataModels
{
  /// <summary>
  /// <see cref="HeroController"/>のAPIを提供する
  /// </summary>
  public interface IHeroApi
  {
    /// <summary>
    /// スキルを強化
    /// </summary>
    System.Threading.Tasks.Task<UpgradeSkillResponse> UpgradeSkillAsync(UpgradeSkillRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 騎士の装備に装備品を装備
    /// </summary>
    System.Threading.Tasks.Task<AddEquipmentResponse> AddEquipmentAsync(AddEquipmentRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 騎士から装備品を外す
    /// </summary>
    System.Threading.Tasks.Task<RemoveEquipmentFromResponse> RemoveEquipmentFromAsync(RemoveEquipmentFromRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 装備スイートを変更
    /// </summary>
    System.Threading.Tasks.Task<ChangeEquipmentSuiteResponse> ChangeEquipmentSuiteAsync(ChangeEquipmentSuiteRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 所持品から装備品を削除
    /// </summary>
    System.Threading.Tasks.Task<RemoveEquipmentResponse> RemoveEquipmentAsync(RemoveEquipmentRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 装備品に強化素材を使う
    /// </summary>
    System.Threading.Tasks.Task<AddEnhancerResponse> AddEnhancerAsync(AddEnhancerRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 友好ポイントストーリーの概要情報を取得
    /// </summary>
    System.Threading.Tasks.Task<GetFriendshipPointStoryOutlinesResponse> GetFriendshipPointStoryOutlinesAsync(GetFriendshipPointStoryOutlinesRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 友好ポイントストーリーの内容を取得
    /// </summary>
    System.Threading.Tasks.Task<GetFriendshipPointStoryDramaResponse> GetFriendshipPointStoryDramaAsync(GetFriendshipPointStoryDramaRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 友好ポイントストーリーを読んだ
    /// </summary>
    System.Threading.Tasks.Task<ReadFriendshipPointStoryResponse> ReadFriendshipPointStoryAsync(ReadFriendshipPointStoryRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// ストーリー概要情報を取得
    /// </summary>
    System.Threading.Tasks.Task<GetFriendshipPointStorySummaryResponse> GetFriendshipPointStorySummaryAsync(GetFriendshipPointStorySummaryRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 未読ストーリーのIDを取得
    /// </summary>
    System.Threading.Tasks.Task<GetFriendshipPointStoryUnreadIdsResponse> GetFriendshipPointStoryUnreadIdsAsync(System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// ストーリーIDリストから未読騎士スキンリストを取得する
    /// </summary>
    System.Threading.Tasks.Task<GetFriendshipPointStoryUnreadSkinTemplateIdsResponse> GetFriendshipPointStoryUnreadSkinTemplateIdsAsync(GetFriendshipPointStoryUnreadSkinTemplateIdsRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 騎士がレベルアップした際のサマリーを読む
    /// </summary>
    System.Threading.Tasks.Task<ReadValiantLevelUpSummaryResponse> ReadValiantLevelUpSummaryAsync(System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 装備する騎士を変更する
    /// </summary>
    System.Threading.Tasks.Task<ChangeHeroResponse> ChangeHeroAsync(ChangeHeroRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 騎士の表示するスキンを変更する
    /// </summary>
    System.Threading.Tasks.Task<ChangeSkinResponse> ChangeSkinAsync(ChangeSkinRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 装備スイートの印を変更
    /// </summary>
    System.Threading.Tasks.Task<ChangeEquipmentSuiteSymbolResponse> ChangeEquipmentSuiteSymbolAsync(ChangeEquipmentSuiteSymbolRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 装備スイートを入れ替える。
    /// </summary>
    System.Threading.Tasks.Task<SwapEquipmentSuiteResponse> SwapEquipmentSuiteAsync(SwapEquipmentSuiteRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 指定したNPC帝国の所有する勇武と装備品の情報を取得する
    /// </summary>
    System.Threading.Tasks.Task<GetNpcEmpireValiantEquipmentsResponse> GetNpcEmpireValiantEquipmentsAsync(GetNpcEmpireValiantEquipmentsRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
  }

}
