namespace Belsavio.DataModels
{
  /// <summary>
  /// <see cref="QuestController"/>のAPIを提供する
  /// </summary>
  public interface IQuestApi
  {
    /// <summary>
    /// クエストの一覧を取得
    /// </summary>
    System.Threading.Tasks.Task<GetQuestsResponse> GetQuestsAsync(GetQuestsRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// クエストの報酬を受け取る
    /// </summary>
    System.Threading.Tasks.Task<CollectQuestRewardResponse> CollectQuestRewardAsync(CollectQuestRewardRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 登場経緯ストーリーを読んだ
    /// </summary>
    System.Threading.Tasks.Task<ReadFirstSituationResponse> ReadFirstSituationAsync(ReadFirstSituationRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 次のメインクエストへ進行する
    /// </summary>
    System.Threading.Tasks.Task<NextMainQuestResponse> NextMainQuestAsync(NextMainQuestRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// アプリのレビューの処理
    /// </summary>
    System.Threading.Tasks.Task<ReviewApplicationResponse> ReviewApplicationAsync(System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
  }

}
